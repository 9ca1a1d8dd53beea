// Stand-in for the maker's Neuron framework: the game manager's setting for suffixed (high-resolution) texture names.
namespace Neuron
{
	public static class CGameManagerWrapper
	{
		private static bool? sUseExtensionNameTextures;

		public static bool IsExtensionNameTexturesSet()
		{
			return sUseExtensionNameTextures.HasValue;
		}

		public static void SetUseExtensionNameTextures(bool inUse)
		{
			sUseExtensionNameTextures = inUse;
		}
	}
}
