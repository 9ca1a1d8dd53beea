namespace StarChef
{
	/// <summary>
	/// The game's main scene: the scene component on the object that holds the restaurant's
	/// screens; ads register with its object.
	/// </summary>
	public partial class SCMainScene : Neuron.CScene
	{
	}
}
