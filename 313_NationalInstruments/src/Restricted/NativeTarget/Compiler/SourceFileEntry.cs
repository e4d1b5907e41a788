using NationalInstruments.Core.IO;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    /// <summary>
    /// The entry for a debug source file in the debug file stored in a zip archive.
    /// </summary>
    /// <remarks>
    /// Source file entries in a <see cref="ComponentDebugFile"/> are stored as
    /// if there is a top level folder, and all source is under that folder.
    /// For example, the file name "Compare.c" for VI "Compare.x" is stored as:
    /// "source/Compare.x/Compare.c".
    /// 
    /// The full name of a source file entry excludes the top level folder
    /// and the containing zip file.
    /// </remarks>
    public class SourceFileEntry
    {
        private readonly ZipArchiveEntry _entry;
        
        internal SourceFileEntry(ZipArchiveEntry entry)
        {
            _entry = entry;
        }

        /// <summary>
        /// Gets the source file name of the entry with the full path stripped.
        /// </summary>
        public string Name => _entry.Name;

        /// <summary>
        /// Gets the full path to the file stored in the zip archive,
        /// excluding the top level folder.
        /// </summary>
        public string FullName => StripFirstDirectory(_entry.FullName);

        /// <summary>
        /// Open the source text content in the entry for reading.
        /// </summary>
        /// <returns>The stream for the source text content.</returns>
        public Stream OpenStream() => _entry.Open();

        private string StripFirstDirectory(string fullPath)
            => LongPath.Combine(fullPath.Split(LongPath.DirectorySeparatorChar).Skip(1).ToArray());
    }
}
