/*
 * Holds an integer tag. GetTag returns it and ignores its argument.
 */
using UnityEngine;

public class Tag : MonoBehaviour {
	protected int mTag;
	
	public void SetTag( int inTag )
		{
		mTag = inTag;
		}
	
	public int GetTag(int inTag)
		{
	
			return mTag;
		}
}
