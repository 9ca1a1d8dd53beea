using Neuron;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A cell of a store list: the object it shows, its name and image, and the button that selects
	/// it. Selecting the cell hands it to the list's selector.
	/// </summary>
	public class ScrollViewCell : MonoBehaviour
	{
		public GameObject		mSelectionGO;
		public Text				mNameText;
		public Image			mCellImage;

		protected object		mCellObject;

		protected CSelectorWithParam mSelector;

		public virtual void Start()
		{
		}

		public object GetCellObject()
		{
			return mCellObject;
		}

		public void SetSelector(CSelectorWithParam inSelector)
		{
			mSelector = inSelector;
		}

		/// <summary>
		/// The selection button's handler. Nothing is drawn here, so highlightCell changes nothing.
		/// </summary>
		public virtual void OnCellSelected(bool highlightCell)
		{
			if (mSelector != null)
			{
				mSelector(this);
			}
		}
	}
}
