/*
 * Holds one language row's config index, tick mark, icon, name text and click button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageListItem : MonoBehaviour 
{
	public int 		mItemIndex;
	public Image 	mTickMark;
	public Image 	mLanguageIcon;
	public Text 	mNameText;
	public Button 	mPanel;

	void Start () 
	{
		
	}
	
	void Update ()
	{
		
	}
}
