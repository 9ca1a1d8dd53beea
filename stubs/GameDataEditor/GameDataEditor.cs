// Stand-in for the Game Data Editor plugin's namespace GameDataEditor: the game imports it (using GameDataEditor) without naming any of its types.
namespace GameDataEditor
{
	/// <summary>
	/// Holds nothing: a namespace of another assembly is only seen through a type in it, so this
	/// marker lets the game's import resolve.
	/// </summary>
	internal static class GameDataEditorNamespace
	{
	}
}
