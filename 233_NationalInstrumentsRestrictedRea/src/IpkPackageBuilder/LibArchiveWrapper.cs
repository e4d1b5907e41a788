/*
 * Builds tar.gz or BSD ar archives from files on disk, extracts archives to disk and lists each
 * entry's owner, group and permissions, all through libarchive native calls. Every native return
 * code passes through NativeMethodWrapper, which maps it to an ArchiveResult, reports warnings and
 * throws on failure, so callers only see Ok, Retry or EndOfFile. Native handles and buffers live
 * in IntPtrHolder instances inside using blocks, and each holder runs its paired release function
 * on dispose. When writing, the archive is given its filter and format, opened, and then each
 * member adds any new parent directory entries, its header and its data in 8 KiB chunks.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Wrapper class for unmanaged calls into libarchive functions.
    /// </summary>
    public static class LibArchiveWrapper
    {
        /// <summary>
        /// Represents a libarchive opcode returning indicating end of file.
        /// </summary>
        private const int ArchiveEof = 1;

        /// <summary>
        /// Represents a successful libarchive opcode.
        /// </summary>
        private const int ArchiveOk = 0;

        /// <summary>
        /// Represents a libarchive opcode meaning the operation should be retried.
        /// </summary>
        private const int ArchiveRetry = -10;

        /// <summary>
        /// Represents a libarchive opcode for a warning.
        /// </summary>
        private const int ArchiveWarn = -20;

        /// <summary>
        /// Represents a libarchive opcode for Failed.
        /// </summary>
        private const int ArchiveFailed = -25;

        /// <summary>
        /// Represents a libarchive opcode for Fatal.
        /// </summary>
        private const int ArchiveFatal = -30;
        /// <summary>
        /// Extraction option bits that ExtractArchive ORs together to control what libarchive
        /// restores to disk and which entry paths it refuses.
        /// </summary>
        private const int ArchiveExtractPerm = 0x0002;
        private const int ArchiveExtractTime = 0x0004;
        private const int ArchiveExtractAcl = 0x0020;
        private const int ArchiveExtractFileFlags = 0x0040;
        private const int ArchiveExtractSecureSymlinks = 0x0100;
        private const int ArchiveExtractSecureNoDotDot = 0x0200;
        private const int ArchiveExtractSecureNoAbsolutePaths = 0x10000;

        /// <summary>
        /// This constant/method indicates that the file is a directory entry. This is an octal value of the file type field. The corresponding decimal value is 16384.
        /// </summary>
        public const string LibArchiveDirectoryFileTypeConstant = "0040000";

        /// <summary>
        /// This method and constant indicate that the file is a regular file. This is an octal value of the file type field. The corresponding decimal value is 32768.
        /// </summary>
        public const string LibArchiveRegularFileTypeConstant = "0100000";

        #region Archive Writing Functions

        /// <summary>
        /// Adds gzip compression on top of the archive format. CreateArchive pairs it with the pax
        /// restricted format to produce tar.gz output.
        /// </summary>
        private static void ArchiveWriteAddFilterGZip(IntPtr archive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveWriteAddFilterGZip, archive);
        }

        private static void ArchiveWriteSetFormatPaxRestricted(IntPtr archive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveWriteSetFormatPaxRestricted, archive);
        }

        /// <summary>
        /// Selects the BSD ar format, used alone with no compression filter.
        /// </summary>
        private static void ArchiveWriteSetFormatArBsd(IntPtr archive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveWriteSetFormatArBsd, archive);
        }

        /// <summary>
        /// The native call takes a path argument, so its code is obtained first and passed to the
        /// code-based NativeMethodWrapper overload.
        /// </summary>
        private static void ArchiveWriteOpenFileName(IntPtr archive, string destinationPath)
        {
            NativeMethodWrapper(archive, NativeMethods.ArchiveWriteOpenFileName(archive, destinationPath));
        }

        /// <summary>
        /// Returns the mapped result so callers could act on Retry, though Warn has already been
        /// reported and turned into Ok by this point.
        /// </summary>
        private static ArchiveResult ArchiveWriteHeader(IntPtr archive, IntPtr archiveEntry)
        {
            return NativeMethodWrapper(archive, NativeMethods.ArchiveWriteHeader(archive, archiveEntry));
        }

        /// <summary>
        /// Writes readBytes bytes from the native buffer into the current entry's data. A positive
        /// byte count from the native call maps to Ok.
        /// </summary>
        private static void ArchiveWriteData(IntPtr archive, IntPtr bufferPtr, uint readBytes)
        {
            NativeMethodWrapper(archive, NativeMethods.ArchiveWriteData(archive, bufferPtr, readBytes));
        }

        private static void ArchiveWriteClose(IntPtr archive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveWriteClose, archive);
        }

        private static void ArchiveWriteFree(IntPtr archive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveWriteFree, archive);
        }

        #endregion

        #region Archive Reading Functions

        /// <summary>
        /// Lets the reader accept any compression filter libarchive knows, which
        /// ListArchiveContentsAndProperties needs before opening a file.
        /// </summary>
        private static void ArchiveReadSupportFilterAll(IntPtr archive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveReadSupportFilterAll, archive);
        }

        private static void ArchiveReadSupportFormatAll(IntPtr archive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveReadSupportFormatAll, archive);
        }

        private static void ArchiveReadOpenFileName(IntPtr archive, string fileName, uint blockSize)
        {
            NativeMethodWrapper(archive, NativeMethods.ArchiveReadOpenFileName(archive, fileName, blockSize));
        }

        /// <summary>
        /// Moves the reader past the current entry's data so the next header read starts at the
        /// following entry.
        /// </summary>
        private static ArchiveResult ArchiveReadDataSkip(IntPtr archive)
        {
            return NativeMethodWrapper(NativeMethods.ArchiveReadDataSkip, archive);
        }

        private static void ArchiveReadFree(IntPtr archive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveReadFree, archive);
        }

        #endregion

        #region Archive Extraction Functions

        private static void ArchiveReadSupportCompressionAll(IntPtr inArchive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveReadSupportCompressionAll, inArchive);
        }

        /// <summary>
        /// Applies the extraction flag bits to the disk writer. Like the other setup calls, it must
        /// run before any header is written.
        /// </summary>
        private static ArchiveResult ArchiveWriteDiskSetOptions(IntPtr outArchive, int flags)
        {
            return NativeMethodWrapper(outArchive, NativeMethods.ArchiveWriteDiskSetOptions(outArchive, flags));
        }

        /// <summary>
        /// Enables user and group name lookup on the disk writer so the owner names stored in
        /// entries can be applied.
        /// </summary>
        private static ArchiveResult ArchiveWriteDiskSetStandardLookup(IntPtr outArchive)
        {
            return NativeMethodWrapper(NativeMethods.ArchiveWriteDiskSetStandardLookup, outArchive);
        }

        /// <summary>
        /// Completes the current entry on disk. ExtractArchive calls it after every header, whether
        /// or not data was copied.
        /// </summary>
        private static void ArchiveWriteFinishEntry(IntPtr outArchive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveWriteFinishEntry, outArchive);
        }

        private static void ArchiveReadClose(IntPtr archive)
        {
            NativeMethodWrapper(NativeMethods.ArchiveReadClose, archive);
        }

        /// <summary>
        /// The offset is passed through so each block lands at the position the reader reported for
        /// it within the entry.
        /// </summary>
        private static ArchiveResult ArchiveWriteDataBlock(IntPtr outArchive, IntPtr buffer, uint size, long offset)
        {
            return NativeMethodWrapper(outArchive, NativeMethods.ArchiveWriteDataBlock(outArchive, buffer, size, offset));
        }

        #endregion

        /// <summary>
        /// Finds a non-public static member of NativeMethods by name through reflection.
        /// Reflection's GetMethod returns null when no such method exists.
        /// </summary>
        private static MethodInfo GetNativeMethodInfo(string methodName)
        {
            return typeof(NativeMethods).GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Static);
        }

        /// <summary>
        /// Shape of the natives that take only the archive handle and return an int code, so method
        /// groups such as NativeMethods.ArchiveWriteClose convert to it.
        /// </summary>
        private delegate int NativeMethodDelegate(IntPtr archive);

        /// <summary>
        /// Invokes a single-argument native, then maps and checks its code. Fatal or failed codes
        /// throw here; warnings are reported and returned as Ok.
        /// </summary>
        private static ArchiveResult NativeMethodWrapper(NativeMethodDelegate nativeMethod, IntPtr archive)
        {
            var result = GetArchiveResultFromReturnValue(nativeMethod(archive));
            ThrowExceptionIfArchiveFatal(archive, ref result);
            return result;
        }
        /// <summary>
        /// Overload for natives with extra arguments: the caller makes the call itself and hands
        /// over the raw code, which is then mapped and checked like the other overload.
        /// </summary>
        private static ArchiveResult NativeMethodWrapper(IntPtr archive, int resultNum)
        {
            var result = GetArchiveResultFromReturnValue(resultNum);
            ThrowExceptionIfArchiveFatal(archive, ref result);
            return result;
        }

        /// <summary>
        /// Values above the end-of-file code count as success because some natives return a byte
        /// count, e.g. 8192 bytes written maps to Ok. Any code not listed, such as -1, falls to the
        /// default and maps to Fatal.
        /// </summary>
        private static ArchiveResult GetArchiveResultFromReturnValue(int resultNum)
        {
            if (resultNum > ArchiveEof)
            {
                return ArchiveResult.Ok;
            }

            switch (resultNum)
            {
                case ArchiveWarn:
                    return ArchiveResult.Warn;
                case ArchiveOk:
                    return ArchiveResult.Ok;
                case ArchiveEof:
                    return ArchiveResult.EndOfFile;
                case ArchiveRetry:
                    return ArchiveResult.Retry;
                // Failed is folded into Fatal, so both lead to an exception in
                // ThrowExceptionIfArchiveFatal.
                case ArchiveFailed:
                    return ArchiveResult.Fatal;
                case ArchiveFatal:
                    return ArchiveResult.Fatal;
                default:
                    return ArchiveResult.Fatal;
            }
        }

        /// <summary>
        /// Warn is reported and rewritten to Ok through the ref parameter, so loops that compare
        /// against EndOfFile keep running after a warning. Fatal throws, and Retry and EndOfFile
        /// pass through unchanged.
        /// </summary>
        private static void ThrowExceptionIfArchiveFatal(IntPtr archive, ref ArchiveResult result)
        {
            if (result == ArchiveResult.Warn)
            {
                result = ArchiveResult.Ok;
                LibArchiveErrorException.ReportErrorInternal(archive);
            }
            else if (result == ArchiveResult.Fatal)
            {
                LibArchiveErrorException.CreateAndThrowException(archive);
            }
        }

        /// <summary>
        /// Free sits in a finally block, so the reader handle is released even when close reports a
        /// fatal code and throws.
        /// </summary>
        private static void ArchiveReadCleanup(IntPtr archive)
        {
            try
            {
                ArchiveReadClose(archive);
            }
            finally
            {
                ArchiveReadFree(archive);
            }
        }

        /// <summary>
        /// Closing the writer completes the archive output before the handle is freed. Free runs in
        /// finally, so it still happens if close throws.
        /// </summary>
        private static void ArchiveWriteCleanup(IntPtr archive)
        {
            try
            {
                ArchiveWriteClose(archive);
            }
            finally
            {
                ArchiveWriteFree(archive);
            }
        }

        /// <summary>
        /// Constructs a tar.gz/.ar file given a list of files to be added along with the specified permissions, file owner, group, and archive file.
        /// </summary>
        /// <param name="destinationPath">The absolute path for the resultant archive.</param>
        /// <param name="archiveDataMembers">The Files that are used to fill the archive.</param>
        /// <param name="archiveType">The type of archive to be produced.</param>
        /// <param name="rootPath">Optional. A root path to prefix to the tar path for each file.</param>
        public static void CreateArchive(string destinationPath, IEnumerable<ArchiveDataMember> archiveDataMembers, ArchiveType archiveType, string rootPath)
        {
            // Only the destination path is checked here. The member sequence is used as is.
            Verifier.VerifyArgumentIsNotNullOrEmpty(destinationPath, nameof(destinationPath));

            // Disposing this holder at the end of the block closes and frees the writer, which
            // completes the archive file on disk.
            using (var destination = IntPtrHolder.StartArchiveWrite())
            {
                IntPtr archive = destination.Ptr;
                // Filter and format are set before the file is opened. An archiveType other than
                // TarGz or Ar sets neither one.
                if (archiveType == ArchiveType.TarGz)
                {
                    ArchiveWriteAddFilterGZip(archive);
                    ArchiveWriteSetFormatPaxRestricted(archive);
                }
                else if (archiveType == ArchiveType.Ar)
                {
                    ArchiveWriteSetFormatArBsd(archive);
                }
                ArchiveWriteOpenFileName(archive, destinationPath);
                // Records every directory prefix already written, across all members, so each
                // directory entry appears once. Contains is a linear search, so the cost grows
                // with the number of directories.
                var dirListCreated = new List<string>();

                foreach (ArchiveDataMember archiveDataMember in archiveDataMembers)
                {
                    // The combined path is stored back on the member object, so the prefix shows
                    // up in the caller's data after this call.
                    if (!string.IsNullOrEmpty(rootPath))
                    {
                        archiveDataMember.TargetDestinationDirectory = LongPath.Combine(rootPath, archiveDataMember.TargetDestinationDirectory);
                    }

                    if (!string.IsNullOrEmpty(archiveDataMember.TargetDestinationDirectory))
                    {
                        // Splitting with RemoveEmptyEntries drops empty segments from leading,
                        // trailing or doubled separators. A target "a/b" yields "a" and "b", and
                        // the loop below emits entries for "a" and then "a/b".
                        var dirNames = archiveDataMember.TargetDestinationDirectory.Split(new[] {LongPath.DirectorySeparatorChar}, StringSplitOptions.RemoveEmptyEntries);
                        var currentDirPath = new StringBuilder();

                        foreach (string dirName in dirNames)
                        {
                            currentDirPath.Append(dirName);
                            if (!dirListCreated.Contains(currentDirPath.ToString()))
                            {
                                // Parent directories are emitted before the file entry, with fixed
                                // octal permissions 0775 (509) and the member's owner and group.
                                CreateDirectoryArchiveEntry(archive, currentDirPath.ToString(), "0775", archiveDataMember.FileOwner, archiveDataMember.FileGroup);
                                dirListCreated.Add(currentDirPath.ToString());
                            }
                            // The separator is appended after each segment, so the next prefix
                            // extends this one: "a" becomes "a/" and then "a/b".
                            currentDirPath.Append(LongPath.DirectorySeparatorChar);
                        }
                    }

                    // The entry path is the target directory plus the source file's own name, so
                    // the source's directory structure is not kept.
                    var archiveFilePath = LongPath.Combine(archiveDataMember.TargetDestinationDirectory, LongPath.GetFileName(archiveDataMember.FilePath));
                    CreateRegularFileArchiveEntry(archive, archiveDataMember.FilePath, archiveFilePath, archiveDataMember.FilePermissions,
                        archiveDataMember.FileOwner, archiveDataMember.FileGroup);
                }
            }
        }

        /// <summary>
        /// Used to spoof a system directory.
        /// </summary>
        private static void CreateDirectoryArchiveEntry(IntPtr archive, string relativeArchivePath, string filePermissions, string fileOwner, string fileGroup)
        {
            // A new native entry is made per directory and freed when the block ends. It is a
            // header only, with size 0 and no data written.
            using (var archiveEntry = IntPtrHolder.StartArchiveEntry())
            {
                WriteArchiveHeader(archive, archiveEntry.Ptr, relativeArchivePath, 0, LibArchiveDirectoryFileTypeConstant, filePermissions,
                    fileOwner, fileGroup);
            }
        }

        /// <summary>
        /// Used to create a regular file to be appended to the archive.
        /// </summary>
        private static void CreateRegularFileArchiveEntry(IntPtr archive, string sourceFilePath, string relativeArchivePath, string filePermissions, string fileOwner,
                                                         string fileGroup)
        {
            using (var archiveEntry = IntPtrHolder.StartArchiveEntry())
            {
                // Both checks run before any header is written, so a bad source throws without
                // leaving a half-written entry behind.
                if (!LongPathFile.Exists(sourceFilePath))
                {
                    throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Source file {0} not found."), sourceFilePath));
                }

                if (LongPathDirectory.Exists(sourceFilePath))
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Source file {0} is a directory."), sourceFilePath));
                }

                // The header size comes from the file length on disk, and WriteArchiveData then
                // streams that file's contents as the entry's data.
                WriteArchiveHeader(archive, archiveEntry.Ptr, relativeArchivePath, LongPathFile.GetFileSize(sourceFilePath), LibArchiveRegularFileTypeConstant,
                    filePermissions, fileOwner, fileGroup, sourceFilePath);
                WriteArchiveData(archive, sourceFilePath);
            }
        }

        private static void WriteArchiveHeader(IntPtr archive, IntPtr archiveEntry, string relativeArchivePath, long fileSize, string fileType, string filePermissions,
                                              string fileOwner, string fileGroup, string filePath = null)
        {
            // The entry's fields are filled in before ArchiveWriteHeader at the end, which writes
            // them to the archive.
            NativeMethods.ArchiveEntrySetPathName(archiveEntry, relativeArchivePath);
            NativeMethods.ArchiveEntrySetSize(archiveEntry, fileSize);
            // Type and permission strings are parsed as octal, e.g. "0100000" becomes 32768 and
            // "0644" becomes 420. A string with a digit 8 or 9, or a value above 65535, throws
            // from Convert.
            NativeMethods.ArchiveEntrySetFileType(archiveEntry, Convert.ToUInt16(fileType, 8));
            NativeMethods.ArchiveEntrySetPerm(archiveEntry, Convert.ToUInt16(filePermissions, 8));
            NativeMethods.ArchiveEntrySetUName(archiveEntry, fileOwner);
            NativeMethods.ArchiveEntrySetGName(archiveEntry, fileGroup);
            long accessTimeSeconds;
            long modifyTimeSeconds;
            int accessTimeNanoSeconds;
            int modifyTimeNanoSeconds;
            // Entries with no source file, such as directories, get the current UTC time for both
            // access and modify times. File entries take both times from the source file.
            if (string.IsNullOrEmpty(filePath))
            {
                GetUnixTimestamp(DateTime.UtcNow, out accessTimeSeconds, out accessTimeNanoSeconds);
                modifyTimeSeconds = accessTimeSeconds;
                modifyTimeNanoSeconds = accessTimeNanoSeconds;
            }
            else
            {
                GetUnixTimestamp(LongPathFile.GetLastAccessTimeUtc(filePath), out accessTimeSeconds, out accessTimeNanoSeconds);
                GetUnixTimestamp(LongPathFile.GetLastWriteTimeUtc(filePath), out modifyTimeSeconds, out modifyTimeNanoSeconds);
            }
            //Set the time base on the source file or now.
            NativeMethods.ArchiveEntrySetATime(archiveEntry, accessTimeSeconds, accessTimeNanoSeconds);
            NativeMethods.ArchiveEntrySetMTime(archiveEntry, modifyTimeSeconds, modifyTimeNanoSeconds);
            ArchiveWriteHeader(archive, archiveEntry);
        }

        /// <summary>
        /// Writes the file contents into the archive.
        /// </summary>
        private static void WriteArchiveData(IntPtr archive, string sourceFilePath)
        {
            // Data is streamed in 8 KiB chunks, so large files are never held in memory at once.
            const int bufferSize = 8 * 1024;

            using (var sourceFile = LongPathFile.OpenRead(sourceFilePath))
            {
                int readBytes;
                var readBuffer = new byte[bufferSize];
                do
                {
                    // Read returns 0 at end of file. That pass still makes one write call of 0
                    // bytes before the loop condition ends it.
                    readBytes = sourceFile.Read(readBuffer, 0, readBuffer.Length);
                    // A fresh native buffer is allocated and freed for each chunk. The whole
                    // managed buffer is copied into it, but only readBytes is passed as the data
                    // length.
                    using (var scopedNativeBufferPtr = IntPtrHolder.AllocateScopedNativeBuffer(readBuffer.Length))
                    {
                        IntPtr bufferPtr = scopedNativeBufferPtr.Ptr;
                        Marshal.Copy(readBuffer, 0, bufferPtr, readBuffer.Length);
                        ArchiveWriteData(archive, bufferPtr, (uint)readBytes);
                    }
                } while (readBytes > 0);
            }
        }

        /// <summary>
        /// Gets the Unix timestamp for a <see cref="DateTime"/> object.
        /// </summary>
        /// <param name="dateTime">The <see cref="DateTime"/> object.</param>
        /// <param name="totalSeconds">Total seconds since Unix epoch.</param>
        /// <param name="totalNanoSeconds">Total nano seconds since the resultant total seconds.</param>
        private static void GetUnixTimestamp(DateTime dateTime, out long totalSeconds, out int totalNanoSeconds)
        {
            // The seconds since the epoch are split into whole seconds and a nanosecond remainder.
            // For example, 1.25 seconds yields 1 and 250000000.
            double decimalSeconds = dateTime.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
            double decimalNanoSeconds = (decimalSeconds - Math.Floor(decimalSeconds))*1000000000;
            // The cast to long drops the fractional part. The remainder was already taken above
            // from the floor of the same value.
            totalSeconds = (long)decimalSeconds;
            totalNanoSeconds = (int)decimalNanoSeconds;
        }

        /// <summary>
        /// Will extract a compressed tar.gz file.
        /// </summary>
        /// <param name="filePath">The absolute path of the archive to extract to the current directory.</param>
        internal static void ExtractArchive(string filePath)
        {
            // The combined flags come to 0x10366. They restore times, permissions, ACLs and file
            // flags, and ask libarchive to refuse symlink traversal, ".." components and absolute
            // paths.
            int flags = ArchiveExtractTime;
            flags |= ArchiveExtractPerm;
            flags |= ArchiveExtractAcl;
            flags |= ArchiveExtractFileFlags;
            flags |= ArchiveExtractSecureSymlinks;
            flags |= ArchiveExtractSecureNoDotDot;
            flags |= ArchiveExtractSecureNoAbsolutePaths;
            // The two using declarations dispose in reverse order, so the disk writer is closed
            // and freed before the reader.
            using (var sourceArchive = IntPtrHolder.StartArchiveRead())
            using (var destinationArchive = IntPtrHolder.StartWriteToDisk())
            {
                IntPtr archiveInput = sourceArchive.Ptr;
                IntPtr archiveOutput = destinationArchive.Ptr;

                ArchiveReadSupportFormatAll(archiveInput);
                ArchiveReadSupportCompressionAll(archiveInput);
                ArchiveWriteDiskSetOptions(archiveOutput, flags);
                ArchiveWriteDiskSetStandardLookup(archiveOutput);

                // Sources are configured first, then the file is opened with a 10240-byte read
                // block size.
                ArchiveReadOpenFileName(archiveInput, filePath, 10240);
                IntPtr entry = IntPtr.Zero;
                // Each call fills entry with the next header. A warning becomes Ok and continues
                // the loop, and a fatal code throws out of the method.
                while (ArchiveResult.EndOfFile != NativeMethodWrapper(archiveInput, NativeMethods.ArchiveReadNextHeader(archiveInput, ref entry)))
                {
                    ArchiveWriteHeader(archiveOutput, entry);
                    // Entries of size zero, such as directories or empty files, skip the data copy
                    // but still get a header and a finish call.
                    if (NativeMethods.ArchiveEntrySize(entry) > 0)
                    {
                        CopyData(archiveInput, archiveOutput);
                    }
                    ArchiveWriteFinishEntry(archiveOutput);
                }
            }
        }

        private static void CopyData(IntPtr inArchive, IntPtr outArchive)
        {
            IntPtr buffer = IntPtr.Zero;
            uint size = 0;
            long offset = 0;

            // Blocks are copied until the reader reports end of data for the current entry. The
            // buffer, size and offset are filled by the native call on each pass.
            while (ArchiveResult.EndOfFile != NativeMethodWrapper(inArchive, NativeMethods.ArchiveReadDataBlock(inArchive, ref buffer, ref size, ref offset)))
            {
                ArchiveWriteDataBlock(outArchive, buffer, size, offset);
            }
        }

        /// <summary>
        /// Lists the archive contents. Returns File Path, UName, GName, and Permissions as a string.
        /// </summary>
        /// <param name="filePath">The file path to extract archive data from.</param>
        /// <returns>A dictionary of string representations of each file path with the value the archive UName-GName-Permission value.</returns>
        internal static Dictionary<string, string> ListArchiveContentsAndProperties(string filePath)
        {
            // Keyed by entry path, so a path that appears twice keeps the values of its later
            // entry.
            var archiveContents = new Dictionary<string, string>();
            using (var sourceArchive = IntPtrHolder.StartArchiveRead())
            {
                IntPtr archiveInput = sourceArchive.Ptr;

                // Filters and formats are enabled before opening the file, so any compression and
                // format libarchive supports can be read.
                ArchiveReadSupportFilterAll(archiveInput);
                ArchiveReadSupportFormatAll(archiveInput);
                ArchiveReadOpenFileName(archiveInput, filePath, 10240);
                IntPtr entry = IntPtr.Zero;
                while (ArchiveResult.EndOfFile != NativeMethodWrapper(archiveInput, NativeMethods.ArchiveReadNextHeader(archiveInput, ref entry)))
                {
                    // The native strings are read as ANSI text.
                    string entryPath = Marshal.PtrToStringAnsi(NativeMethods.ArchiveEntryPathName(entry));
                    string uname = Marshal.PtrToStringAnsi(NativeMethods.ArchiveEntryUName(entry));
                    string gName = Marshal.PtrToStringAnsi(NativeMethods.ArchiveEntryGName(entry));
                    ushort perm = NativeMethods.ArchiveEntryPerm(entry);
                    // The value has the form "owner - group - perm", with perm printed in octal,
                    // e.g. 420 becomes "644".
                    archiveContents[entryPath] = uname + " - " + gName + " - " + Convert.ToString(perm, 8);
                    // The data is skipped because only header fields are needed, and this
                    // positions the reader for the next header.
                    ArchiveReadDataSkip(archiveInput);
                }
            }
            return archiveContents;
        }

        /// <summary>
        /// Holds a native pointer and releases it with the given cleanup function when disposed.
        /// </summary>
        private sealed class IntPtrHolder : Disposable
        {
            private IntPtr _ptr;
            /// <summary>
            /// The release function paired with the handle at creation, run once from
            /// DisposeManagedResources.
            /// </summary>
            private readonly Action<IntPtr> _cleanupFunc;

            private IntPtrHolder(IntPtr ptr, Action<IntPtr> cleanupFunc)
            {
                _ptr = ptr;
                _cleanupFunc = cleanupFunc;
            }

            /// <summary>
            /// Each factory pairs a newly created native handle with its matching release function.
            /// </summary>
            public static IntPtrHolder StartArchiveWrite()
            {
                return new IntPtrHolder(NativeMethods.ArchiveWriteNew(), ArchiveWriteCleanup);
            }

            /// <summary>
            /// The disk writer uses the same close-then-free cleanup as an archive writer.
            /// </summary>
            public static IntPtrHolder StartWriteToDisk()
            {
                return new IntPtrHolder(NativeMethods.ArchiveWriteDiskNew(), ArchiveWriteCleanup);
            }

            public static IntPtrHolder StartArchiveEntry()
            {
                return new IntPtrHolder(NativeMethods.ArchiveEntryNew(), NativeMethods.ArchiveEntryFree);
            }

            public static IntPtrHolder StartArchiveRead()
            {
                return new IntPtrHolder(NativeMethods.ArchiveReadNew(), ArchiveReadCleanup);
            }

            /// <summary>
            /// An unmanaged buffer of size bytes, released with FreeHGlobal on dispose.
            /// </summary>
            public static IntPtrHolder AllocateScopedNativeBuffer(int size)
            {
                return new IntPtrHolder(Marshal.AllocHGlobal(size), Marshal.FreeHGlobal);
            }

            public IntPtr Ptr
            {
                get { return _ptr; }
            }

            /// <summary>
            /// Cleanup runs first, then the pointer is cleared so Ptr no longer returns the
            /// released handle.
            /// </summary>
            protected override void DisposeManagedResources()
            {
                _cleanupFunc(_ptr);
                _ptr = IntPtr.Zero;
                base.DisposeManagedResources();
            }
        }
    }
}
