using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection
{
    /// <summary>
    /// Structure to hold data in the Treeview
    /// </summary>
    public class FileSelectionTreeItem : ViewModelBase
    {
        private bool _hasError;

        /// <summary>
        /// Gets the full path 
        /// </summary>
        public string FullPath { get; private set; }

        /// <summary>
        /// Gets the file name 
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Gets the child items
        /// </summary>
        public IList<FileSelectionTreeItem> ItemChildren { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether has error
        /// </summary>
        public bool HasError
        {
            get
            {
                return _hasError;
            }

            set
            {
                if (_hasError != value)
                {
                    _hasError = value;
                    NotifyPropertyChanged("HasError");
                }
            }
        }

        /// <summary>
        /// The icon displayed next to the name of the file.
        /// </summary>
        public PlatformImage Icon { get; }

        /// <summary>
        /// Returns whether a file type is supported by the FileSelectionTreeItem.
        /// </summary>
        public bool IsSupportedType { get; }

        /// <summary>
        /// if the object is a folder
        /// </summary>
        public bool IsFolder { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSelectionTreeItem"/> class.
        /// </summary>
        /// <param name="fullPath">Unique identifier of the tree node</param>
        public FileSelectionTreeItem(string fullPath)
            : this(fullPath, true, null, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSelectionTreeItem"/> class.
        /// </summary>
        /// <param name="fullPath">Unique identifier of the tree node</param>
        /// <param name="isSupported">whether the item is supported in CD</param>
        /// <param name="icon">The icon for the tree node</param>
        /// <param name="isLinks">If it is root links folder</param>
        /// <param name="isFolder">if the object is a folder</param>
        public FileSelectionTreeItem(string fullPath, bool isSupported, PlatformImage icon, bool isLinks, bool isFolder)
        {
            // fullPath must not be null.
            Verifier.VerifyArgumentIsNotNull(fullPath, nameof(fullPath));

            FullPath = fullPath;
            FileName = LongPath.GetFileName(fullPath);
            IsFolder = isFolder;
            // A path with no file name part, such as one ending in a separator, shows the full
            // path instead.
            if (FileName.IsEmpty())
            {
                FileName = FullPath;
            }

            // The item starts in error, and the error is cleared when the path exists as a file or
            // directory. Links roots and folders never show an error, even when missing.
            _hasError = true;
            if (LongPathFile.Exists(FullPath) || LongPathDirectory.Exists(FullPath))
            {
                _hasError = false;
            }
            else if (isLinks || isFolder)
            {
                _hasError = false;
            }

            IsSupportedType = isSupported;
            Icon = icon;
            // Children always start as an empty list and are never null.
            ItemChildren = new List<FileSelectionTreeItem>();
        }
    }
}
