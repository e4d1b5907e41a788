using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;

namespace NationalInstruments.Core.IO
{
	/// <summary>
	/// Long-path compatible version of <see cref="System.IO.Directory"/>.
	/// </summary>
	public static class LongPathDirectory
	{
		#region Replicated functions from System.IO.Directory
		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path of the directory to create.</param>
		/// <returns>The full path of the directory at the specifed path.</returns>
		public static string CreateDirectory(string path)
		{
			// The input is converted to long-path form for the call, and the prefix is trimmed
			// from the result so callers get the path back in normal form.
			return LongPath.TrimLongPathPrefix(Directory.CreateDirectory(LongPath.EnsureLongPathCompatible(path)).FullName);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path at which to create the directory.</param>
		/// <param name="directorySecurity">The access control to apply to the directory.</param>
		/// <returns>The full path of the directory.</returns>
		public static string CreateDirectory(string path, DirectorySecurity directorySecurity)
		{
			// Same conversion as the overload without security; the access control object is
			// passed through unchanged.
			return LongPath.TrimLongPathPrefix(Directory.CreateDirectory(LongPath.EnsureLongPathCompatible(path), directorySecurity).FullName);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The name of the directory to remove.</param>
		public static void Delete(string path)
		{
			// Only an empty directory can be removed here; there is no fallback, unlike the
			// recursive overload.
			Directory.Delete(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The name of the directory to remove.</param>
		/// <param name="recursive">
		/// <see langword="true"/> to remove directories, subdirectories, and files in <paramref name="path"/>;
		/// otherwise, <see langword="false"/>.
		/// </param>
		public static void Delete(string path, bool recursive)
		{
			// A recursive delete can fail part way, for example when an entry is in use or was
			// removed by someone else during the walk.
			try
			{
				// On success nothing else runs; HardDelete is only reached after a failure.
				Directory.Delete(LongPath.EnsureLongPathCompatible(path), recursive);
			}
			catch (IOException) when (recursive)
			{
				// The fallback is only taken when recursive is true; a non-recursive IOException
				// is rethrown by the exception filter. HardDelete gets the caller's path, not the
				// long-path form, because it converts each path itself.
				HardDelete(path);
			}
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The directory to search.</param>
		/// <returns>An enumerable collection of the full names (including paths) of the directories in the directory specified by <paramref name="path"/>.</returns>
		public static IEnumerable<string> EnumerateDirectories(string path)
		{
			// Entries come back in long-path form, so every enumerating method wraps the result in
			// CleanEnumerable before returning it.
			return CleanEnumerable(Directory.EnumerateDirectories(LongPath.EnsureLongPathCompatible(path)));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The directory to seach.</param>
		/// <param name="searchPattern">The search string to match against the names of directories in <paramref name="path"/>.</param>
		/// <returns>
		/// An enumerable collection of the full names (including paths) of the directories in the directory specified by <paramref name="path"/> and
		/// that match the specified search pattern.
		/// </returns>
		public static IEnumerable<string> EnumerateDirectories(string path, string searchPattern)
		{
			return CleanEnumerable(Directory.EnumerateDirectories(LongPath.EnsureLongPathCompatible(path), searchPattern));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The directory to search.</param>
		/// <param name="searchPattern">The search string to match against the names of directories in <paramref name="path"/>.</param>
		/// <param name="searchOption">
		/// One of the enumeration values that specifies whether the search operation should include only the current directory or all subdirectories.
		/// </param>
		/// <returns>
		/// An enumerable collection of the full names (including paths) for the directories in the directory specified by <paramref name="path"/> and
		/// that match the specified search pattern and option.
		/// </returns>
		public static IEnumerable<string> EnumerateDirectories(string path, string searchPattern, SearchOption searchOption)
		{
			return CleanEnumerable(Directory.EnumerateDirectories(LongPath.EnsureLongPathCompatible(path), searchPattern, searchOption));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The directory to search.</param>
		/// <returns>An enumerable collection of the full names (including paths) for the files and directories in the directory specified by <paramref name="path"/>.</returns>
		public static IEnumerable<string> EnumerateFileSystemEntries(string path)
		{
			return CleanEnumerable(Directory.EnumerateFileSystemEntries(LongPath.EnsureLongPathCompatible(path)));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The directory to search.</param>
		/// <returns>An enumerable collection of the full names (including paths) for the files in the directory specified by <paramref name="path"/>.</returns>
		public static IEnumerable<string> EnumerateFiles(string path)
		{
			return CleanEnumerable(Directory.EnumerateFiles(LongPath.EnsureLongPathCompatible(path)));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The directory to seach.</param>
		/// <param name="searchPattern">The search string to match against the names of files in <paramref name="path"/>.</param>
		/// <returns>
		/// An enumerable collection of the full names (including paths) for the files in the directory specified by <paramref name="path"/> and
		/// that match the specified search pattern.
		/// </returns>
		public static IEnumerable<string> EnumerateFiles(string path, string searchPattern)
		{
			return CleanEnumerable(Directory.EnumerateFiles(LongPath.EnsureLongPathCompatible(path), searchPattern));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The directory to search.</param>
		/// <param name="searchPattern">The search string to match against the names of files in <paramref name="path"/>.</param>
		/// <param name="searchOption">
		/// One of the enumeration values that specifies whether the search operation should include only the current directory or all subdirectories.
		/// </param>
		/// <returns>
		/// An enumerable collection of the full names (including paths) for the files in the directory specified by <paramref name="path"/> and
		/// that match the specified search pattern and option.
		/// </returns>
		public static IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption)
		{
			return CleanEnumerable(Directory.EnumerateFiles(LongPath.EnsureLongPathCompatible(path), searchPattern, searchOption));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The directory to seach.</param>
		/// <param name="searchPattern">The search string to match against the names of files and directories in <paramref name="path"/>.</param>
		/// <returns>
		/// An enumerable collection of the full names (including paths) for the files and directories in the directory specified by <paramref name="path"/> and
		/// that match the specified search pattern.
		/// </returns>
		public static IEnumerable<string> EnumerateFileSystemEntries(string path, string searchPattern)
		{
			return CleanEnumerable(Directory.EnumerateFileSystemEntries(LongPath.EnsureLongPathCompatible(path), searchPattern));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The directory to seach.</param>
		/// <param name="searchPattern">The search string to match against the names of files and directories in <paramref name="path"/>.</param>
		/// <param name="searchOption">
		/// One of the enumeration values that specifies whether the search operation should include only the current directory or all subdirectories.
		/// </param>
		/// <returns>
		/// An enumerable collection of the full names (including paths) for the files and directories in the directory specified by <paramref name="path"/> and
		/// that match the specified search pattern and option.
		/// </returns>
		public static IEnumerable<string> EnumerateFileSystemEntries(string path, string searchPattern, SearchOption searchOption)
		{
			return CleanEnumerable(Directory.EnumerateFileSystemEntries(LongPath.EnsureLongPathCompatible(path), searchPattern, searchOption));
		}

		/// <summary>
		/// This is a lazy iterator, so entries are trimmed one at a time as the caller reads them.
		/// The underlying enumeration, and any exception it throws, only starts on the first
		/// MoveNext, not when the public method is called.
		/// </summary>
		private static IEnumerable<string> CleanEnumerable(IEnumerable<string> unclean)
		{
			foreach (string entry in unclean)
			{
				// Each entry has the prefix removed so results match the normal form the caller
				// passed in.
				yield return LongPath.TrimLongPathPrefix(entry);
			}
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path to test.</param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="path"/> refers to an existing directory;
		/// <see langword="false"/> if the directory does not exist or an error occurs when trying to determine if the specified file exists.
		/// </returns>
		public static bool Exists(string path)
		{
			return Directory.Exists(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path to a directory containing a System.Security.AccessControl.DirectorySecurity object that describes the file's access control list (ACL) information.</param>
		/// <returns>The object that encapsulates the access control rules for the directory.</returns>
		public static DirectorySecurity GetAccessControl(string path)
		{
			return Directory.GetAccessControl(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path to a directory containing a System.Security.AccessControl.DirectorySecurity object that describes the file's access control list (ACL) information.</param>
		/// <param name="includeSections">One of the System.Security.AccessControl.AccessControlSections values that specifies the type of access control list (ACL) information to receive.</param>
		/// <returns>The object that encapsulates the access control rules for the directory.</returns>
		public static DirectorySecurity GetAccessControl(string path, AccessControlSections includeSections)
		{
			return Directory.GetAccessControl(LongPath.EnsureLongPathCompatible(path), includeSections);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path of the directory.</param>
		/// <returns>A System.DateTime structure set to the creation date and time for the specified directory. This value is expressed in local time.</returns>
		public static DateTime GetCreationTime(string path)
		{
			return Directory.GetCreationTime(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path of the directory.</param>
		/// <returns>A System.DateTime structure set to the creation date and time for the specified directory. This value is expressed in UTC time.</returns>
		public static DateTime GetCreationTimeUtc(string path)
		{
			return Directory.GetCreationTimeUtc(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <returns>A string that contains the path information.</returns>
		public static string GetCurrentDirectory()
		{
			// The current directory can be in long-path form if SetCurrentDirectory had to fall
			// back, so the prefix is trimmed here too.
			return LongPath.TrimLongPathPrefix(Directory.GetCurrentDirectory());
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The relative or absolute path to the directory to search.</param>
		/// <returns>
		/// An array of the full names (including paths) for the subdirectories in
		/// the directory specified by <paramref name="path"/>, or an empty array
		/// if no directories are found.
		/// </returns>
		public static string[] GetDirectories(string path)
		{
			// The Get* methods call the array-returning Directory methods, so the whole listing is
			// read before trimming starts; ToArray then copies the trimmed entries into a new
			// array.
			return CleanEnumerable(Directory.GetDirectories(LongPath.EnsureLongPathCompatible(path))).ToArray();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The relative or absolute path to the directory to search.</param>
		/// <param name="searchPattern">The search string to match against the names of subdirectories in the path specified in the path parameter. This parameter can contain a combination of valid literal and wildcard characters (see Remarks)</param>
		/// <returns>
		/// An array of the full names (including paths) for the directories in
		/// the directory specified by <paramref name="path"/> and that match
		/// the specified search pattern, or an empty array if no directories are found.
		/// </returns>
		public static string[] GetDirectories(string path, string searchPattern)
		{
			return CleanEnumerable(Directory.GetDirectories(LongPath.EnsureLongPathCompatible(path), searchPattern)).ToArray();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The relative or absolute path to the directory to search.</param>
		/// <param name="searchPattern">
		/// The search string to match against the names of subdirectories in the path
		/// specified in the path parameter. This parameter can contain a combination of
		/// valid literal path and wildcard (* and ?) characters (see Remarks), but
		/// doesn't support regular expressions.
		/// </param>
		/// <param name="searchOption">
		/// One of the System.IO.SearchOption values that specifies whether the search
		/// operation should include only the current directory or all subdirectories.
		/// </param>
		/// <returns>
		/// An array of the full names (including paths) for the directories in the
		/// directory specified by <paramref name="path"/> and that match the specified
		/// search pattern and option, or an empty array if no directories are found.
		/// </returns>
		public static string[] GetDirectories(string path, string searchPattern, SearchOption searchOption)
		{
			return CleanEnumerable(Directory.GetDirectories(LongPath.EnsureLongPathCompatible(path), searchPattern, searchOption)).ToArray();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path for which to obtain root directory information.</param>
		/// <returns>A System.String containing the volume information, root information, or both for <paramref name="path"/>.</returns>
		public static string GetDirectoryRoot(string path)
		{
			// For a long-path input the root comes back with the prefix, so it is trimmed before
			// returning.
			return LongPath.TrimLongPathPrefix(Directory.GetDirectoryRoot(LongPath.EnsureLongPathCompatible(path)));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The relative or absolute path to the directory to search.</param>
		/// <returns>
		/// An array of the full names (including paths) for the files in the
		/// directory specified by <paramref name="path"/>, or an empty array
		/// if no files are found.
		/// </returns>
		public static string[] GetFiles(string path)
		{
			return CleanEnumerable(Directory.GetFiles(LongPath.EnsureLongPathCompatible(path))).ToArray();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The relative or absolute path to the directory to search.</param>
		/// <param name="searchPattern">
		/// The search string to match against the names of files in <paramref name="path"/>. This parameter can contain a
		/// combination of valid literal and wildcard characters, but it doesn't support regular expressions.
		/// </param>
		/// <returns>
		/// An array of the full names (including paths) for the files in the
		/// directory specified by <paramref name="path"/> and that match the
		/// specified search pattern, or an empty array if no files are found.
		/// </returns>
		public static string[] GetFiles(string path, string searchPattern)
		{
			return CleanEnumerable(Directory.GetFiles(LongPath.EnsureLongPathCompatible(path), searchPattern)).ToArray();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The relative or absolute path to the directory to search.</param>
		/// <param name="searchPattern">
		/// The search string to match against the names of files in <paramref name="path"/>. This parameter can contain a
		/// combination of valid literal and wildcard characters, but it doesn't support regular expressions.
		/// </param>
		/// <param name="searchOption">
		/// One of the System.IO.SearchOption values that specifies whether the search operation should include
		/// only the current directory or all subdirectories.
		/// </param>
		/// <returns>
		/// An array of the full names (including paths) for the files in the
		/// directory specified by <paramref name="path"/> and that match the
		/// specified search pattern and option, or an empty array if no files are found.
		/// </returns>
		public static string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
		{
			return CleanEnumerable(Directory.GetFiles(LongPath.EnsureLongPathCompatible(path), searchPattern, searchOption)).ToArray();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The relative or absolute path to the directory to search.</param>
		/// <returns>An array of the names of the file system entries in the specified directory, or an empty array if no file system entries are found. </returns>
		public static string[] GetFileSystemEntries(string path)
		{
			return CleanEnumerable(Directory.GetFileSystemEntries(LongPath.EnsureLongPathCompatible(path))).ToArray();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The relative or absolute path to the directory to search.</param>
		/// <param name="searchPattern">
		/// The search string to match against their names in <paramref name="path"/>.
		/// This parameter can contain a combination of valid literal path and wildcard
		/// (* and ?) characters, but doesn't support regular expressions.
		/// </param>
		/// <returns>
		/// An array of the full names (including paths) of the file system entries
		/// in the specified directory that match the specified search pattern, or an
		/// empty array if no file system entries are found.
		/// </returns>
		public static string[] GetFileSystemEntries(string path, string searchPattern)
		{
			return CleanEnumerable(Directory.GetFileSystemEntries(LongPath.EnsureLongPathCompatible(path), searchPattern)).ToArray();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The relative or absolute path to the directory to search.</param>
		/// <param name="searchPattern">The search string to match against their names in <paramref name="path"/>. This parameter can contain a combination of valid literal path and wildcard (* and ?) characters, but doesn't support regular expressions.</param>
		/// <param name="searchOption">One of the System.IO.SearchOption values that specifies whether the search operation should include only the current directory or all subdirectories.</param>
		/// <returns>
		/// An array of the full names (including paths) of the file system entries
		/// in the specified directory that match the specified search pattern and
		/// option, or an empty array if no file system entries are found.
		/// </returns>
		public static string[] GetFileSystemEntries(string path, string searchPattern, SearchOption searchOption)
		{
			return CleanEnumerable(Directory.GetFileSystemEntries(
				LongPath.EnsureLongPathCompatible(path),
				searchPattern,
				searchOption)).ToArray();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path of the file on which to retrieve the accessed date and time information.</param>
		/// <returns>A <see cref="System.DateTime"/> structure set to the date and time that the specified file was last accessed.</returns>
		public static DateTime GetLastAccessTime(string path)
		{
			return Directory.GetLastAccessTime(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path of the file on which to retrieve the accessed date and time information.</param>
		/// <returns>A <see cref="System.DateTime"/> structure set to the date and time that the specified file was last accessed.</returns>
		public static DateTime GetLastAccessTimeUtc(string path)
		{
			return Directory.GetLastAccessTimeUtc(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path of the file on which to retrieve the modified date and time information.</param>
		/// <returns>A <see cref="System.DateTime"/> structure set to the date and time that the specified file was last modified.</returns>
		public static DateTime GetLastWriteTime(string path)
		{
			return Directory.GetLastWriteTime(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The file or directory for which to obtain modification date and time information.</param>
		/// <returns>A <see cref="System.DateTime"/> structure set to the date and time that the specified file or directory was last modified. This value is expressed in UTC time.</returns>
		public static DateTime GetLastWriteTimeUtc(string path)
		{
			return Directory.GetLastWriteTimeUtc(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <returns>A string array of logical drives formatted as &lt;drive letter&gt;:\, or an empty array if no logical drives are found.</returns>
		public static string[] GetLogicalDrives()
		{
			// Drive names are short, so no conversion is needed in either direction.
			return Directory.GetLogicalDrives();
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path for which to retrieve the parent directory.</param>
		/// <returns>
		/// The full path of the parent directory of <paramref name="path"/>, or null if <paramref name="path"/>
		/// is the root directory, including the root of a UNC server or share name.
		/// </returns>
		public static string GetParent(string path)
		{
			// Converting the input first lets this work on paths past the classic limit.
			DirectoryInfo parent = Directory.GetParent(LongPath.EnsureLongPathCompatible(path));
			// A null parent means the path was a root; that null is passed on and not trimmed.
			return parent == null ? null : LongPath.TrimLongPathPrefix(parent.FullName);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="sourceDirName">The path of the directory to move.</param>
		/// <param name="destDirName">The path to the new location for sourceDirName. If sourceDirName is a file, then destDirName must also be a file name.</param>
		public static void Move(string sourceDirName, string destDirName)
		{
			// Both ends are converted, because either one alone can be past the limit.
			Directory.Move(
				LongPath.EnsureLongPathCompatible(sourceDirName),
				LongPath.EnsureLongPathCompatible(destDirName));
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">A directory to apply one or more access control entries (ACEs) that are associated with a System.Security.Principal.IdentityReference.</param>
		/// <param name="directorySecurity">An object that describes an access control list (ACL) entry applied to the directory specified by <paramref name="path"/>. </param>
		public static void SetAccessControl(string path, DirectorySecurity directorySecurity)
		{
			Directory.SetAccessControl(LongPath.EnsureLongPathCompatible(path), directorySecurity);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path of a directory for which to set the creation date and time information.</param>
		/// <param name="creationTime">
		/// The creation date and time of a directory. This value is expressed in local time, which will
		/// be converted to UTC time during the operation.
		/// </param>
		public static void SetCreationTime(string path, DateTime creationTime)
		{
			Directory.SetCreationTime(LongPath.EnsureLongPathCompatible(path), creationTime);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path of a directory for which to set the creation date and time information.</param>
		/// <param name="creationTime">The creation date and time of the directory. This value is expressed in UTC time.</param>
		public static void SetCreationTimeUtc(string path, DateTime creationTime)
		{
			Directory.SetCreationTimeUtc(LongPath.EnsureLongPathCompatible(path), creationTime);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">The path to which the current working directory is set.</param>
		public static void SetCurrentDirectory(string path)
		{
			// The plain path is tried first, so a short path stays in normal form as the process
			// working directory.
			try
			{
				Directory.SetCurrentDirectory(path);
			}
			catch (System.IO.PathTooLongException)
			{
				// This path is only used when the plain path is too long; the working directory is
				// then kept in long-path form, which GetCurrentDirectory trims on the way out.
				Directory.SetCurrentDirectory(LongPath.EnsureLongPathCompatible(path));
			}
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">
		/// The path of the directory for which to set the date and time information.
		/// </param>
		/// <param name="creationTime">
		/// A System.DateTime containing the value to set for the last access date and
		/// time of the directory. This value is expressed in local time.
		/// </param>
		public static void SetLastAccessTime(string path, DateTime creationTime)
		{
			Directory.SetLastAccessTime(LongPath.EnsureLongPathCompatible(path), creationTime);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">
		/// The path of the directory for which to set the date and time information.
		/// </param>
		/// <param name="creationTime">
		/// A System.DateTime containing the value to set for the last access date and
		/// time of the directory. This value is expressed in UTC time.
		/// </param>
		public static void SetLastAccessTimeUtc(string path, DateTime creationTime)
		{
			Directory.SetLastAccessTimeUtc(LongPath.EnsureLongPathCompatible(path), creationTime);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">
		/// The path of the directory for which to set the date and time information.
		/// </param>
		/// <param name="creationTime">
		/// A System.DateTime containing the value to set for the last write date and time
		/// of the directory. This value is expressed in local time.
		/// </param>
		public static void SetLastWriteTime(string path, DateTime creationTime)
		{
			Directory.SetLastWriteTime(LongPath.EnsureLongPathCompatible(path), creationTime);
		}

		/// <summary>
		/// Replicates the method on System.IO.Directory, ensuring long-path compatibility.
		/// </summary>
		/// <param name="path">
		/// The path of the directory for which to set the date and time information.
		/// </param>
		/// <param name="creationTime">
		/// A System.DateTime containing the value to set for the last write date and time
		/// of the directory. This value is expressed in UTC time.
		/// </param>
		public static void SetLastWriteTimeUtc(string path, DateTime creationTime)
		{
			Directory.SetLastWriteTimeUtc(LongPath.EnsureLongPathCompatible(path), creationTime);
		}
		#endregion

		#region Helper functions to avoid LOH allocation
		/// <summary>
		/// Returns an enumerable collection of directories within a specified directory
		/// in which the directory names match a specified search pattern, using a value
		/// to determine whether to search subdirectories. This method skips over any
		/// directories that the user does not have permission to view instead
		/// of throwing an exception.
		/// </summary>
		/// <param name="path">
		/// The directory to search.
		/// </param>
		/// <param name="searchPattern">
		/// The search string to match against the names of directories in path. This
		/// parameter can contain a combination of valid literal path and wildcard (*
		/// and ?) characters, but it doesn't support regular expressions.
		/// </param>
		/// <param name="searchOption">
		/// One of the System.IO.SearchOption values that specifies whether the search
		/// operation should include only the current directory or all subdirectories.
		/// </param>
		/// <returns>
		/// An enumerable collection of the full names (including paths) for the directories
		/// in the directory specified by path and that match the specified search
		/// pattern and option, or an empty collection if no directories are found.
		/// </returns>
		/// <remarks>
		/// This method is similar to EnumerateDirectories(String, String, SearchOption).
		/// However, when searching all directories, each subdirectory is searched on its own,
		/// and a directory that cannot be accessed contributes an empty collection instead of
		/// raising an <see cref="UnauthorizedAccessException"/>.
		/// </remarks>
		public static IEnumerable<string> SafeEnumerateDirectories(string path, string searchPattern, SearchOption searchOption)
		{
			// The try only covers the building of the query. Because SelectMany and Concat are
			// lazy, an UnauthorizedAccessException raised while the caller enumerates is not
			// caught here.
			try
			{
				// When the search covers only the top directory, this stays empty and only the
				// pattern match for path is returned.
				IEnumerable<string> dirs = Enumerable.Empty<string>();
				if (searchOption == SearchOption.AllDirectories)
				{
					// Each subdirectory is listed with no pattern so the walk reaches all of them,
					// and the pattern is applied one level at a time through the recursive call.
					// The path of each subdirectory is already trimmed, so recursion takes
					// normal-form paths.
					dirs = EnumerateDirectories(path).SelectMany(subDirectoryPath => SafeEnumerateDirectories(subDirectoryPath, searchPattern, searchOption));
				}
				// Matches from deeper levels come first, followed by the direct matches in path.
				return dirs.Concat(EnumerateDirectories(path, searchPattern));
			}
			catch (UnauthorizedAccessException)
			{
				// A denied directory adds an empty result, so the rest of the walk goes on.
				return Enumerable.Empty<string>();
			}
		}
		#endregion

		#region Miscellanious Helper Functions
		/// <summary>
		/// This function is used by Delete when recursive = true. In the case that a delete
		/// operation does not immediately succeed, this function falls back to a lower
		/// level, granular approach for problematic files and directories.
		/// </summary>
		/// <param name="path">The directory to remove.</param>
		private static void HardDelete(string path)
		{
			// remove subdirectories
			try
			{
				// The subdirectories are handled first so that this directory is as empty as
				// possible before it is deleted.
				foreach (string subDir in GetDirectories(path))
				{
					// Each nested call deletes its own subdirectory, so this recursion goes as
					// deep as the tree.
					HardDelete(subDir);
				}
			}
			catch (IOException)
			{
				// empty subdirectories may be deleted by their created instances of this function
			}

			// remove files
			try
			{
				// Files are deleted one by one before the directory delete is retried; an
				// IOException from one file stops the rest of the loop and goes to the catch
				// below.
				foreach (string fileName in GetFiles(path))
				{
					LongPathFile.Delete(fileName);
				}
				// The recursive delete clears anything the steps above left behind.
				Directory.Delete(LongPath.EnsureLongPathCompatible(path), true);
			}
			catch (IOException)
			{
				// directory may not be recursively deletable (i.e. a .lock or similar file) but may be empty
				Directory.Delete(LongPath.EnsureLongPathCompatible(path), false);
			}
		}
		#endregion
	}
}
