/*
 * Turns pointer presses on a wheel slot into selection calls on the inherited mDelegate. OnEnable
 * attaches the press and release handlers. A press reports this slot's index only while the
 * enabled flag is set, and a release reports -1. The owner must set holderIndex and
 * isHolderEnabled, which are write-only, before presses report anything useful.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StarChef
{
  public class OrderWheelHolder : SelectableView
  {
    public Image mItemImageTag;
    public Text mItmeNameText;
    public Text mItemQuantityText;
    public Text mItemNeedCountText;
    public GameObject mItemTickMark;
    public Image mApplienceImage;

    private int mHolderIndex;
    private bool mIsHolderEnabled;

    public int holderIndex
    {
      set
      {
        mHolderIndex = value;
      }
    }

    public bool isHolderEnabled
    {
      set
      {
        mIsHolderEnabled = value;
      }
    }

    void OnEnable()
    {
      // The check keeps repeated enables from adding more triggers and doubled callbacks. If an
      // EventTrigger already exists, no entries are added here.
      if (gameObject.GetComponent<EventTrigger>() == null)
      {
        EventTrigger trigger = gameObject.AddComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback.AddListener((data) => { OnPointerDown(); });
        trigger.triggers.Add(entry);

        EventTrigger.Entry exit = new EventTrigger.Entry();
        exit.eventID = EventTriggerType.PointerUp;
        exit.callback.AddListener((data) => { OnPointerUp(); });
        trigger.triggers.Add(exit);
      }
    }

    void OnPointerDown()
    {
      if (mDelegate != null && mIsHolderEnabled)
      {
        mDelegate.SelectedObject(this, mHolderIndex);
      }
    }

    void OnPointerUp()
    {
      // Release is reported even when the holder is disabled, so the delegate can get -1 without
      // an earlier press.
      if (mDelegate != null)
      {
        mDelegate.SelectedObject(this, -1);
      }
    }
  }
}
