using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text.RegularExpressions;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part; 390's distribution dialog asks it which chosen files to leave out): gathers the
    // exported blacklists of files and folders (IFilesAndFoldersBlacklist: 334's index cache, 223's generated node folders).

    /// <summary>Answers whether a file's name or extension is on one of the exported blacklists.</summary>
    [Export(typeof(FileAndFolderBlacklistManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FileAndFolderBlacklistManager
    {
        /// <summary>Gets or sets the exported blacklists.</summary>
        [ImportMany]
        public IEnumerable<IFilesAndFoldersBlacklist> Blacklists { get; set; } = Enumerable.Empty<IFilesAndFoldersBlacklist>();

        /// <summary>Gets whether a file extension (with its dot) is blacklisted: an entry names it, or an entry's wildcard
        /// pattern ('*' for any characters) matches it, case ignored.</summary>
        /// <param name="extension">The extension, such as ".lvindexcache".</param>
        /// <returns>Whether it is blacklisted.</returns>
        public bool IsBlacklistedFileExtension(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }
            return Blacklists.SelectMany(blacklist => blacklist.BlacklistedFilesAndFolders ?? Enumerable.Empty<string>())
                .Where(entry => !string.IsNullOrEmpty(entry))
                .Any(entry => Regex.IsMatch(extension, "^" + Regex.Escape(entry).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant));
        }
    }
}
