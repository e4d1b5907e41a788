/*
 * Declares P/Invoke bindings into the native libarchive library (archive.dll) for writing
 * archives, reading them, and extracting entries to disk through a disk-writer handle. A write
 * goes in libarchive's usual order: create a handle, add a filter and set a format, open the
 * output file, then for each entry create it, set its fields, write its header and data, and free
 * it, before closing and freeing the handle. A read creates a handle, enables filters and formats,
 * opens a file, then calls ArchiveReadNextHeader for each entry, reading or skipping that entry's
 * data. Handles and entries are raw IntPtr values whose lifetime the caller manages through the
 * matching free calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    internal static class NativeMethods
    {
        #region Write Methods

        /// <summary>
        /// The returned handle belongs to the caller and is released with ArchiveWriteFree.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_new", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ArchiveWriteNew();

        /// <summary>
        /// The int results of these configuration calls are libarchive status codes: 0 means
        /// success and negative values mean a warning or an error.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_add_filter_gzip", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteAddFilterGZip(IntPtr archive);

        /// <summary>
        /// Restricted pax writes ustar-compatible tar headers and adds pax extended headers only
        /// when a field does not fit.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_set_format_pax_restricted", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteSetFormatPaxRestricted(IntPtr archive);

        [DllImport("archive.dll", EntryPoint = "archive_write_set_format_ar_bsd", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteSetFormatArBsd(IntPtr archive);

        /// <summary>
        /// The _w entry point takes a UTF-16 path, so the LPWStr marshaling passes Unicode file
        /// names unchanged; the filter and format must be set before this call.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_open_filename_w", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        internal static extern int ArchiveWriteOpenFileName(
            IntPtr archive, [In][MarshalAs(UnmanagedType.LPWStr)] string destFileName);

        [DllImport("archive.dll", EntryPoint = "archive_entry_new", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ArchiveEntryNew();

        /// <summary>
        /// LPStr converts the path to the system ANSI code page, and with BestFitMapping off,
        /// characters the code page cannot hold are not swapped for look-alikes.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_entry_set_pathname", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        internal static extern void ArchiveEntrySetPathName(
            IntPtr archiveEntry, [In][MarshalAs(UnmanagedType.LPStr)] string pathName);

        /// <summary>
        /// The size goes into the header before any data is written, so it has to equal the number
        /// of bytes later passed to ArchiveWriteData for this entry.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_entry_set_size", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ArchiveEntrySetSize(IntPtr archiveEntry, long statSize);

        /// <summary>
        /// The value is the file-type mode bits, for example octal 0100000 for a regular file or
        /// 0040000 for a directory.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_entry_set_filetype", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ArchiveEntrySetFileType(IntPtr archiveEntry, uint fileType);

        /// <summary>
        /// These are the permission bits only; octal 0775 is 7*64 + 7*8 + 5 = 509.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_entry_set_perm", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ArchiveEntrySetPerm(IntPtr archiveEntry, ushort filePermissions);

        [DllImport("archive.dll", EntryPoint = "archive_entry_set_uname", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        internal static extern void ArchiveEntrySetUName(
            IntPtr archiveEntry, [In][MarshalAs(UnmanagedType.LPStr)] string fileOwner);

        [DllImport("archive.dll", EntryPoint = "archive_entry_set_gname", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        internal static extern void ArchiveEntrySetGName(
            IntPtr archiveEntry, [In][MarshalAs(UnmanagedType.LPStr)] string fileGroup);

        /// <summary>
        /// Each time is seconds since the Unix epoch plus a nanosecond part.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_entry_set_mtime", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ArchiveEntrySetMTime(IntPtr archiveEntry, long seconds, int nanoseconds);

        [DllImport("archive.dll", EntryPoint = "archive_entry_set_atime", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ArchiveEntrySetATime(IntPtr archiveEntry, long seconds, int nanoseconds);

        [DllImport("archive.dll", EntryPoint = "archive_entry_set_ctime", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ArchiveEntrySetCTime(IntPtr archiveEntry, long seconds, int nanoseconds);

        /// <summary>
        /// Writes the header from the entry's current fields, so every setter must run before it;
        /// the entry can be freed once its data has been written.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_header", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteHeader(IntPtr archive, IntPtr archiveEntry);

        /// <summary>
        /// The buffer must stay valid and unmoved during the call; the result is the count of bytes
        /// accepted or a negative status.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_data", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteData(IntPtr archive, IntPtr buffer, uint length);

        [DllImport("archive.dll", EntryPoint = "archive_entry_free", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ArchiveEntryFree(IntPtr archiveEntry);

        /// <summary>
        /// Close flushes and finishes the archive, so it runs before ArchiveWriteFree, while errors
        /// can still be read from the handle.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_close", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteClose(IntPtr archive);

        [DllImport("archive.dll", EntryPoint = "archive_write_free", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteFree(IntPtr archive);

        #endregion

        #region Read Methods

        [DllImport("archive.dll", EntryPoint = "archive_read_new", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ArchiveReadNew();

        /// <summary>
        /// Filter and format support must be enabled before the open call so the input's
        /// compression and format can be detected.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_read_support_filter_all", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveReadSupportFilterAll(IntPtr archive);

        [DllImport("archive.dll", EntryPoint = "archive_read_support_format_all", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveReadSupportFormatAll(IntPtr archive);

        /// <summary>
        /// The block size sets how many bytes libarchive reads from the file at a time, for example
        /// 10240.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_read_open_filename_w", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        internal static extern int ArchiveReadOpenFileName(
            IntPtr archive, [In][MarshalAs(UnmanagedType.LPWStr)] string fileName, uint blockSize);

        /// <summary>
        /// Returns 0 and sets archiveEntry for each entry, and 1 (end of archive) once no entries
        /// remain; the entry belongs to the archive and stays valid only until the next call.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_read_next_header", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveReadNextHeader(IntPtr archive, ref IntPtr archiveEntry);

        /// <summary>
        /// The returned pointer is a native string owned by the entry and is not freed by the
        /// caller.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_entry_pathname", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ArchiveEntryPathName(IntPtr archiveEntry);

        [DllImport("archive.dll", EntryPoint = "archive_read_data_skip", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveReadDataSkip(IntPtr archive);

        [DllImport("archive.dll", EntryPoint = "archive_read_free", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveReadFree(IntPtr archive);

        [DllImport("archive.dll", EntryPoint = "archive_errno", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveErrno(IntPtr archive);

        /// <summary>
        /// The message pointer belongs to the archive handle and is valid only while that handle is
        /// alive.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_error_string", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ArchiveErrorString(IntPtr archive);

        [DllImport("archive.dll", EntryPoint = "archive_read_support_compression_all", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveReadSupportCompressionAll(IntPtr archive);

        [DllImport("archive.dll", EntryPoint = "archive_write_disk_new", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ArchiveWriteDiskNew();

        /// <summary>
        /// The flags are a bit mask of libarchive's extract options and apply to entries written
        /// afterwards.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_disk_set_options", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteDiskSetOptions(IntPtr archive, int flags);

        /// <summary>
        /// Enables lookups that map user and group names to numeric ids when entries are written to
        /// disk.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_disk_set_standard_lookup", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteDiskSetStandardLookup(IntPtr archive);

        [DllImport("archive.dll", EntryPoint = "archive_entry_size", CallingConvention = CallingConvention.Cdecl)]
        internal static extern long ArchiveEntrySize(IntPtr archiveEntry);

        [DllImport("archive.dll", EntryPoint = "archive_write_finish_entry", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteFinishEntry(IntPtr archive);

        [DllImport("archive.dll", EntryPoint = "archive_read_close", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveReadClose(IntPtr archive);

        /// <summary>
        /// The native size parameter is size_t, so it is marshaled as UIntPtr, which matches the
        /// pointer width on 32-bit and 64-bit processes, and then narrowed back to the caller's
        /// uint.
        /// </summary>
        internal static int ArchiveReadDataBlock(
            IntPtr archive, ref IntPtr buffer, ref uint size, ref long offset)
        {
            UIntPtr nativeSize = new UIntPtr(size);
            int result = ArchiveReadDataBlockNative(archive, ref buffer, ref nativeSize, ref offset);
            // The unchecked cast keeps only the low 32 bits, so a native value of 0x1_0000_0010
            // becomes 0x10.
            size = unchecked((uint)nativeSize.ToUInt64());
            return result;
        }

        /// <summary>
        /// Private so callers go through the uint wrapper above.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_read_data_block", CallingConvention = CallingConvention.Cdecl)]
        private static extern int ArchiveReadDataBlockNative(
            IntPtr archive, ref IntPtr buffer, ref UIntPtr size, ref long offset);

        /// <summary>
        /// The offset places the block at a given position in the entry being written, as used by a
        /// disk writer.
        /// </summary>
        [DllImport("archive.dll", EntryPoint = "archive_write_data_block", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ArchiveWriteDataBlock(
            IntPtr archive, IntPtr buffer, uint size, long offset);

        [DllImport("archive.dll", EntryPoint = "archive_entry_uname", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ArchiveEntryUName(IntPtr archiveEntry);

        [DllImport("archive.dll", EntryPoint = "archive_entry_gname", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ArchiveEntryGName(IntPtr archiveEntry);

        [DllImport("archive.dll", EntryPoint = "archive_entry_perm", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ushort ArchiveEntryPerm(IntPtr archiveEntry);

        #endregion
    }
}
