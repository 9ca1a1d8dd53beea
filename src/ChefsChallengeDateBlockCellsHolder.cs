/*
 * Lists the date block cells of a calendar layout for other code.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	public class ChefsChallengeDateBlockCellsHolder : MonoBehaviour
	{
		public ChefsChallengeDateBlockCell[] mDateBlockCells;
	}
}
