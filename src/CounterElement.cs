/*
 * Provides a numeric stepper widget whose plus and minus buttons change an integer count, with
 * press-and-hold acceleration. SetUp attaches pointer-down and pointer-up listeners to both
 * buttons, and those handlers only set or clear press flags. Update watches the flags each frame
 * and applies the steps. Every change goes through UpdateCounterTab, which clamps to the maximum,
 * enables or disables the buttons, redraws the label and calls the registered change callback with
 * this component.
 */
using Neuron;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace StarChef
{
    public class CounterElement : MonoBehaviour
    {
        public Button m_MinusButton = null;
        public Button m_PlusButton = null;
        public Text m_CountText = null;
        public Image m_ElementImage = null;
        public bool mCanIncreDecreCount = false;

        /// <summary>
        /// Starts at 0 within a default range of 0 to 5, which callers can replace through the
        /// setters.
        /// </summary>
        private int mCount = 0;             
        private int mMinCount = 0;          
        private int mMaxCount = 5;          

        /// <summary>
        /// Both times are seconds measured from the latest button press; mRefreshTime is the
        /// mStartTime value at which the last step was applied.
        /// </summary>
        private float mStartTime = 0;
        private float mRefreshTime = 0;
        private bool mHasTappedPlusBtn = false;
        private bool mHasTappedMinusBtn = false;
        /// <summary>
        /// Allows one step as soon as 0.05 seconds have passed, before the hold becomes long enough
        /// for repeats.
        /// </summary>
        private bool mIsFirstTap = false;
        /// <summary>
        /// Turns true once a press has lasted more than 0.5 seconds, which switches on the
        /// repeating, growing steps.
        /// </summary>
        private bool mCanIncrementByExpo = false;

        private object mDelegate = null;
        private CSelectorWithParam mCountDidChangeSel = null;

        private EventTrigger mPlusBtnEventTriggers;
        private EventTrigger mMinusBtnEventTriggers;

        // Use this for initialization
        void Awake()
        {
            if (m_ElementImage != null)
            {
                m_ElementImage.preserveAspect = true;
            }

            if (m_CountText != null)
            {
                // With an image, the count reads as a multiplier such as "x3"; without one it
                // shows the bare number.
                if (m_ElementImage != null)
                {
                    m_CountText.text = "x" + mCount;
                }
                else
                {
                    m_CountText.text = mCount.ToString();
                }                
            }

            if (m_CountText != null)
            {
                // Lets best-fit text shrink to half the font size, so a 30-point label can go down
                // to 15 when large counts need room.
                m_CountText.resizeTextMinSize = (int)(m_CountText.fontSize * 0.5f);
            }
        }

        void Start()
        {
            mCanIncreDecreCount = true;
        }

        /// <summary>
        /// Only stores the object; nothing else shown here reads it.
        /// </summary>
        public void SetTarget(object inTarget)
        {
            mDelegate = inTarget;
        }

        public void SetCountDidChangeSelector(CSelectorWithParam inSel)
        {
            mCountDidChangeSel = inSel;
        }

        /// <summary>
        /// Passing through UpdateCounterTab caps the value at the maximum only when both buttons
        /// are assigned, but it is never raised to the minimum.
        /// </summary>
        public void SetCount(int inCount)
        {
            mCount = inCount;
            UpdateCounterTab();
        }

        public int GetCount()
        {
            return mCount;
        }

        public void SetMinCount(int inMinCount)
        {
            mMinCount = inMinCount;
        }

        public int GetMinCount()
        {
            return mMinCount;
        }

        public void SetMaxCount(int inMaxCount)
        {
            mMaxCount = inMaxCount;
        }

        public int GetMaxCount()
        {
            return mMaxCount;
        }

        public Text GetCountText()
        {
            return m_CountText;
        }

        /// <summary>
        /// The null checks mean repeated calls do not add duplicate EventTrigger components or
        /// listeners. Both buttons must be assigned before this is called.
        /// </summary>
        public void SetUp()
        {
            if (mPlusBtnEventTriggers == null)
            {
                mPlusBtnEventTriggers = m_PlusButton.gameObject.AddComponent<EventTrigger>();

                EventTrigger.Entry pointerDown = new EventTrigger.Entry();
                pointerDown.eventID = EventTriggerType.PointerDown;
                pointerDown.callback.AddListener((data) => OnPlusBtnPointerDown((PointerEventData)data));
                mPlusBtnEventTriggers.triggers.Add(pointerDown);

                EventTrigger.Entry pointerUp = new EventTrigger.Entry();
                pointerUp.eventID = EventTriggerType.PointerUp;
                pointerUp.callback.AddListener((data) => OnPlusBtnPointerUp((PointerEventData)data));
                mPlusBtnEventTriggers.triggers.Add(pointerUp);
            }

            if (mMinusBtnEventTriggers == null)
            {
                mMinusBtnEventTriggers = m_MinusButton.gameObject.AddComponent<EventTrigger>();

                EventTrigger.Entry pointerDown = new EventTrigger.Entry();
                pointerDown.eventID = EventTriggerType.PointerDown;
                pointerDown.callback.AddListener((data) => OnMinusBtnPointerDown((PointerEventData)data));
                mMinusBtnEventTriggers.triggers.Add(pointerDown);

                EventTrigger.Entry pointerUp = new EventTrigger.Entry();
                pointerUp.eventID = EventTriggerType.PointerUp;
                pointerUp.callback.AddListener((data) => OnMinusBtnPointerUp((PointerEventData)data));
                mMinusBtnEventTriggers.triggers.Add(pointerUp);
            }

            mCanIncreDecreCount = true;
            UpdateCounterTab();
        }

        public void OnPlusBtnPointerDown(PointerEventData data)
        {
            if (mCanIncreDecreCount)
            {
                mHasTappedPlusBtn = true;
                // Zeroing both clocks and arming the first tap makes a single short press step
                // exactly once.
                mStartTime = 0;
                mRefreshTime = 0;
                mIsFirstTap = true;
            }
        }

        public void OnPlusBtnPointerUp(PointerEventData data)
        {
            if (mCanIncreDecreCount)
            {
                mHasTappedPlusBtn = false;
            }
        }

        public void OnMinusBtnPointerDown(PointerEventData data)
        {
            if (mCanIncreDecreCount)
            {
                mHasTappedMinusBtn = true;
                mStartTime = 0;
                mRefreshTime = 0;
                mIsFirstTap = true;
            }
        }

        public void OnMinusBtnPointerUp(PointerEventData data)
        {
            if (mCanIncreDecreCount)
            {
                mHasTappedMinusBtn = false;
            }
        }

        // Update is called once per frame
        void Update()
        {
            // mStartTime keeps growing even when no button is held, but no step happens then
            // because both press flags are false.
            float currFrameTime = UnityEngine.Time.deltaTime;
            mStartTime += currFrameTime;

            const float refreshRate = 0.05f;

            if (mStartTime - mRefreshTime > refreshRate)
            {
                if (mCanIncrementByExpo || mIsFirstTap)
                {
                    mRefreshTime = mStartTime;
                    mIsFirstTap = false;

                    if (mHasTappedPlusBtn)
                    {                        
                        // The step size grows with hold time as 2 to the power of seconds,
                        // truncated. At 0.06 s it is 1, at 1 s it is 2, at 2 s it is 4, and at 3 s
                        // it is 8.
                        mCount += (int)Mathf.Pow(2, mStartTime );
                        UpdateCounterTab();
                    }

                    if (mHasTappedMinusBtn)
                    {
                        // Subtraction happens only above the minimum, and the next line pulls any
                        // overshoot back up. With min 0, a count of 3 and a step of 4, the result
                        // is -1 and is then clamped to 0.
                        if (mCount > mMinCount)
                        {
                            mCount -= (int)Mathf.Pow(2, mStartTime);
                        }
                        if (mCount < mMinCount) { mCount = mMinCount; }
                        UpdateCounterTab();
                    }
                }
            }

            // This runs after the step check, so the change takes effect on the next frame.
            // Between the first tap and 0.5 s no further steps occur, which gives a hold delay
            // before repeating.
            if (mStartTime > 0.5f)
            {
                mCanIncrementByExpo = true;
            }
            else
            {
                mCanIncrementByExpo = false;
            }
        }

        private void UpdateCounterTab()
        {
            if (m_PlusButton != null && m_MinusButton != null)
            {
                // Reaching the maximum also clears the plus press flag, so holding plus stops
                // stepping even though the button stays pressed.
                if (mCount >= mMaxCount)
                {
                    mCount = mMaxCount;
                    m_PlusButton.interactable = false;
                    mHasTappedPlusBtn = false;
                }
                else { m_PlusButton.interactable = true; }

                if (mCount > mMinCount)
                {
                    m_MinusButton.interactable = true;
                }
                else
                {
                    m_MinusButton.interactable = false;
                    mHasTappedMinusBtn = false;
                }       
            }

            if (m_CountText != null)
            {
                if (m_ElementImage != null)
                {
                    // The "n0" format adds group separators and drops decimals, so 12345 shows as
                    // "12,345" in cultures that use commas.
                    m_CountText.text = "x" + string.Format("{0:n0}", mCount);
                }
                else
                {
                    m_CountText.text = string.Format("{0:n0}", mCount);
                }
            }

            if (mCountDidChangeSel != null)
            {
                mCountDidChangeSel(this);
            }          
        }
    }
}
