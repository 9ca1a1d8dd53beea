using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One step of the tutorial config: its number, the step after it (0 ends the tutorial) and what
	/// its dialog shows (big or callout; background, greeting and mascot pictures, OK button, text
	/// keys) and the button it waits for.
	/// </summary>
	public partial class SCTutorialStep
	{
		public uint mTutorialNumber;

		public uint mNextTutorialNumber;

		public bool mBlackBackground;

		public int mGreetingImageID;

		public int mMascotImageID;

		public bool mShowOkButton;

		public string mHeadingTextID;

		public string mContentTextID;

		// A callout step shows the small callout dialog instead of the big one.
		public bool mIsCallout;

		// The button (a Constants.SCUserInterfaceButton) that finishes the step; empty when its OK does.
		public string mWaitForButton;

		public SCTutorialStep(Dictionary<string, object> inJsonValue)
		{
			mTutorialNumber = SCJsonValue.GetUInt(inJsonValue, "id", 0);
			mNextTutorialNumber = SCJsonValue.GetUInt(inJsonValue, "next", 0);
			mBlackBackground = SCJsonValue.GetBool(inJsonValue, "black_bg", false);
			mGreetingImageID = SCJsonValue.GetInt(inJsonValue, "greeting", 0);
			mMascotImageID = SCJsonValue.GetInt(inJsonValue, "mascot", 0);
			mShowOkButton = SCJsonValue.GetBool(inJsonValue, "ok", false);
			mHeadingTextID = SCJsonValue.GetString(inJsonValue, "heading", string.Empty);
			mContentTextID = SCJsonValue.GetString(inJsonValue, "content", string.Empty);
			mIsCallout = SCJsonValue.GetBool(inJsonValue, "callout", false);
			mWaitForButton = SCJsonValue.GetString(inJsonValue, "button", string.Empty);
		}
	}
}
