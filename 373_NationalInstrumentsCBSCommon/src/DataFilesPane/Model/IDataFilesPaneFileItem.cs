using System;
using System.ComponentModel;
using NationalInstruments.CBSCommon.DataFilesPane.Model.Internal;

namespace NationalInstruments.CBSCommon.DataFilesPane.Model
{
    /// <summary>
    /// Represent a file displayed in the Data Files Pane.
    /// </summary>
    public interface IDataFilesPaneFileItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the file name extension (without the period).
        /// </summary>
        string ExtensionName { get; }

        /// <summary>
        /// Gets or sets the full name of the file.
        /// </summary>
        string FullFileName { get; set; }

        /// <summary>
        /// Gets or sets the file name (without the extension).
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Gets the file path of the item.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets or sets the file creation time.
        /// </summary>
        DateTime FileCreationTime { get; set; }

        /// <summary>
        /// Gets or sets the file icon.
        /// </summary>
        string FileIcon { get; }

        /// <summary>
        /// Gets a value indicating whether the file can be opened.
        /// </summary>
        bool CanOpen { get; }

        /// <summary>
        /// Open the file using the default registered application.
        /// </summary>
        void Open();

        /// <summary>
        /// Gets or sets the status of the file.
        /// </summary>
        DataFilesPaneFileItemStatus Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the data file is valid.
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is to be deleted from the disk.
        /// </summary>
        bool IsBeingDeleted { get; set; }
    }
}
