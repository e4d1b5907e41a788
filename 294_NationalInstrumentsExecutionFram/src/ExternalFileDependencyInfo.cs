using System;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A file a built package depends on: where it is, the path relative to the component's output it is copied to,
	/// and whether it is copied (or created) there.
	/// </summary>
	[Serializable]
	public sealed class ExternalFileDependencyInfo
	{
		/// <summary>
		/// Creates the information of one file.
		/// </summary>
		public ExternalFileDependencyInfo(string filePath, string relativePathToCopyTo, bool wasFileCopiedOrCreated)
		{
			FilePath = filePath;
			RelativePathToCopyTo = relativePathToCopyTo;
			WasFileCopiedOrCreated = wasFileCopiedOrCreated;
		}

		/// <summary>The file's path (or, for a library found by the system, its name).</summary>
		public string FilePath { get; }

		/// <summary>The path, relative to the component's output directory, the file is copied to.</summary>
		public string RelativePathToCopyTo { get; }

		/// <summary>Whether the file is copied (or created) into the output.</summary>
		public bool WasFileCopiedOrCreated { get; }

		/// <summary>
		/// Whether <paramref name="other"/> names the same source file (Windows paths: case is ignored).
		/// </summary>
		public bool SourcePathsMatch(ExternalFileDependencyInfo other)
		{
			return string.Equals(FilePath, other.FilePath, StringComparison.OrdinalIgnoreCase);
		}
	}
}
