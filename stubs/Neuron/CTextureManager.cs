// Stand-in for the maker's Neuron framework: its cache of textures made from render elements; nothing is rendered, so nothing is cached.
namespace Neuron
{
	public enum TextureAlpha
	{
		TextureAlphaNone = 0,
		TextureAlphaHigh,
	}

	public class CTextureManager
	{
		private static readonly CTextureManager sInstance = new CTextureManager();

		public static CTextureManager Instance()
		{
			return sInstance;
		}

		public UnityEngine.Texture2D LoadTextureWithFile(string inFileName, TextureAlpha inAlpha)
		{
			return null;
		}

		public void UnloadTextureWithFileName(string inFileName)
		{
		}
	}
}
