using System.IO;
using System.Security;

namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// Specifies options for copying a directory.
    /// </summary>
    public class CopyDirectoryOptions
    {
        /// <summary>
        /// Gets or sets whether to remove read only from read only files copied to the destination directory.
        /// </summary>
        public bool RemoveReadOnly { get; set; } = false;

        /// <summary>
        /// Gets or sets the <see cref="SearchOption"/> to control whether to do a copy on only top directory
        /// or entire tree in entire folder hierarchy.
        /// </summary>
        public SearchOption SearchOption { get; set; } = SearchOption.AllDirectories;

        /// <summary>
        /// Gets or sets whether to delete the entire destination directory before copying
        /// and before throwing exception when the source directory is missing.
        /// </summary>
        public bool OverwriteDirectory { get; set; } = true;

        /// <summary>
        /// Gets or sets whether to overwrite each file in the destination directory if the file name matches the source file.
        /// </summary>
        public bool OverwriteFiles { get; set; } = true;

        /// <summary>
        /// Gets or sets the <see cref="CopyDirectoryErrorPolicy"/> enumeration value to define the error behavior.
        /// </summary>
        public CopyDirectoryErrorPolicy ErrorPolicy { get; set; } = CopyDirectoryErrorPolicy.CleanupOnError;
    }
}
