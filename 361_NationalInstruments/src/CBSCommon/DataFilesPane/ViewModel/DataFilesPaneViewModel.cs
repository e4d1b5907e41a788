using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.CBSCommon.DataFilesPane.Commands;
using NationalInstruments.Restricted.CBSCommon.DataFilesPane.Model;
using NationalInstruments.Restricted.CBSCommon.DataFilesPane.Resources;
using NationalInstruments.Restricted.CBSCommon.DataFilesPane.Services;
using NationalInstruments.Shell;
using SortDirection = System.ComponentModel.ListSortDirection;
using StringConstants = NationalInstruments.Restricted.CBSCommon.DataFilesPane.Resources.StringConstants;
using NationalInstruments.CBSCommon.DataFilesPane.Shell;
using NationalInstruments.CBSCommon.DataFilesPane.Model.Internal;
using NationalInstruments.CBSCommon.DataFilesPane.Services;
using NationalInstruments.CBSCommon.DataFilesPane.Model;
using NationalInstruments.CBSCommon.RecordedFileManager;
using NationalInstruments.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.CBSCommon.DataFilesPane.ViewModel
{
  /// <summary>
  /// ViewModel that represents the <see cref="DataFilesPaneControl"/>
  /// </summary>
  public class DataFilesPaneViewModel : ToolWindowViewModelBase, IReceivesNotificationsOnFileOperations, IProvideCommandContent, IChainedService, IWeightedService, ICommandSourceLocator, IRestoreContent
  {
    private ObservableCollection<DataFilesPaneListViewItemViewModel> _filesData;
    private CollectionViewSource _filesDataView;
    private DataFilesPaneListViewItemViewModel? _selectedItem;
    private readonly FileOperationsListenerService _fileOperationsListenerService;
    private readonly IList<IDataFilesPaneFileItem> _fileItems = new List<IDataFilesPaneFileItem>();
    private readonly object _fileItemsLock = new object();

    /// <summary>
    /// Resolved lazily from the visual tree and cached on first use, so it must not be read before
    /// the view exists.
    /// </summary>
    private ListView ListView => _listView ??= this.View.FindVisualChild<ListView>();
    private ListView? _listView;

    /// <summary>
    /// Gets the Files present in the Data Files pane box.
    /// </summary>
    public ObservableCollection<DataFilesPaneListViewItemViewModel> FilesData
    {
      get => _filesData;
      private set
      {
        _filesData = value;
        // Replacing the collection also rebuilds the view source, so any sort descriptions set on
        // the old view are lost.
        _filesDataView = new CollectionViewSource { Source = _filesData };
      }
    }

    /// <summary>
    /// Gets the collection view of the files present in the Data Files pane box.
    /// </summary>
    public ListCollectionView FilesDataView => (ListCollectionView)_filesDataView.View;

    /// <summary>
    /// Gets a value indicating whether the File pane has any files.
    /// </summary>
    public Boolean AnyChildrenAvailable => FilesData.Any();

    /// <summary>
    /// Gets the Composition Host.
    /// </summary>
    public ICompositionHost Host { get; }

    /// <summary>
    /// Gets or sets the selected <see cref="DataFilesPaneListViewItemViewModel"/>
    /// </summary>
    public DataFilesPaneListViewItemViewModel SelectedItem
    {
      get => _selectedItem;
      set
      {
        _selectedItem = value;
        NotifyPropertyChanged(nameof(SelectedItem));
      }
    }

    /// <summary>
    /// Gets the selected <see cref="DataFilesPaneListViewItemViewModel"/>s
    /// </summary>
    public IEnumerable<DataFilesPaneListViewItemViewModel> SelectedItems => ListView.SelectedItems.OfType<DataFilesPaneListViewItemViewModel>();

    /// <summary>
    /// Gets the EditingContext for this View
    /// </summary>
    public string EditingContext => GetType().FullName!;

    /// <summary>
    /// Initializes the new instance of a <see cref="DataFilesPaneViewModel"/>
    /// </summary>
    /// <param name="host">Composition host object.</param>
    /// <param name="editSite">Edit Site.</param>
    public DataFilesPaneViewModel(ICompositionHost host, ToolWindowEditSite editSite)
    {
      Host = host;
      EditSite = editSite;
      FilesData = new ObservableCollection<DataFilesPaneListViewItemViewModel>();

      // The listener is subscribed here and only released in Dispose; without that call the shared
      // service keeps this view model alive.
      _fileOperationsListenerService = new FileOperationsListenerService(host.GetSharedExportedValue<FileAndProjectOperationsService>());
      _fileOperationsListenerService.SubscribeAndInitialize(this);

      // The view is built on demand through this handler, not in the constructor.
      CreateViewHandler = () => CreateView();
      FilesData.CollectionChanged += Files_CollectionChanged;
    }

    #region Commands

    /// <summary>
    /// Gets the Initiate Rename File command.
    /// </summary>
    public ICommandEx InitiateRenameFileCommand => DataFilesPaneCommands.InitiateRenameFileCommand;

    /// <summary>
    /// Gets the Delete File command.
    /// </summary>
    public ICommandEx DeleteFileCommand => DataFilesPaneCommands.DeleteFileCommand;

    /// <summary>
    /// Gets the Remove File from Project command.
    /// </summary>
    public ICommandEx RemoveFileFromProjectCommand => DataFilesPaneCommands.RemoveFileFromProjectCommand;

    /// <summary>
    /// Gets the Open In File Viewer command
    /// </summary>
    public ICommandEx OpenInFileViewerCommand => DataFilesPaneCommands.OpenInFileViewerCommand;

    #endregion

    #region IReceivesNotificationsOnFileOperations implementation

    /// <summary>
    /// Invoked when the project explorer detects that a file has been requested or created.
    /// </summary>
    public void FileHasBeenCreated(string fullFileName)
    {
      var status = DataFilesPaneFileItemStatus.Idle;
      // Extensions are compared case-sensitively here, so ".CSV" or ".TDMS" stays Idle even though
      // the factory still creates the matching item type.
      if (LongPath.GetExtension(fullFileName).Equals(".csv"))
      {
        status = DataFilesPaneFileItemStatus.Exporting;
      }
      else if (LongPath.GetExtension(fullFileName).Equals(".tdms"))
      {
        status = DataFilesPaneFileItemStatus.Recording;
      }

      //remove duplicate item in the dialog, if any.
      if (TryFindFileItem(fullFileName, out var _))
      {
        RemoveFile(fullFileName);
      }

      // MinValue makes AddFile read the creation time from disk; the new item flashes and the pane
      // is shown.
      AddFile(fullFileName, DateTime.MinValue, true, status, true);
    }

    /// <summary>
    /// Invoked when the project explorer detects that a file has been added to the project.
    /// </summary>
    public void FileHasBeenAdded(string fullFileName, DateTime fileCreationTime)
    {
      AddFile(fullFileName, fileCreationTime, false, status: DataFilesPaneFileItemStatus.Idle, showWindow: false);
    }

    /// <summary>
    /// Invoked when the project explorer detects that a file is no longer locked.
    /// </summary>
    public void FileHasBeenCompleted(string fullFileName)
    {
      if (TryFindFileItem(fullFileName, out var file))
      {
        file.Status = DataFilesPaneFileItemStatus.Idle;
      }
    }

    /// <summary>
    /// Invoked when the project explorer detects that a file has been removed from the project.
    /// </summary>
    public void FileHasBeenRemovedFromProject(string fullFileName)
    {
      RemoveFile(fullFileName);
    }

    /// <summary>
    /// Invoked when the project explorer detects that a file has been deleted from disk
    /// </summary>
    public void FileHasBeenDeleted(string fullFileName)
    {
      if (TryFindFileItem(fullFileName, out var file))
      {
        // Only a delete started from a pane removes the entry; an external delete keeps it listed
        // but marks it invalid.
        if (file.IsBeingDeleted)
        {
          RemoveFile(fullFileName);
          // The flag is cleared after RemoveFile so the item does not stay marked if it is looked
          // up again before the UI removal runs.
          file.IsBeingDeleted = false;
        }
        else
        {
          file.IsValid = false;
        }
      }
    }

    /// <summary>
    /// Invoked when the project explorer detects that a file has been renamed on disk.
    /// </summary>
    public void FileHasBeenRenamed(string fullFileName, string newFileName)
    {
      if (TryFindFileItem(fullFileName, out var file))
      {
        file.FullFileName = newFileName;
        // The new name must already exist on disk, because its creation time is read again.
        file.FileCreationTime = LongPathFile.GetCreationTime(newFileName);
      }
    }

    /// <summary>
    /// Invoked when the project explorer detects that a file has been recovered.
    /// </summary>
    public void FileHasBeenRecovered(string fullFileName)
    {
      if (TryFindFileItem(fullFileName, out var file))
      {
        file.FileCreationTime = LongPathFile.GetCreationTime(fullFileName);
        file.IsValid = true;
      }
    }

    /// <summary>
    /// Invoked when the project explorer detects that a file is missing.
    /// </summary>
    public void FileIsMissing(string fullFileName)
    {
      if (TryFindFileItem(fullFileName, out var file))
      {
        file.IsValid = false;
      }
    }

    #endregion

    /// <summary>
    /// Clears the data files in the list.
    /// </summary>
    public void Clear()
    {
      // The model list is cleared under the lock, but FilesData is cleared on the calling thread,
      // so this should be called on the UI thread.
      lock (_fileItemsLock)
      {
        _fileItems.Clear();
      }
      FilesData.Clear();
    }

    /// <summary>
    /// Sorts the files based on the given sort criterion
    /// </summary>
    public void SortFiles(string sortCriterion)
    {
      //NOTE: If sortCriterion has a value other than the ones below, the sorting is not changed
      if (sortCriterion == StringConstants.AscendingByName)
      {
        SortFiles(SortCriterion.ByName, true);
      }
      else if (sortCriterion == StringConstants.DescendingByName)
      {
        SortFiles(SortCriterion.ByName, false);
      }
      else if (sortCriterion == StringConstants.AscendingByDate)
      {
        SortFiles(SortCriterion.ByDate, true);
      }
      else if (sortCriterion == StringConstants.DescendingByDate)
      {
        SortFiles(SortCriterion.ByDate, false);
      }
      else if (sortCriterion == StringConstants.AscendingByExtension)
      {
        SortFiles(SortCriterion.ByExtension, true);
      }
      else if (sortCriterion == StringConstants.DescendingByExtension)
      {
        SortFiles(SortCriterion.ByExtension, false);
      }
    }

    /// <summary>
    /// Restore the datafiles pane with the persisted state
    /// </summary>
    public void RestoreFiles(IDictionary<string, DateTime> files)
    {
      if (files == null)
      {
        return;
      }

      // Each persisted pair maps a path to its stored creation time; a MinValue entry makes
      // AddFile read the time from disk.
      foreach (var filePath in files)
      {
        AddFile(filePath.Key, filePath.Value, false, DataFilesPaneFileItemStatus.Idle, false);
      }
    }

    /// <summary>
    /// Deletes the selected files in the list.
    /// </summary>
    public void DeleteSelectedFiles()
    {
      foreach (var file in SelectedItems)
      {
        // HACK - mark all items to be deleted, because they can be in multiple Data File Panes windows.
        file.IsBeingDeleted = true;
        // Other pane windows showing the same file are flagged too, so each removes its own entry
        // when the delete notification arrives instead of marking it invalid.
        NotifyFloatingDataFilesPanesThatFileIsBeingDeleted(file);
        // flag the file as being deleted, file will actually be removed when we get NotifyFileHasBeenDeleted
        file.DeleteFile();
      }
    }

    /// <summary>
    /// Removes the selected files from the list.
    /// </summary>
    public void RemoveSelectedFilesFromProject()
    {
      foreach (var file in SelectedItems)
      {
        file.RemoveFileFromProject();
      }
    }

    /// <summary>
    /// Indicates whether the command can be executed or not.
    /// </summary>
    public bool CanDeleteSelectedFiles()
    {
      // can't delete files that have already been deleted or are being recorded
      return SelectedItems.AllAndNotEmpty(item => item.IsValid && item.Status == DataFilesPaneFileItemStatus.Idle && !item.IsFileLocked);
    }

    /// <summary>
    /// Indicates whether the command can be executed or not.
    /// </summary>
    public bool CanRemoveSelectedFilesFromProject()
    {
      return SelectedItems.AllAndNotEmpty(item => item.Status == DataFilesPaneFileItemStatus.Idle);
    }

    /// <summary>
    /// Indicates whether the command can be executed or not.
    /// </summary>
    public bool CanSortFiles()
    {
      return FilesData.Any();
    }

    /// <summary>
    /// Open the selected file(s) in the system default file viewer.
    /// </summary>
    public void OpenSelectedFilesInFileViewer()
    {
      FileViewerService.OpenFilesInFileViewer(Host, SelectedItems);
    }

    #region IProvideCommandContent implementation

    /// <summary>
    /// Creates the <see cref="DataFilesPaneToolBar"/>
    /// </summary>
    /// <param name="context">The command presentation context</param>
    public void CreateCommandContent(ICommandPresentationContext context)
    {
      using (DataFilesPaneToolBarContentBuilderHelpers.AddDataFilesPaneToolBarContent(context))
      using (context.AddGroup(ShellToolBar.LeftGroupCommand))
      {
        using (context.AddGroup(new ShellCommandInstance(DataFilesPaneCommands.SortFilesCommand, this), DropDownButtonLayoutFactory.ForToolBar))
        {
          context.Add(new ShellCommandInstance(DataFilesPaneCommands.SortAscendingByNameCommand, new object[] { StringConstants.AscendingByName, this }));
          context.Add(new ShellCommandInstance(DataFilesPaneCommands.SortDescendingByNameCommand, new object[] { StringConstants.DescendingByName, this }));
          context.Add(new ShellCommandInstance(DataFilesPaneCommands.SortAscendingByDateCommand, new object[] { StringConstants.AscendingByDate, this }));
          context.Add(new ShellCommandInstance(DataFilesPaneCommands.SortDescendingByDateCommand, new object[] { StringConstants.DescendingByDate, this }));
          context.Add(new ShellCommandInstance(DataFilesPaneCommands.SortAscendingByExtensionCommand, new object[] { StringConstants.AscendingByExtension, this }));
          context.Add(new ShellCommandInstance(DataFilesPaneCommands.SortDescendingByExtensionCommand, new object[] { StringConstants.DescendingByExtension, this }));
        }
        context.Add(new ShellCommandInstance(DataFilesPaneCommands.ExportCommand, this)
        {
          SmallImageSource = new PlatformImage(ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/ExportData_16x16.png")),
          Weight = DataFilesPaneCommands.SortFilesCommand.Weight + 1
        });
        context.Add(new ShellCommandInstance(DataFilesPaneCommands.DeleteFileCommand, this)
        {
          // Use same image as Project Explorer Delete
          SmallImageSource = new PlatformImage(ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/Delete_16x16.png")),
          Weight = DataFilesPaneCommands.SortFilesCommand.Weight + 2
        });
      }
    }

    /// <summary>
    /// The result does not depend on T: this service never claims a request as handled.
    /// </summary>
    public bool GetHandled<T>()
    {
      return false;
    }

    /// <summary>
    /// The weight is fixed and does not depend on T.
    /// </summary>
    public double GetWeight<T>()
    {
      return 0.5;
    }
    #endregion

    #region ICommandSourceLocator implementation

    public ICommandSourceEx? FindCommandSource(ICommandEx command, DocumentEditSite editSite, Boolean show)
    {
      // Only commands that this pane's toolbar provides are resolved; the pane is shown or created
      // first so its toolbar exists.
      if (ToolBarContext.Commands.Any(item => CommandHelpers.AreEqual(command, item)))
      {
        var dataFilesPaneControl = editSite.ShowToolWindow(DataFilesPaneType.DataPaneTypeId, show).AsType<DataFilesPaneControl>()!;
        // Applying the template makes the ToolBar part available before it is queried.
        dataFilesPaneControl.ApplyTemplate();
        return dataFilesPaneControl.ToolBar.ViewModel.FindCommandSource(command, show);
      }
      return null;
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Unsubscribe to prevent memory leak since the singleton will hold the ref to objects in the delegation list.
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
      base.Dispose(disposing);
      if (disposing)
      {
        _fileOperationsListenerService.Unsubscribe(this);
      }
    }

    /// <summary>
    /// Matches on the exact ordinal path, so paths that differ only in case count as different
    /// files.
    /// </summary>
    private Boolean TryFindFileItem(string fullFileName, out IDataFilesPaneFileItem? file)
    {
      lock (_fileItemsLock)
      {
        file = _fileItems.FirstOrDefault(f => f.FullFileName.OrdinalEqual(fullFileName));
        return file != null;
      }
    }

    /// <summary>
    /// Sorts the files in the list based on the given sort criterion
    /// </summary>
    private void SortFiles(SortCriterion sortCriterion, Boolean ascending)
    {
      // reset Flash so the files won't keep flashing as we sort
      foreach (var file in FilesData)
      {
        file.Flash = false;
      }

      var sortProperty = string.Empty;
      if (sortCriterion == SortCriterion.ByDate)
      {
        sortProperty = nameof(DataFilesPaneListViewItemViewModel.FileCreationTime); // Model property name
      }
      else if (sortCriterion == SortCriterion.ByExtension)
      {
        // This is a string literal rather than nameof, so renaming the bound property will not
        // update it.
        sortProperty = "FileExtension";
      }
      else if (sortCriterion == SortCriterion.ByName)
      {
        sortProperty = nameof(DataFilesPaneListViewItemViewModel.FileName);
      }

      var direction = ascending ? SortDirection.Ascending : SortDirection.Descending;
      FilesDataView.SortDescriptions.Clear();
      // Only one sort description is kept at a time; the previous one is always replaced.
      FilesDataView.SortDescriptions.Add(new(sortProperty, direction));
    }

    /// <summary>
    /// Adds a file to the list.
    /// </summary>
    private void AddFile(String fullFileName, DateTime fileCreationTime, Boolean flash, DataFilesPaneFileItemStatus status, Boolean showWindow)
    {
      // MinValue means "unknown": the time is then read from the file on disk.
      if (fileCreationTime == DateTime.MinValue)
      {
        fileCreationTime = LongPathFile.GetCreationTime(fullFileName);
      }
      // The factory returns null for an unsupported extension, so callers should pass only .tdms,
      // .png or .csv paths.
      var file = DataFilesPaneFileItemFactory.CreateFileItem(fullFileName, fileCreationTime);
      var listViewItemViewModel = new DataFilesPaneListViewItemViewModel(Host, file, this)
      {
        Flash = flash
      };
      file.Status = status;
      // The model list is updated right away under the lock, but the UI collection is updated
      // later by a scheduled UI activity, so for a short time the two can differ.
      lock (_fileItemsLock)
      {
        _fileItems.Add(file);
      }

      Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync("Add Item", new Action(AddItem)).IgnoreAwait();

      void AddItem()
      {
        FilesData.Add(listViewItemViewModel);

        // Show now if requested
        PlatformVisual window = null!;
        if (showWindow)
        {
          window = EditSite.RootEditSite.ShowToolWindow(DataFilesPaneType.DataPaneTypeId, true);
        }

        // bring new file in view
        var index = FilesDataView.Cast<DataFilesPaneListViewItemViewModel>().ToList().IndexOf(listViewItemViewModel);
        View.FindVisualChild<VirtualizingPanel>()?.BringIndexIntoViewPublic(index);

        // A window shown only to reveal the new file is hidden again unless the user has pinned
        // it.
        if (window != null)
        {
          ToolWindowEditSite.GetEditSite(window)?.HideIfNotPinned();
        }
      }
    }

    /// <summary>
    /// Removes a file from the list.
    /// </summary>
    private void RemoveFile(String fullFileName)
    {
      lock (_fileItemsLock)
      {
        // Only the first entry with this path is removed, so duplicate entries need one call each.
        var model = _fileItems.FirstOrDefault(f => f.FullFileName.OrdinalEqual(fullFileName)); // non-unique criterion
        _fileItems.Remove(model);
      }

      Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync("Remove Item", new Action(RemoveItem)).IgnoreAwait();

      void RemoveItem()
      {
        // The UI entry is found again by path when the activity runs, not by reference, because it
        // runs later on the UI thread.
        var item = FilesData.FirstOrDefault(f => f.FullFileName.OrdinalEqual(fullFileName));
        FilesData.Remove(item);
      }
    }

    /// <summary>
    /// Gets invoked when a file has been added or removed from a DataFilesPaneControl.
    /// </summary>
    private void Files_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
    {
      NotifyPropertyChanged(nameof(AnyChildrenAvailable));
    }

    private void NotifyFloatingDataFilesPanesThatFileIsBeingDeleted(DataFilesPaneListViewItemViewModel listViewItemViewModel)
    {
      var windows = new[] { RootEditSite.FindToolWindow(DataFilesPaneType.DataPaneTypeId) }.Where(window => window.Visual != null);
      foreach (var window in windows)
      {
        var listView = window.FindVisualChild<ListView>();
        // Each pane window is assumed to hold this item type in its list.
        var items = listView.Items.Cast<DataFilesPaneListViewItemViewModel>();
        var sameItemInOtherWindow = items.FirstOrDefault(vm => vm.FullFileName.OrdinalEqual(listViewItemViewModel.FullFileName));
        if (sameItemInOtherWindow != null)
        {
          sameItemInOtherWindow.IsBeingDeleted = true;
        }
      }
    }

    /// <summary>
    /// Creates the custom View for the tool window
    /// </summary>
    private PlatformVisual CreateView()
    {
      var view = new DataFilesPaneControl(this);
      // Use weak event because content menu can be closed and recreated.
      ContextMenuSupport.AddCreateContextMenuHandler(view, new RoutedEventHandlerWeak(this, HandleCreateContextMenu).Handler);
      return view;
    }

    private void HandleCreateContextMenu(object sender, RoutedEventArgs e)
    {
      var args = (CreateContextMenuRoutedEventArgs)e;

      var source = ((PlatformVisual)args.OriginalSource).AsFrameworkElement;
      // A right-click on empty space in the list hits the ScrollViewer, so no item menu is shown
      // there.
      if (source is ScrollViewer)
      {
        return;
      }

      var item = SelectedItems.FirstOrDefault();
      if (item == null)
      {
        return;
      }

      foreach (var command in item.ContextMenuItems)
      {
        args.Add(command);
      }

      // Cancel export is offered only when every selected item is a CSV file still being exported.
      if (SelectedItems.All(element => element.Item is CsvFileItem && element.Status == DataFilesPaneFileItemStatus.Exporting))
      {
        args.Add(new ShellCommandInstance(DataFilesPaneCommands.CancelExportCommand)
        {
          CommandParameter = this
        });
      }

      // Export is offered only when every selected item is an idle TDMS file.
      if (SelectedItems.All(element => element.Item is TdmsFileItem && element.Item.Status == DataFilesPaneFileItemStatus.Idle))
      {
        args.Add(new ShellCommandInstance(DataFilesPaneCommands.ExportCommand)
        {
          CommandParameter = this
        });
      }
    }
    #endregion
  }
}
