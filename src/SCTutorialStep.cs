using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One step of the tutorial config: its number, the step after it (0 ends the tutorial) and what
	/// its dialog shows (background, greeting and mascot pictures, OK button, text keys).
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
		}
	}
}
