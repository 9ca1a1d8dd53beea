namespace StarChef
{
	/// <summary>
	/// The screen under an item tooltip: it keeps the names of the textures the tooltip loads.
	/// </summary>
	public interface ItemInfoToolTipDelegate
	{
		void AddToLoadedTextureName(string inTexName);
	}
}
