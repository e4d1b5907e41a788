using System.IO;

namespace NationalInstruments.VSDesigner.Utilities
{
	/// <summary>
	/// File helpers.
	/// </summary>
	public sealed class IoUtil
	{
		private IoUtil()
		{
		}

		/// <summary>
		/// Writes the bytes to the file, replacing it.
		/// </summary>
		public static void WriteFile(string path, byte[] data)
		{
			File.WriteAllBytes(path, data);
		}

		/// <summary>
		/// Looks for a file of the given name in the folder and its subfolders.
		/// </summary>
		/// <returns>True, with the file's full path, when one is found; else false and an empty path.</returns>
		public static bool FindFileInPath(string path, string fileName, out string filePath)
		{
			filePath = string.Empty;
			if (!Directory.Exists(path))
			{
				return false;
			}
			string[] found = Directory.GetFiles(path, fileName, SearchOption.AllDirectories);
			if (found.Length == 0)
			{
				return false;
			}
			filePath = Path.GetFullPath(found[0]);
			return true;
		}
	}
}
