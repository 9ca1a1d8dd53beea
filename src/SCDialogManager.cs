using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The stack of open dialogs, oldest first; the last entry is the topmost dialog.
	/// </summary>
	public partial class SCDialogManager
	{
		public static List<MonoBehaviour> mDialogList = new List<MonoBehaviour>();
	}
}
