using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Compiler;

using System;
using System.Collections.Generic;
using System.IO;

namespace NationalInstruments.NativeTarget.Compiler
{
	/// <summary>
	/// Utility class for creating FileBuilders to copy whole directories.
	/// </summary>
	public static class DirectoryCopyFileBuilderFactory
	{
		/// <summary>
		/// Creates <see cref="FileCopyFileBuilder"/>s for files directly inside the
		/// specified source directory. Recursion is not performed, so no files will
		/// be copied from subdirectories.
		/// </summary>
		/// <remarks>
		/// For example, the following input and output will occur (assuming sourceDirectory is
		/// "D:\tmp", outputRelativeFolderPath is @"relative\target", a and b\c
		/// are files and b is a directory):
		///
		/// Input:
		///     D:\tmp
		///         a         [file]
		///         b         [directory]
		///             c     [file]
		///
		/// Output:
		///     D:\tmp\a  => relative\target\a
		/// </remarks>
		public static IEnumerable<FileBuilder> CreateFileBuildersNonRecursive(string sourceDirectory, string outputRelativeFolderPath)
		{
			return CreateFileBuilders(sourceDirectory, outputRelativeFolderPath, recurse: false);
		}

		/// <summary>
		/// Creates <see cref="FileCopyFileBuilder"/>s for files inside the
		/// specified source directory, with full recursion into subdirectories.
		/// </summary>
		/// <remarks>
		/// For example, the following input and output will occur (assuming sourceDirectory is
		/// "D:\tmp", outputRelativeFolderPath is @"relative\target", a and b\c
		/// are files and b is a directory):
		///
		/// Input:
		///     D:\tmp
		///         a         [file]
		///         b         [directory]
		///             c     [file]
		///
		/// Output:
		///     D:\tmp\a   => relative\target\a
		///     D:\tmp\b\c => relative\target\b\c
		/// </remarks>
		public static IEnumerable<FileBuilder> CreateFileBuildersRecursive(string sourceDirectory, string outputRelativeFolderPath)
		{
			return CreateFileBuilders(sourceDirectory, outputRelativeFolderPath, recurse: true);
		}

		private static IEnumerable<FileBuilder> CreateFileBuilders(string sourceDirectory, string outputRelativeFolderPath, bool recurse)
		{
			// Trailing separators are trimmed so that the length plus one always skips exactly one
			// separator. For "D:\tmp\", the trimmed path is "D:\tmp", the index is 7, and
			// "D:\tmp\a" yields "a".
			var trimmedSourceDirectory = sourceDirectory.TrimEnd(LongPath.DirectorySeparatorChar, LongPath.AltDirectorySeparatorChar);
			var substringIndex = trimmedSourceDirectory.Length + 1;
			var searchOption = recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
			// This is a deferred iterator, so enumeration and any directory errors happen only
			// when the caller iterates the result.
			var files = LongPathDirectory.EnumerateFiles(trimmedSourceDirectory, "*", searchOption);

			foreach (var sourceFileFullPath in files)
			{
				// This assumes each enumerated path begins with the trimmed source directory
				// exactly as it was passed in.
				var sourceFileRelativePath = sourceFileFullPath.Substring(substringIndex);
				var outputFileRelativePath = LongPath.Combine(outputRelativeFolderPath, sourceFileRelativePath);

				yield return new FileCopyFileBuilder(sourceFileFullPath, outputFileRelativePath);
			}
		}
	}
}
