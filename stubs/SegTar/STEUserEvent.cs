// Stand-in for the SegTar segment-targeting SDK: a user event, the player's id and its details.
using System.Collections.Generic;

namespace SegTar
{
	public class STEUserEvent
	{
		public string gcID;

		public Dictionary<string, object> details = new Dictionary<string, object>();
	}
}
