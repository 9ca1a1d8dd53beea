// Stand-in for the maker's Neuron framework: whole-file reads.
using System.IO;

namespace Neuron
{
	public static partial class CFileManager
	{
		/// <summary>
		/// The file's bytes; null when there is no such file.
		/// </summary>
		public static byte[] GetFileContentAsByteArray(string inPath)
		{
			return File.Exists(inPath) ? File.ReadAllBytes(inPath) : null;
		}

		/// <summary>
		/// The file's text (UTF-8); null when there is no such file.
		/// </summary>
		public static string GetFileContent(string inPath)
		{
			return File.Exists(inPath) ? File.ReadAllText(inPath) : null;
		}
	}
}
