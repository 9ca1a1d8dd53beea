/*
 * Holds the parts of a calendar key button: key, lock, chef-hat pack, done button and amount text.
 * It destroys its own GameObject on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	public class ChefsChallengeKeyButton : SelectableView 
	{

		public GameObject mKeyButton;
		public GameObject mMysteryUnlockKey;
		public GameObject mKeyLock;
		public GameObject mChefHatPack;
		public GameObject mDoneButton;

		public Text mSncAmtText;

		void OnDestroy()
		{
			DestroyObject(gameObject);
		}
	}
}
