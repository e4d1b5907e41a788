/*
 * Lists the subfolders and pattern-matched files of one directory as FolderItemInfo entries in an
 * observable collection. Only setting FolderPath rebuilds the list, and the setter reads
 * FilePattern, so FilePattern must be set first; changing it later has no effect until FolderPath
 * is set again. Folder and file icons are loaded into static properties, which are shared by every
 * instance and read by FolderItemInfo.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Media;
using System.Collections.ObjectModel;

namespace NationalInstruments.SourceModel.Storage
{
    public class FolderInfo
    {
        private string _currentFolderPath;

        internal static ImageSource FolderImage { get; set; }

        internal static ImageSource FileImage { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderInfo"/> class.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <param name="filePattern">The file pattern.</param>
        public FolderInfo(string folderPath, string filePattern)
        {
            // The collection must exist before FolderPath is assigned, because the setter clears
            // and fills it.
            MatchingFolderItems = new ObservableCollection<FolderItemInfo>();
            FilePattern = filePattern;
            FolderPath = folderPath;

            // Only the first instance loads the images; later instances reuse the static values.
            if (FolderImage == null)
            {
                FolderImage = ResourceHelpers.LoadBitmapImage(this, "Resources/FolderOpen_16x16.png");
                FileImage = ResourceHelpers.LoadBitmapImage(this, "Resources/Document_16x16.png");
            }
        }

        public string FolderName { get; set; }

        public string FilePattern { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We are suppressing any folder we cannot access for any reason")]
        public string FolderPath
        {
            get
            {
                return _currentFolderPath;
            }
            set
            {
                _currentFolderPath = value;
                // "C:\Docs\A" gives "A"; a path that ends with a separator gives an empty name.
                FolderName = Path.GetFileName(_currentFolderPath);
                MatchingFolderItems.Clear();
                // Enumerating the folder itself is outside any try block, so a missing or
                // unreadable folder throws from this setter; only its children are filtered out.
                foreach (var folder in Directory.EnumerateDirectories(_currentFolderPath))
                {
                    // A subfolder whose probe throws any exception is left out of the list; all
                    // folders are added before any file.
                    try
                    {
                        // Test if folder is available (i.e. we have permission)
                        Directory.EnumerateDirectories(folder);
                        MatchingFolderItems.Add(new FolderItemInfo(Path.GetFileName(folder), false));
                    }
                    catch (Exception) { }
                }

                // With a null or empty pattern, only folders are listed.
                if (!string.IsNullOrEmpty(FilePattern))
                {
                    foreach (var filename in Directory.EnumerateFiles(_currentFolderPath, FilePattern))
                    {
                        try
                        {
                            // Test if file is available (i.e. we have permission)
                            File.GetLastAccessTime(filename);
                            MatchingFolderItems.Add(new FolderItemInfo(Path.GetFileName(filename), true));
                        }
                        catch (Exception) { }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1302:DoNotHardcodeLocaleSpecificStrings", MessageId = "My Documents", Justification = "We are hiding the real path")]
        public string AliasFolderPath
        {
            get
            {
                // Replace the real path with an Alias
                var myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                // Drops as many leading characters as the My Documents path has, without checking
                // the prefix: "C:\Docs\A\B" under "C:\Docs" becomes "My Documents\A\B", and a
                // shorter path makes Substring throw.
                var subPath = this._currentFolderPath.Substring(myDocuments.Length);
                return "My Documents" + subPath;
            }
        }

        public ObservableCollection<FolderItemInfo> MatchingFolderItems { get; private set; }
	}
}
