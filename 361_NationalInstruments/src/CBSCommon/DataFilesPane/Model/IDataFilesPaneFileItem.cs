/*
 * Contract for one file in the data files pane: its name and path parts, creation time, icon, open
 * support, and recording or export state, with change notifications.
 */
using NationalInstruments.CBSCommon.DataFilesPane.Model.Internal;
using System;
using System.ComponentModel;

namespace NationalInstruments.CBSCommon.DataFilesPane.Model
{
    public interface IDataFilesPaneFileItem : INotifyPropertyChanged
    {
        string ExtensionName { get; }
        string FullFileName { get; set; }
        string FileName { get; }
        string FilePath { get; }
        DateTime FileCreationTime { get; set; }
        string FileIcon { get; }
        bool CanOpen { get; }

        void Open();

        DataFilesPaneFileItemStatus Status { get; set; }
        bool IsValid { get; set; }
        bool IsBeingDeleted { get; set; }
    }
}
