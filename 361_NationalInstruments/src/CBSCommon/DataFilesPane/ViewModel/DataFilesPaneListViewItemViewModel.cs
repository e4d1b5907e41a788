using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI.DataFilesPane.Resources;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.CBSCommon.RecordedFileManager;
using NationalInstruments.CBSCommon.DataFilesPane.Model;
using NationalInstruments.Restricted.CBSCommon.DataFilesPane.Commands;
using NationalInstruments.Shell;
using NationalInstruments.CBSCommon.DataFilesPane.Model.Internal;

namespace NationalInstruments.CBSCommon.DataFilesPane.ViewModel
{
    /// <summary>
    /// View model for data pane list item.
    /// </summary>
    public class DataFilesPaneListViewItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts hidden, which also marks that no rename is in progress.
        /// </summary>
        private Visibility _renameTextBoxVisible = Visibility.Hidden;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFilesPaneListViewItemViewModel"/> class.
        /// </summary>
        /// <param name="host">Composition host. </param>
        /// <param name="item"> Item to be displayed in data pane list item. </param>
        /// <param name="parentViewModel"><see cref="DataFilesPaneViewModel"/> that instances this VM.</param>
        public DataFilesPaneListViewItemViewModel(ICompositionHost host, IDataFilesPaneFileItem item, DataFilesPaneViewModel parentViewModel)
        {
            Host = host;
            Item = item;
            // Model changes are relayed so the view sees updates made outside this view model.
            Item.PropertyChanged += ModelPropertyChanged;
            base.ParentViewModel = parentViewModel;
            // The item is captured so renaming always applies to the model this view model was
            // built for.
            ProceedWithRenameCommand = new RelayCommand(p => OnRenameFile(p, item),
                p => true);
            CancelRenameCommand = new RelayCommand(p => OnRejectRename(), p => true);
        }

        /// <summary>
        /// Composition host.
        /// </summary>
        public ICompositionHost Host { get; }

        /// <summary>
        /// Command for file renaming.
        /// </summary>
        public ICommand ProceedWithRenameCommand
        {
            get;
        }

        /// <summary>
        /// Command for cancel renaming
        /// </summary>
        public ICommand CancelRenameCommand { get; }

        /// <inheritdoc/>
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            if (Flash)
            {
                // Cleared first so the flash runs only once even if the view is bound again.
                Flash = false; // Reset before flashing the element to prevent order dependency errors with other views
                Design.DesignerNodeHelpers.FlashPlacedFrameworkElement(view);
            }
        }

        /// <summary>
        /// Indicates whether it is possible to open data file in external program.
        /// </summary>
        public bool CanOpen
        {
            get { return Item.CanOpen; }
        }

        /// <summary>
        /// Opens data file in external program
        /// </summary>
        public void Open()
        {
            Item.Open();
        }

        /// <summary>
        /// Initiates renaming procedure. Renaming is performed in OnRenameFile function.
        /// </summary>
        public void InitiateRenameFile()
        {
            RenameTextBoxVisible = Visibility.Visible;
        }

        /// <summary>
        /// Deletes data file from disk.
        /// </summary>
        public void DeleteFile()
        {
            // Actual deleting, removing and revealing are done by the shared service, keyed on the
            // full path.
            Host.GetSharedExportedValue<FileAndProjectOperationsService>().DeleteFile(FullFileName);
        }

        /// <summary>
        /// Removes data file from project.
        /// </summary>
        public void RemoveFileFromProject()
        {
            Host.GetSharedExportedValue<FileAndProjectOperationsService>().RemoveFileFromProject(FullFileName);
        }

        /// <summary>
        /// Shows data file in file explorer.
        /// </summary>
        public void ShowInFileExplorer()
        {
            Host.GetSharedExportedValue<FileAndProjectOperationsService>().ShowFileInFileExplorer(FullFileName);
        }

        /// <summary>
        /// Renames data file.
        /// </summary>
        /// <param name="parameter">Parameter is sent from wpf interface - it is new file name .(File name has a form like: FileName.tdms, not full file path).
        /// .</param>
        /// <param name="item">Item that is currently modified.</param>
        private void OnRenameFile(object parameter, IDataFilesPaneFileItem item)
        {
            // Guards against a second commit, for example Enter followed by focus loss, after the
            // box was already hidden.
            if (RenameTextBoxVisible == Visibility.Hidden)
            {
                return;
            }

            RenameTextBoxVisible = Visibility.Hidden;
            string newFileName = (string)parameter;
            string fileExtension = item.ExtensionName;

            //in case if user doesn't write in textbox extension
            if (!newFileName.EndsWith(fileExtension))
            {
                newFileName += fileExtension;
            }

            // An unchanged name does nothing and touches no file.
            if (newFileName != FileName)
            {
                // The name must be unique among the listed files with the same extension; a clash
                // shows a message and restores the shown name.
                if (ParentViewModel.FilesData.FirstOrDefault(d => d.FileName == newFileName && d.FileExtension == fileExtension) == null)
                {
                    RenameFile(newFileName);
                }
                else
                {
                    NIMessageBox.Show(LocalizedStrings.CannotRenameNameAlreadyExists,
                        LocalizedStrings.CannotRenameFileHeader);
                    ResetRenameTextBox();
                }
            }
        }

        private void OnRejectRename()
        {
            RenameTextBoxVisible = Visibility.Hidden;
            ResetRenameTextBox();
        }

        private void RenameFile(string newFileName)
        {
            // The new path is the current folder plus the new name; on failure the text box is
            // reset to the existing name.
            if (!Host.GetSharedExportedValue<FileAndProjectOperationsService>().RenameFile(FullFileName, FilePath + "\\" + newFileName))
            {
                ResetRenameTextBox();
            }
        }

        private void ResetRenameTextBox()
        {
            // Raising FileName makes the bound text box read back the unchanged name, discarding
            // what the user typed.
            NotifyPropertyChanged("FileName");
        }

        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A full path change also changes the derived name and folder, so those are raised
            // before the original property.
            if (e.PropertyName.Equals("FullFileName"))
            {
                NotifyPropertyChanged("FileName");
                NotifyPropertyChanged("FilePath");
            }
            NotifyPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Determines whether item should be flashed on adding.
        /// </summary>
        public bool Flash { get; set; }

        /// <summary>
        /// Data model for <see cref="DataFilesPaneListViewItemViewModel"/>.
        /// </summary>
        public IDataFilesPaneFileItem Item { get; }

        /// <summary>
        /// <see cref="DataFilesPaneViewModel"/> that instances this VM.
        /// </summary>
        public new DataFilesPaneViewModel ParentViewModel
        {
            get { return (DataFilesPaneViewModel) base.ParentViewModel; }
        }

        #region Item model properties

        /// <summary>
        /// Defines an icon of the file item list view.
        /// </summary>
        public string FileIcon
        {
            get { return Item.FileIcon; }
        }

        /// <summary>
        /// Defines extension of a file item.
        /// </summary>
        public string FileExtension
        {
            get { return Item.ExtensionName; }
        }

        /// <summary>
        /// Specifies full path to file.
        /// </summary>
        public string FullFileName
        {
            get
            {
                return Item.FullFileName;
            }

            set
            {
                if (Item.FullFileName == value)
                {
                    return;
                }
                Item.FullFileName = value;
                NotifyPropertyChanged(nameof(FullFileName));
                NotifyPropertyChanged(nameof(FileName));
                NotifyPropertyChanged(nameof(FilePath));
            }
        }

        /// <summary>
        /// Specifies file's name with extension.
        /// </summary>
        public string FileName
        {
            get { return Item.FileName; }
        }

        /// <summary>
        /// Specifies file's folder path without its name.
        /// </summary>
        public string FilePath
        {
            get { return Item.FilePath; }
        }

        /// <summary>
        /// Specifies file's creation time.
        /// </summary>
        public DateTime FileCreationTime
        {
            get { return Item.FileCreationTime; }
            set
            {
                if (Item.FileCreationTime == value)
                {
                    return;
                }
                Item.FileCreationTime = value;
                NotifyPropertyChanged(nameof(FileCreationTime));
            }
        }

        /// <summary>
        /// Status of the file.
        /// </summary>
        public DataFilesPaneFileItemStatus Status
        {
            get { return Item.Status; }
            set
            {
                if (Item.Status == value)
                {
                    return;
                }
                Item.Status = value;
                NotifyPropertyChanged(nameof(Status));
            }
        }
        /// <summary>
        /// Determines whether file is valid.
        /// </summary>
        public bool IsValid
        {
            get { return Item.IsValid; }
            set
            {
                if (Item.IsValid == value)
                {
                    return;
                }
                Item.IsValid = value;
                NotifyPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Determines whether file is being deleted.
        /// </summary>
        public bool IsBeingDeleted
        {
            get { return Item.IsBeingDeleted; }
            set
            {
                if (Item.IsBeingDeleted == value)
                {
                    return;
                }
                // No change notification is raised here, unlike the other setters.
                Item.IsBeingDeleted = value;
                    
            }
        }

        /// <summary>
        /// Checks if file is locked by trying to open it exclusively.
        /// </summary>
        public bool IsFileLocked
        {
            get
            {
                // Exclusive open: any other handle on the file, or a missing file, raises an
                // IOException, which is read as locked.
                FileStream stream = null;
                try
                {
                    // Open the file in read-only mode. If sharing is denied, 
                    // an IOException is raised.
                    stream = LongPathFile.Open(FullFileName, FileMode.Open, FileAccess.Read, FileShare.None);
                }
                catch (IOException )
                {
                    // The file could not be opened, so it is locked.
                    return true;
                }
                finally
                {
                    if (stream != null)
                    {
                        // The test handle is closed at once so the check itself does not keep the
                        // file locked.
                        stream.Close();
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Determines if textbox is visible
        /// </summary>
        public Visibility RenameTextBoxVisible
        {
            get { return _renameTextBoxVisible; }

            set
            {
                if (_renameTextBoxVisible == value) return;
                _renameTextBoxVisible = value;
                NotifyPropertyChanged(nameof(RenameTextBoxVisible));
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Provides the context menu items.
        /// </summary>
        public IEnumerable<ShellCommandInstance> ContextMenuItems
        {
            // Separators group open, reveal, remove/delete and rename; open, remove and delete act
            // on the parent view model, which holds the selection.
            get
            {
               yield return new ShellCommandInstance(DataFilesPaneCommands.OpenInFileViewerCommand)
               {
                   CommandParameter = ParentViewModel,
               };
               yield return new ShellCommandInstance(CommandHelpers.SeparatorItem);
               yield return new ShellCommandInstance(DataFilesPaneCommands.ShowInFileExplorerCommand)
               {
                   CommandParameter = this
               };
               yield return new ShellCommandInstance(CommandHelpers.SeparatorItem);
               yield return new ShellCommandInstance(DataFilesPaneCommands.RemoveFileFromProjectCommand)
               {  
                   CommandParameter = ParentViewModel
               };
               yield return new ShellCommandInstance(DataFilesPaneCommands.DeleteFileCommand) 
               {
                   CommandParameter = ParentViewModel
               };
               yield return new ShellCommandInstance(CommandHelpers.SeparatorItem);
               yield return new ShellCommandInstance(DataFilesPaneCommands.InitiateRenameFileCommand)
               {
                   CommandParameter = this
               };
            }
        }
       #endregion
    }
}
