using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Base of the game's dialogs. A dialog shown through ShowDialog joins the dialog stack and leaves
	/// it when closed or destroyed.
	/// </summary>
	public partial class DialogScene : MonoBehaviour
	{
		public int mDialogId;

		public virtual bool CanCloseDialog()
		{
			return true;
		}

		public void ShowDialog()
		{
			gameObject.SetActive(true);
			if(!SCDialogManager.mDialogList.Contains(this))
			{
				SCDialogManager.mDialogList.Add(this);
			}
		}

		/// <summary>
		/// Closes and destroys the dialog; dialogs override it to finish their own work first.
		/// </summary>
		public virtual void CloseDialog()
		{
			SCDialogManager.mDialogList.Remove(this);
			Destroy(gameObject);
		}

		/// <summary>
		/// Closes the dialog from outside it, as the back key does.
		/// </summary>
		public void CloseTheDialog()
		{
			DebugLog.Log("Closing " + name);
			CloseDialog();
		}

		public virtual void OnDestroy()
		{
			SCDialogManager.mDialogList.Remove(this);
		}
	}
}
