using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Base of the game's dialogs. A dialog shown through ShowDialog is set up, comes to the front,
	/// joins the dialog stack and leaves it when closed or destroyed. It counts as loading from its
	/// Awake until its show completes.
	/// </summary>
	public partial class DialogScene : MonoBehaviour
	{
		public int mDialogId;

		/// <summary>
		/// The frame of the shade behind the dialog; all zero shows no shade.
		/// </summary>
		public Neuron.CRect mBGColor;

		/// <summary>
		/// Names of the textures the dialog loaded, for unloading them with it.
		/// </summary>
		protected List<string> mLoadedTextureNames = new List<string>();

		/// <summary>
		/// The shade behind the dialog's box.
		/// </summary>
		public GameObject mBackBGGO;

		protected bool mIsDialogLoading;

		/// <summary>
		/// Set once the dialog starts closing.
		/// </summary>
		protected bool mIsDialogClosing;

		/// <summary>
		/// Whether a tap on the shade around the dialog's box closes it.
		/// </summary>
		public bool CanCloseDialogForOutsideTap { get; set; }

		/// <summary>
		/// Whether the restaurant stops drawing while the dialog is up.
		/// </summary>
		public bool PauseRenderMapOnDialogDisplay { get; set; }

		/// <summary>
		/// A modal dialog takes every tap; a non-modal one lets taps outside its box reach the game.
		/// </summary>
		protected bool mIsModal = true;

		// The delays of the staggered image loads of a list: per place from the selection, at the
		// start and past the first places.
		public const float SC_ITEM_LOAD_OFFSET_DELAY = 0.05f;
		public const float SC_ITEM_LOAD_START_DELAY = 0.1f;
		public const float SC_ITEM_LOAD_OFFSET_DELAY_SKIP = 0.05f;

		public void SetModal(bool inIsModal)
		{
			mIsModal = inIsModal;
		}

		/// <summary>
		/// inImage shows the item's picture; its texture is noted among the dialog's. inKeepSize
		/// keeps the image's size rather than the picture's.
		/// </summary>
		/// <summary>
		/// Lets go of the textures the dialog's item images loaded.
		/// </summary>
		protected void ReleaseLoadedTextures()
		{
			mLoadedTextureNames.Clear();
		}

		protected void LoadEntityImageToElement(SCGameEntity inEntity, Image inImage, bool inKeepSize = false)
		{
			SCGameObjectManager.Instance.FillItemForElement(inImage, inEntity.GetEntityType(), (int)inEntity.GetEntityID(), inKeepSize, (Texture2D inTexture) => {
				if(inTexture != null && !mLoadedTextureNames.Contains(inTexture.name))
				{
					mLoadedTextureNames.Add(inTexture.name);
				}
			});
		}

		public virtual void Awake()
		{
			mIsDialogLoading = true;
		}

		/// <summary>
		/// Dialogs fill their labels and controls here; the base brings the dialog in front of the
		/// ones already open.
		/// </summary>
		public virtual void SetupScene()
		{
			transform.SetAsLastSibling();
		}

		/// <summary>
		/// The show starts: the dialog becomes visible and joins the dialog stack. There is no show
		/// animation, so inObject (the animation's object) is null.
		/// </summary>
		public virtual void DialogShowWillStart(object inObject)
		{
			gameObject.SetActive(true);
			if(!SCDialogManager.mDialogList.Contains(this))
			{
				SCDialogManager.mDialogList.Add(this);
			}
		}

		public virtual void DialogShowComplete(object inObject)
		{
			mIsDialogLoading = false;
		}

		/// <summary>
		/// A dialog still showing cannot be closed yet.
		/// </summary>
		public virtual bool CanCloseDialog()
		{
			return !mIsDialogLoading;
		}

		public void ShowDialog()
		{
			SetupScene();
			DialogShowWillStart(null);
			DialogShowComplete(null);
		}

		/// <summary>
		/// Closes and destroys the dialog; dialogs override it to finish their own work first.
		/// </summary>
		public virtual void CloseDialog()
		{
			mIsDialogClosing = true;
			SCDialogManager.mDialogList.Remove(this);
			DialogHideComplete(null);
			Destroy(gameObject);
		}

		/// <summary>
		/// A tap on the shade around the dialog's box closes the dialogs that allow it.
		/// </summary>
		public void OnOutsideTapped()
		{
			if(CanCloseDialogForOutsideTap)
			{
				CloseDialog();
			}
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

		/// <summary>
		/// The dialog has gone from view; there is no hide animation, so canimation is null.
		/// </summary>
		public virtual void DialogHideComplete(Neuron.CAnimation canimation = null)
		{
		}
	}
}
