// Stand-in for the maker's Neuron framework: the app's folders (its own files, documents, caches) and paths in them.
using System.IO;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// A path relative to the app ("assets/config/x.gz", with or without a leading "/") names the
	/// app's own file in its folder, or a downloaded copy of it under the caches folder.
	/// </summary>
	public static partial class CPathUtilities
	{
		/// <summary>
		/// The player's documents folder: the save folder.
		/// </summary>
		public static string GetApplicationDocumentsDirectory()
		{
			return Application.persistentDataPath;
		}

		public static string GetApplicationLibraryCachesDirectory()
		{
			return Application.persistentDataPath + "/Library/Caches";
		}

		/// <summary>
		/// The app's own file, in the folder the app was installed to.
		/// </summary>
		public static string GetFullPathForPath(string inPath)
		{
			return Application.dataPath + "/" + inPath.TrimStart('/');
		}

		public static string GetFullPathForPathFromDocumentDirectory(string inPath)
		{
			return GetApplicationDocumentsDirectory() + "/" + inPath.TrimStart('/');
		}

		/// <summary>
		/// The downloaded copy under the caches folder when there is one, else the app's own file.
		/// </summary>
		public static string GetEffectivePathForPath(string inPath)
		{
			string aCachedPath = GetApplicationLibraryCachesDirectory() + "/" + inPath.TrimStart('/');
			return File.Exists(aCachedPath) ? aCachedPath : GetFullPathForPath(inPath);
		}

		/// <summary>
		/// True for a file or a folder.
		/// </summary>
		public static bool IsFileExistsAtPath(string inPath)
		{
			return File.Exists(inPath) || Directory.Exists(inPath);
		}

		/// <summary>
		/// Without inWithIntermediateDirectories, only a folder whose parent exists is made. True when
		/// the folder exists afterwards.
		/// </summary>
		public static bool CreateDirectory(string inPath, bool inWithIntermediateDirectories)
		{
			if (!inWithIntermediateDirectories && !Directory.Exists(Path.GetDirectoryName(inPath)))
			{
				return false;
			}
			Directory.CreateDirectory(inPath);
			return true;
		}
	}
}
