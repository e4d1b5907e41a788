using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.Security.AccessControl;
using System.Security.Permissions;

namespace NationalInstruments.Core.IO
{
	/// <summary>
	/// Long-path compatible version of <see cref="System.IO.File"/>.
	/// </summary>
	public static class LongPathFile
	{
		/// <summary>
		/// Long-path compatible version of <see cref="File.AppendAllLines(string, IEnumerable{string})"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void AppendAllLines(string path, IEnumerable<string> contents)
		{
			File.AppendAllLines(LongPath.EnsureLongPathCompatible(path), contents);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.AppendAllLines(string, IEnumerable{string}, Encoding)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void AppendAllLines(string path, IEnumerable<string> contents, Encoding encoding)
		{
			File.AppendAllLines(LongPath.EnsureLongPathCompatible(path), contents, encoding);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.AppendAllText(string, string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void AppendAllText(string path, string contents)
		{
			File.AppendAllText(LongPath.EnsureLongPathCompatible(path), contents);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.AppendAllText(string, string, Encoding)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void AppendAllText(string path, string contents, Encoding encoding)
		{
			File.AppendAllText(LongPath.EnsureLongPathCompatible(path), contents, encoding);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.AppendText(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static StreamWriter AppendText(string path)
		{
			return File.AppendText(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Checks if a file exists at a given path. <see langword="true"/> if a file does exist at
		/// the specified path. Returns <see langword="false"/>when the file does not exist, the path is blank,
		/// or there is no read permission on the file.
		/// </summary>
		/// <param name="path">The file to check.</param>
		/// <returns>Whether the file exists.</returns>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static bool CheckFile(string path)
		{
			// This checks through FileInfo.Exists and only checks for a blank path itself, so a
			// directory at the path gives false.
			if (string.IsNullOrWhiteSpace(path))
			{
				return false;
			}
			return (new FileInfo(LongPath.EnsureLongPathCompatible(path))).Exists;
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Copy(string, string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void Copy(string sourceFileName, string destFileName)
		{
			File.Copy(LongPath.EnsureLongPathCompatible(sourceFileName), LongPath.EnsureLongPathCompatible(destFileName));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Copy(string, string, bool)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void Copy(string sourceFileName, string destFileName, bool overwrite)
		{
			File.Copy(LongPath.EnsureLongPathCompatible(sourceFileName), LongPath.EnsureLongPathCompatible(destFileName), overwrite);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Create(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream Create(string path)
		{
			return File.Create(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Create(string, int)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream Create(string path, int bufferSize)
		{
			return File.Create(LongPath.EnsureLongPathCompatible(path), bufferSize);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Create(string, int, FileOptions)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream Create(string path, int bufferSize, FileOptions options)
		{
			return File.Create(LongPath.EnsureLongPathCompatible(path), bufferSize, options);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Create(string, int, FileOptions, FileSecurity)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream Create(string path, int bufferSize, FileOptions options, FileSecurity fileSecurity)
		{
			return File.Create(LongPath.EnsureLongPathCompatible(path), bufferSize, options, fileSecurity);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.CreateText(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static StreamWriter CreateText(string path)
		{
			// This builds the stream directly instead of calling File.CreateText, so the converted
			// path reaches the FileStream. FileMode.Create truncates an existing file. The writer
			// owns the stream, so disposing the writer closes the file.
			return new StreamWriter(new FileStream(LongPath.EnsureLongPathCompatible(path), FileMode.Create));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Decrypt(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void Decrypt(string path)
		{
			File.Decrypt(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Delete(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void Delete(string path)
		{
			File.Delete(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Encrypt(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void Encrypt(string path)
		{
			File.Encrypt(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Exists(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static bool Exists(string path)
		{
			return File.Exists(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.GetAccessControl(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static FileSecurity GetAccessControl(string path)
		{
			return File.GetAccessControl(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.GetAccessControl(string, AccessControlSections)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static FileSecurity GetAccessControl(string path, AccessControlSections includeSections)
		{
			return File.GetAccessControl(LongPath.EnsureLongPathCompatible(path), includeSections);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.GetAttributes(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static FileAttributes GetAttributes(string path)
		{
			return File.GetAttributes(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.GetCreationTime(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static DateTime GetCreationTime(string path)
		{
			return File.GetCreationTime(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.GetCreationTimeUtc(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static DateTime GetCreationTimeUtc(string path)
		{
			return File.GetCreationTimeUtc(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Returns the size of the requested file, in bytes.
		/// </summary>
		/// <param name="path">File to request size from.</param>
		/// <returns>Size of the file, in bytes.</returns>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static long GetFileSize(string path)
		{
			// Length reads the file size when first used, so a missing file throws
			// FileNotFoundException on the next line, not here.
			var fif = new System.IO.FileInfo(LongPath.EnsureLongPathCompatible(path));

			return fif.Length;
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.GetLastAccessTime(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static DateTime GetLastAccessTime(string path)
		{
			return File.GetLastAccessTime(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.GetLastAccessTimeUtc(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static DateTime GetLastAccessTimeUtc(string path)
		{
			return File.GetLastAccessTimeUtc(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.GetLastWriteTime(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static DateTime GetLastWriteTime(string path)
		{
			return File.GetLastWriteTime(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.GetLastWriteTimeUtc(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static DateTime GetLastWriteTimeUtc(string path)
		{
			return File.GetLastWriteTimeUtc(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Checks if the specified path points to a file that has attribute FileAttributes.ReadOnly set.
		/// The method performs the check by calling LongPathFile.GetAttributes( path ), which is a
		/// long-path compatible version of File.GetAttributes.
		/// </summary>
		/// <param name="path">The file to check.</param>
		/// <returns>Whether the file is read-only.</returns>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static bool IsReadOnly(string path)
		{
			// This goes through GetAttributes in this class, so the path is converted there and
			// not again here.
			return ((LongPathFile.GetAttributes(path)
				& FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Move(string, string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.AllAccess)]
		public static void Move(string sourceFileName, string destFileName)
		{
			File.Move(LongPath.EnsureLongPathCompatible(sourceFileName), LongPath.EnsureLongPathCompatible(destFileName));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Open(string, FileMode)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream Open(string path, FileMode mode)
		{
			return File.Open(LongPath.EnsureLongPathCompatible(path), mode);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Open(string, FileMode, FileAccess)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream Open(string path, FileMode mode, FileAccess access)
		{
			return File.Open(LongPath.EnsureLongPathCompatible(path), mode, access);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Open(string, FileMode, FileAccess, FileShare)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream Open(string path, FileMode mode, FileAccess access, FileShare share)
		{
			return File.Open(LongPath.EnsureLongPathCompatible(path), mode, access, share);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="FileStream.FileStream(string, FileMode, FileAccess, FileShare, int, FileOptions)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream Open(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options)
		{
			// This overload exposes the FileStream constructor, which File.Open does not give with
			// a buffer size and options.
			return new FileStream(LongPath.EnsureLongPathCompatible(path), mode, access, share, bufferSize, options);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.OpenRead(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream OpenRead(string path)
		{
			return File.OpenRead(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.OpenText(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static StreamReader OpenText(string path)
		{
			return File.OpenText(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.OpenWrite(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static FileStream OpenWrite(string path)
		{
			return File.OpenWrite(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.ReadAllBytes(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static byte[] ReadAllBytes(string path)
		{
			return File.ReadAllBytes(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.ReadAllLines(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static string[] ReadAllLines(string path)
		{
			return File.ReadAllLines(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.ReadAllLines(string, Encoding)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static string[] ReadAllLines(string path, Encoding encoding)
		{
			return File.ReadAllLines(LongPath.EnsureLongPathCompatible(path), encoding);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.ReadAllText(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static string ReadAllText(string path)
		{
			return File.ReadAllText(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.ReadAllText(string, Encoding)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static string ReadAllText(string path, Encoding encoding)
		{
			return File.ReadAllText(LongPath.EnsureLongPathCompatible(path), encoding);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.ReadLines(string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static IEnumerable<string> ReadLines(string path)
		{
			// The file is only opened when enumeration starts, so errors for a bad path show up at
			// that point.
			return File.ReadLines(LongPath.EnsureLongPathCompatible(path));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.ReadLines(string, Encoding)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static IEnumerable<string> ReadLines(string path, Encoding encoding)
		{
			return File.ReadLines(LongPath.EnsureLongPathCompatible(path), encoding);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Replace(string, string, string)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.Write)]
		public static void Replace(string sourceFileName, string destinationFileName, string destinationBackupFileName)
		{
			// All three paths are converted; the backup name is passed through
			// EnsureLongPathCompatible as well, null included.
			File.Replace(LongPath.EnsureLongPathCompatible(sourceFileName), LongPath.EnsureLongPathCompatible(destinationFileName),
				LongPath.EnsureLongPathCompatible(destinationBackupFileName));
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.Replace(string, string, string, bool)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.Write)]
		public static void Replace(string sourceFileName, string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors)
		{
			File.Replace(LongPath.EnsureLongPathCompatible(sourceFileName), LongPath.EnsureLongPathCompatible(destinationFileName),
				LongPath.EnsureLongPathCompatible(destinationBackupFileName), ignoreMetadataErrors);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.SetAccessControl(string, FileSecurity)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static void SetAccessControl(string path, FileSecurity fileSecurity)
		{
			File.SetAccessControl(LongPath.EnsureLongPathCompatible(path), fileSecurity);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.SetAttributes(string, FileAttributes)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static void SetAttributes(string path, FileAttributes fileAttributes)
		{
			File.SetAttributes(LongPath.EnsureLongPathCompatible(path), fileAttributes);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.SetCreationTime(string, DateTime)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static void SetCreationTime(string path, DateTime creationTime)
		{
			File.SetCreationTime(LongPath.EnsureLongPathCompatible(path), creationTime);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.SetCreationTimeUtc(string, DateTime)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static void SetCreationTimeUtc(string path, DateTime creationTimeUtc)
		{
			File.SetCreationTimeUtc(LongPath.EnsureLongPathCompatible(path), creationTimeUtc);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.SetLastAccessTime(string, DateTime)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static void SetLastAccessTime(string path, DateTime lastAccessTime)
		{
			File.SetLastAccessTime(LongPath.EnsureLongPathCompatible(path), lastAccessTime);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.SetLastAccessTimeUtc(string, DateTime)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static void SetLastAccessTimeUtc(string path, DateTime lastAccessTimeUtc)
		{
			File.SetLastAccessTimeUtc(LongPath.EnsureLongPathCompatible(path), lastAccessTimeUtc);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.SetLastWriteTime(string, DateTime)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static void SetLastWriteTime(string path, DateTime lastWriteTime)
		{
			File.SetLastWriteTime(LongPath.EnsureLongPathCompatible(path), lastWriteTime);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.SetLastWriteTimeUtc(string, DateTime)"/>.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static void SetLastWriteTimeUtc(string path, DateTime lastWriteTimeUtc)
		{
			File.SetLastWriteTimeUtc(LongPath.EnsureLongPathCompatible(path), lastWriteTimeUtc);
		}

		/// <summary>
		/// Sets the readonly property of the specified file, provided the FileIOPermissions are met.
		/// The attributes are read and written through the long-path compatible versions of
		/// File.GetAttributes and File.SetAttributes.
		/// </summary>
		/// <param name="path">The file to change.</param>
		/// <param name="readOnly">Whether the file should be read-only.</param>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.PathDiscovery)]
		public static void SetReadOnly(string path, bool readOnly)
		{
			// The attributes are read once, and all other bits are kept when ReadOnly is added or
			// removed.
			FileAttributes Attributes = LongPathFile.GetAttributes(path);

			// A write is only done when the current state differs, so calling this with the state
			// the file already has does not touch it.
			if (((Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) != readOnly)
			{
				if (readOnly)
				{
					// The path is given in caller form; GetAttributes and SetAttributes do the
					// conversion.
					LongPathFile.SetAttributes(path, Attributes | FileAttributes.ReadOnly);
				}
				else
				{
					LongPathFile.SetAttributes(path, Attributes & ~FileAttributes.ReadOnly);
				}
			}
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.WriteAllBytes(string, byte[])" />.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		public static void WriteAllBytes(string path, byte[] bytes)
		{
			File.WriteAllBytes(LongPath.EnsureLongPathCompatible(path), bytes);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.WriteAllLines(string, IEnumerable{string})" />.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void WriteAllLines(string path, IEnumerable<string> contents)
		{
			File.WriteAllLines(LongPath.EnsureLongPathCompatible(path), contents);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.WriteAllLines(string, IEnumerable{string}, Encoding)" />.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void WriteAllLines(string path, IEnumerable<string> contents, Encoding encoding)
		{
			File.WriteAllLines(LongPath.EnsureLongPathCompatible(path), contents, encoding);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.WriteAllLines(string, string[])" />.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void WriteAllLines(string path, string[] contents)
		{
			File.WriteAllLines(LongPath.EnsureLongPathCompatible(path), contents);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.WriteAllLines(string, string[], Encoding)" />.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void WriteAllLines(string path, string[] contents, Encoding encoding)
		{
			File.WriteAllLines(LongPath.EnsureLongPathCompatible(path), contents, encoding);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.WriteAllText(string, string)" />.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void WriteAllText(string path, string contents)
		{
			File.WriteAllText(LongPath.EnsureLongPathCompatible(path), contents);
		}

		/// <summary>
		/// Long-path compatible version of <see cref="File.WriteAllText(string, string, Encoding)" />.
		/// </summary>
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Read)]
		public static void WriteAllText(string path, string contents, Encoding encoding)
		{
			File.WriteAllText(LongPath.EnsureLongPathCompatible(path), contents, encoding);
		}
	}
}
