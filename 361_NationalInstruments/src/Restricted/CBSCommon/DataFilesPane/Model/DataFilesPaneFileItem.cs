using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using NationalInstruments.CBSCommon.DataFilesPane.Model;
using NationalInstruments.CBSCommon.DataFilesPane.Model.Internal;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.CBSCommon.DataFilesPane.Model
{
    /// <summary>
    /// A data file listed in the data files pane: its path, creation time and state (written new: the tree holds the
    /// interface and the TDMS, CSV and PNG items that derive from this class, but not the class).
    /// </summary>
    public abstract class DataFilesPaneFileItem : IDataFilesPaneFileItem
    {
        private string _fullFileName;
        private DateTime _fileCreationTime;
        private DataFilesPaneFileItemStatus _status;
        private bool _isValid = true;
        private bool _isBeingDeleted;

        protected DataFilesPaneFileItem(string fullFileName, DateTime fileCreationTime)
        {
            _fullFileName = fullFileName;
            _fileCreationTime = fileCreationTime;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract string ExtensionName { get; }

        public abstract string FileIcon { get; }

        public string FullFileName
        {
            get { return _fullFileName; }
            set { Set(ref _fullFileName, value); }
        }

        public string FileName => LongPath.GetFileName(FullFileName);

        public string FilePath => LongPath.GetDirectoryName(FullFileName);

        public DateTime FileCreationTime
        {
            get { return _fileCreationTime; }
            set { Set(ref _fileCreationTime, value); }
        }

        /// <summary>Gets whether the file is there to be opened in the program the system associates with it.</summary>
        public virtual bool CanOpen => LongPathFile.Exists(FullFileName);

        /// <summary>Opens the file in the program the system associates with it.</summary>
        public virtual void Open()
        {
            Process.Start(new ProcessStartInfo(FullFileName) { UseShellExecute = true });
        }

        public DataFilesPaneFileItemStatus Status
        {
            get { return _status; }
            set { Set(ref _status, value); }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set { Set(ref _isValid, value); }
        }

        public bool IsBeingDeleted
        {
            get { return _isBeingDeleted; }
            set { Set(ref _isBeingDeleted, value); }
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!Equals(field, value))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
