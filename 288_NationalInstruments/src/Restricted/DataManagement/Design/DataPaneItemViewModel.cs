using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.DataManagement.Design
{
  /// <summary>
  /// Represents an item in the Data Pane.
  /// </summary>
  public class DataPaneItemViewModel : INotifyPropertyChanged
  {
    private bool _isExpanded;
    private bool _isSelected;
    private bool? _isValid;

    /// <summary>
    /// Event that gets raised when a property changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    internal DataPaneItemViewModel(
      Envoy dataEnvoy,
      DataPaneItemViewModel parent,
      ICompositionHost host)
    {
      DataEnvoy = dataEnvoy;
      var itemInfo = ItemInfoService;
      if (itemInfo != null)
      {
        // The weak handler means the item info's event does not keep this view model alive. No
        // matching removal is needed for it to be collected.
        WeakEventManager<TDMSBaseProjectItemInfo, PropertyChangedEventArgs>.AddHandler(itemInfo, nameof(TDMSBaseProjectItemInfo.PropertyChanged), OnDataItemInfoPropertyChanged);
        // Usage is logged once per view model, at creation, only when item info exists.
        DataItemUsageDataLogging.OnProjectItemAdd(itemInfo);
      }

      Parent = parent;
      Host = host;
      Children = new ObservableCollection<DataPaneItemViewModel>();
    }

    /// <summary>
    /// Gets the parent of this item.
    /// </summary>
    public DataPaneItemViewModel Parent { get; }

    /// <summary>
    /// Gets the children of this item.
    /// </summary>
    public ObservableCollection<DataPaneItemViewModel> Children { get; }

    /// <summary>
    /// Gets or sets a value indicating whether this item is selected.
    /// </summary>
    public bool IsSelected
    {
      get
      {
        return _isSelected;
      }
      set
      {
        // The event is raised only on an actual change, so setting the same value is silent.
        if (_isSelected != value)
        {
          _isSelected = value;
          OnPropertyChanged(nameof(IsSelected));
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this item is expanded.
    /// </summary>
    public bool IsExpanded
    {
      get
      {
        return _isExpanded;
      }
      set
      {
        if (_isExpanded != value)
        {
          _isExpanded = value;
          OnPropertyChanged(nameof(IsExpanded));
        }
      }
    }

    /// <summary>
    /// Gets the tooltip for this data pane item.
    /// </summary>
    public string ToolTip
    {
      get
      {
        // "Run" with subname "2" gives "Run 2". An empty or null subname adds no trailing space.
        var value = $"{DisplayName}{(string.IsNullOrEmpty(SubName) ? string.Empty : $" {SubName}")}";
        if (!IsGroupByItem)
        {
          var dataProjectItemInfo = ItemInfoService;
          // The missing-file check comes before the validity check, so a missing file always
          // reports the not-found message rather than the load error.
          if (dataProjectItemInfo == null || !dataProjectItemInfo.IsTDMSFilePathValid())
          {
            return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", value, LocalizedStrings.DataFileNotFoundError);
          }
          else if (!IsValid)
          {
            return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", value, LocalizedStrings.ErrorLoadingDataMessage);
          }
        }

        return value;
      }
    }

    /// <summary>
    /// Gets the name of this data pane item.
    /// </summary>
    public virtual string DisplayName
    {
      get
      {
        return ItemInfoService?.DisplayName ?? string.Empty;
      }
    }

    /// <summary>
    /// Gets the subname of this data pane item, if any.
    /// </summary>
    public virtual string SubName
    {
      get { return ItemInfoService?.SubName; }
    }

    /// <summary>
    /// Gets a value indicating whether or not to show the icon for this data pane item.
    /// </summary>
    public virtual bool ShowIcon => true;

    /// <summary>
    /// Gets the icon for this data pane item.
    /// </summary>
    public PlatformImage Icon
    {
      get
      {
        var itemInfo = ItemInfoService;
        return itemInfo?.Icon ?? PlatformImage.NullImage;
      }
    }

    /// <summary>
    /// Gets the recording icon for this data pane item.
    /// </summary>
    public PlatformImage RecordingIcon => ResourceHelpers.LoadImage(typeof(DataPaneItemViewModel), "Resources/RecordModifier.png");

    /// <summary>
    /// Gets the icon color for this data pane item.
    /// </summary>
    public Brush IconColorBrush
    {
      get
      {
        var itemInfo = ItemInfoService;
        // ValriTor.Unset means no type colour, so the binding gets a null brush.
        if (itemInfo == null || itemInfo.DataTypeForIconColor == ValriTor.Unset)
        {
          return null;
        }

        return Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(itemInfo.DataTypeForIconColor).SolidColor.Brush;
      }
    }

    /// <summary>
    /// Gets a value indicating if this item is valid.
    /// </summary>
    public bool IsValid
    {
      get
      {
        // Group-by items have no envoy and are always valid.
        if (IsGroupByItem)
        {
          return true;
        }

        // The cached validity is sticky. Once it is false, this getter returns false without
        // asking the item info again, and nothing shown here resets it to null.
        if (_isValid == false)
        {
          return false;
        }

        var dataProjectItemInfo = ItemInfoService;
        // A null item info or a missing TDMS file forces false. That keeps the fallback below from
        // dereferencing a null item info, because _isValid is no longer null.
        if (dataProjectItemInfo == null || !dataProjectItemInfo.IsTDMSFilePathValid())
        {
          _isValid = false;
        }

        // Only an unknown (null) state asks the item info. A true result is then cached and not
        // re-read on later calls.
        if (_isValid == null)
        {
          _isValid = dataProjectItemInfo.IsValid;
        }

        return _isValid.Value;
      }
    }

    /// <summary>
    /// Gets the root item for this data pane item.
    /// </summary>
    public virtual DataPaneRootItemViewModel RootItem => Parent?.RootItem;

    /// <summary>
    /// Gets a value indicating whether or not this item can be marked as favorite.
    /// </summary>
    public bool CanMarkFavorite => false;

    /// <summary>
    /// Gets a value indicating whether or not to show the recording icon instead of the normal item icon.
    /// </summary>
    public bool ShowRecordingIcon
    {
      get
      {
        var itemInfo = ItemInfoService;
        if (itemInfo == null)
        {
          return false;
        }

        return itemInfo.ShowRecordingIcon && itemInfo.IsRecording;
      }
    }

    /// <summary>
    /// Gets a value indicating whether or not this item is "favorite" into the project.
    /// </summary>
    public bool FavoriteWithNoError
    {
      get
      {
        return false;
      }

      set
      {
        throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Gets a value indicating whether or not to show the subname for this data pane item.
    /// </summary>
    public bool ShowSubName => !string.IsNullOrEmpty(SubName);

    /// <summary>
    /// Gets a value indicating whether this data pane item can be be edited.
    /// </summary>
    public bool CanEditDocument
    {
      get
      {
        var itemInfo = ItemInfoService;
        return itemInfo != null && IsValid && itemInfo.CanEditDocument();
      }
    }

    /// <summary>
    /// Gets a value indicating whether this data pane item can be renamed.
    /// </summary>
    public virtual bool CanRename
    {
      get
      {
        var itemInfo = ItemInfoService;
        return itemInfo != null && IsValid && itemInfo.CanRename;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this data pane item can be deleted.
    /// </summary>
    public virtual bool CanDelete
    {
      get
      {
        var itemInfo = ItemInfoService;
        return itemInfo != null && itemInfo.CanDelete;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this data pane item can be dragged.
    /// </summary>
    public virtual bool CanDrag
    {
      get
      {
        var dragDropHelpers = DragDropHelpers;
        if (IsValid && dragDropHelpers != null)
        {
          // One helper that can drag is enough to enable dragging. Invalid items are never
          // draggable.
          return dragDropHelpers.Any(t => t.CanDrag());
        }
        return false;
      }
    }

    /// <summary>
    /// Fills the drag data for this data pane item.
    /// </summary>
    /// <param name="dragData">The data object of the drag operation.</param>
    public virtual void OnDrag(IDataObject dragData)
    {
      var dragDropHelpers = DragDropHelpers;
      if (dragDropHelpers != null)
      {
        // Every helper that can drag writes into the same data object, in query order.
        foreach (var helper in dragDropHelpers.Where(helper => helper.CanDrag()))
        {
          helper.OnDrag(dragData);
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether or not to override the default double click action.
    /// </summary>
    public virtual bool OverridesDefaultDoubleClick => true;

    /// <summary>
    /// Gets the font weight for this data pane item.
    /// </summary>
    public virtual FontWeight FontWeight => FontWeights.Normal;

    /// <summary>
    /// This key is used by ExpandOrCollapse to restore expansion state. The envoy identifier
    /// separates items that share name, subname and timestamp. Group-by items have no envoy and get
    /// no suffix.
    /// </summary>
    internal string LongName =>
      DisplayName + "_" + SubName + "_" + Timestamp.ToString() +
      (DataEnvoy != null ? "_" + DataEnvoy.Identifier.ToString() : string.Empty); // Append the identifier of the data envoy to the name.

    /// <summary>
    /// Gets the timestamp for this data pane item.
    /// </summary>
    public PrecisionDateTime Timestamp
    {
      get
      {
        var itemInfo = ItemInfoService;
        if (itemInfo != null)
        {
          return itemInfo.Timestamp;
        }

        return PrecisionDateTime.MinValue;
      }
    }

    /// <summary>
    /// Gets the itemInfo based on the envoy.
    /// </summary>
    public TDMSBaseProjectItemInfo ItemInfoService
    {
      get
      {
        // A detached envoy yields null. Members treat a null item info as an item with nothing
        // behind it.
        return DataEnvoy switch
        {
          { } envoy when !envoy.IsDetached() => envoy.GetDataPaneItemInfo(),
          _ => null,
        };
      }
    }

    /// <summary>
    /// Gets the copy paste service for this data pane item.
    /// </summary>
    public virtual IDataPaneItemCopyPasteService CopyPasteHelper
    {
      get
      {
        return DataEnvoy?.QueryService<IDataPaneItemCopyPasteService>().FirstOrDefault();
      }
    }

    /// <summary>
    /// Gets the drag and drop helpers for this data pane item.
    /// </summary>
    public virtual IEnumerable<IProjectDragDropSupport> DragDropHelpers
    {
      get
      {
        return DataEnvoy?.QueryService<IProjectDragDropSupport>();
      }
    }

    /// <summary>
    /// Gets or sets the composition host for this data pane item.
    /// </summary>
    public ICompositionHost Host { get; set; }

    /// <summary>
    /// Gets the data envoy for this data pane item.
    /// </summary>
    public Envoy DataEnvoy { get; protected set; }

    /// <summary>
    /// Gets or sets the opacity of this data pane item.
    /// </summary>
    public double Opacity { get; set; } = 1;

    /// <summary>
    /// Gets a value indicating whether or not this item is part of a group by criteria.
    /// </summary>
    private bool IsGroupByItem => DataEnvoy == null && Parent is DataPaneRootItemViewModel;

    /// <summary>
    /// Raises the PropertyChanged event for the given property.
    /// </summary>
    /// <param name="name">The property name of the data that is changed.</param>
    public void OnPropertyChanged(string name)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>
    /// Renames the data pane item async to the specified name.
    /// </summary>
    /// <param name="newName">The new name of the data pane item.</param>
    /// <returns>A task that represents the asynchronous operation to rename the data pane item.</returns>
    public async Task OnRenameAsync(string newName)
    {
      var itemInfo = ItemInfoService;
      if (itemInfo != null)
      {
        await itemInfo.OnRenameAsync(newName);
      }
    }

    /// <summary>
    /// Edits the data pane item's data in a document (snapshot).
    /// </summary>
    public virtual void EditDocument()
    {
      var dataProjectItemInfo = ItemInfoService;
      if (dataProjectItemInfo != null && IsValid)
      {
        if (dataProjectItemInfo.TDMSFileSize <= _largestFileSizeAllowed)
        {
          if (dataProjectItemInfo is TDMSGroupProjectItemInfo groupItemInfo)
          {
            // A group with exactly one child is opened as that child. With zero or several
            // children, or a null list, the group itself is opened.
            bool canUnwrap = groupItemInfo.Children != null && groupItemInfo.Children.HasExactly(1);
            dataProjectItemInfo = canUnwrap ? groupItemInfo.Children.First() : dataProjectItemInfo;
          }

          // This is a direct cast, so it throws if a document of another type is bound to the
          // envoy.
          var document = (DataViewerDocument)Host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(dataProjectItemInfo.AssociatedEnvoy);
          if (document != null && document.Editors.OfType<DataViewerView>().Any())
          {
            // This runs without being awaited. The open viewer is refreshed first, then
            // EditDocument is called on the envoy.
            AsyncHelpers.IgnoreAwait(EditExistingDocumentAsync(document, dataProjectItemInfo));
          }
          else
          {
            dataProjectItemInfo.AssociatedEnvoy.EditDocument();
          }
        }
        else
        {
          NIMessageBox.Show(LocalizedStrings.TooLargeToOpenErrorMessage);
        }
      }
    }

    /// <summary>
    /// Expands or collapses all children of this data pane item.
    /// </summary>
    /// <param name="expand">A value indicating whether to expand or collapse all children.</param>
    public void ExpandOrCollapseAll(bool expand)
    {
      IsExpanded = expand;
      foreach (var child in Children)
      {
        child.ExpandOrCollapseAll(expand);
      }
    }

    /// <summary>
    /// Expands or collapses all children of this data pane item.
    /// </summary>
    /// <param name="dictionary">The IsExpanded box status dictionary.</param>
    public void ExpandOrCollapse(Dictionary<string, bool> dictionary)
    {
      // Items whose key is absent keep their current state. Children are still visited.
      if (dictionary.TryGetValue(LongName, out bool expanded))
      {
        IsExpanded = expanded;
      }

      foreach (var child in Children)
      {
        child.ExpandOrCollapse(dictionary);
      }
    }

    /// <summary>
    /// Expands the data pane item and its ancestors.
    /// </summary>
    public void ExpandSelfAndAncestors()
    {
      IsExpanded = true;
      // Walks up to the root, expanding every ancestor so this item becomes visible.
      var parent = Parent;
      while (parent != null)
      {
        parent.IsExpanded = true;
        parent = parent.Parent;
      }
    }

    /// <summary>
    /// Deletes data pane item and its source asynchronously.
    /// </summary>
    /// <returns>A task that represents the asynchronous operation to delete the data pane item.</returns>
    public virtual async Task DeleteItemAsync()
    {
      // Go to UI thread for modal dialogs.
      await Host.ContinueOnUI("DeleteItemAsync");

      if (CanDelete && ItemInfoService != null)
      {
        try
        {
          // A group document closed for a preview is returned here and reopened only after
          // DeleteAsync completes. If the delete throws, it stays closed.
          var groupInfo = CloseAssociatedOpenDocument();

          await ItemInfoService.DeleteAsync();

          // The parent is told to re-read its icon colour after a child is removed.
          Parent?.OnPropertyChanged("IconColorBrush");
          groupInfo?.AssociatedEnvoy.EditDocument();
        }
        catch (UnauthorizedAccessException)
        {
          await ShowErrorMessageBoxAsync(LocalizedStrings.AccessDeniedErrorMessage);
        }
        catch (IOException)
        {
          await ShowErrorMessageBoxAsync(LocalizedStrings.DeleteIOErrorMessage);
        }
        catch (NIErrorException exception)
        {
          await ShowErrorMessageBoxAsync(exception.Message);
        }
      }
    }

    /// <summary>
    /// Callers must ensure ItemInfoService is not null, since its AssociatedEnvoy is read
    /// unguarded. The item's own document is always closed. The containing group document is
    /// closed, and returned, only for a data item whose group is open.
    /// </summary>
    internal TDMSGroupProjectItemInfo CloseAssociatedOpenDocument()
    {
      var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
      var doc = documentManager.OpenDocuments.FirstOrDefault(doc => doc.Envoy.Equals(ItemInfoService.AssociatedEnvoy));
      if (doc != null)
      {
        documentManager.CloseDocument(doc, false);
      }

      if (ItemInfoService is TDMSDataProjectItemInfo dataItemInfo)
      {
        // If we are trying to delete this item from a preview document, close the containing group document here.
        var doc1 = documentManager.OpenDocuments.FirstOrDefault(doc => doc.Envoy.Equals(dataItemInfo.GroupInfo.AssociatedEnvoy));
        if (doc1 != null)
        {
          documentManager.CloseDocument(doc1, false);
          return dataItemInfo.GroupInfo;
        }
      }

      return null;
    }

    private async Task ShowErrorMessageBoxAsync(string message)
    {
      // The message is used as a format string, with {0} replaced by the envoy name. It is shown
      // on the UI thread.
      await Host.ContinueOnUI("ShowErrorMessageBoxAsync");
      NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, message, ItemInfoService.AssociatedEnvoy.Name), LocalizedStrings.DeleteErrorTitle, NIMessageBoxButton.OK, MessageBoxImage.Error);
    }

    /// <summary>
    /// Gets a value indicating whether this data pane item can be exported.
    /// </summary>
    /// <param name="exporter">The IExportData.</param>
    /// <returns>Returns true if this data pane item can be copied in the given format.</returns>
    public virtual bool CanExport(IExportData exporter)
    {
      var itemInfo = ItemInfoService;
      return itemInfo != null && IsValid && itemInfo.CanExport(exporter);
    }

    /// <summary>
    /// Called on the data pane item to export asynchronously.
    /// </summary>
    /// <param name="exportLocation">The path to export the data to.</param>
    /// <param name="exporter">An IExportData that encapsulates the export methodology.</param>
    /// <param name="token">A cancellation token for cancelling the export.</param>
    /// <returns>A task that represents the asynchronous operation to export the data pane data.</returns>
    public virtual async Task OnExportAsync(string exportLocation, IExportData exporter, CancellationToken token)
    {
      var itemInfo = ItemInfoService;
      if (itemInfo != null && IsValid)
      {
        // The export runs after switching to a background worker, so the UI thread is not blocked.
        // Nothing is exported for a missing or invalid item.
        await Host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, "OnExportAsync");
        await itemInfo.ExportAsync(exportLocation, exporter, token);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this data pane item can be exported to a TDMS file.
    /// </summary>
    /// <returns>Returns true if this data pane item can be copied.</returns>
    public virtual bool CanExportToTDMS()
    {
      var itemInfo = ItemInfoService;
      return itemInfo != null && IsValid && !itemInfo.IsRecording;
    }

    /// <summary>
    /// Called on the data pane item to export asynchronously.
    /// </summary>
    /// <param name="exportLocation">The path to export the data to.</param>
    /// <returns>A task that represents the asynchronous operation to export the data pane data.</returns>
    public virtual async Task OnExportToTDMSAsync(string exportLocation)
    {
      var itemInfo = ItemInfoService;
      if (itemInfo != null)
      {
        // ExportToTDMS is synchronous and runs on the background worker. Callers are expected to
        // check CanExportToTDMS first.
        await Host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, "OnExportToTDMSAsync");
        itemInfo.ExportToTDMS(exportLocation);
      }
    }

    /// <summary>
    /// Loads waveform data asynchronously.
    /// </summary>
    /// <param name="whileLoaded">Callback method to be invoked when data loading is complete.</param>
    public virtual void LoadData(Action<bool> whileLoaded)
    {
      var itemInfo = ItemInfoService;
      if (itemInfo != null && IsValid)
      {
        // The callback is always invoked exactly once, synchronously, with false for a missing or
        // invalid item.
        whileLoaded.Invoke(itemInfo.CanTreatAsData);
      }
      else
      {
        whileLoaded.Invoke(false);
      }
    }

    /// <summary>
    /// Gets the context menu items for this data pane item.
    /// </summary>
    public virtual IEnumerable<ShellCommandInstance> ContextMenuItems
    {
      get
      {
        // Items with no item info, such as group-by items, offer only expand and collapse.
        if (ItemInfoService == null)
        {
          return new List<ShellCommandInstance>
          {
            BuildBasicCommand(DataPaneViewModel.ExpandCommand),
            BuildBasicCommand(DataPaneViewModel.CollapseCommand)
          };
        }
        else
        {
          return new List<ShellCommandInstance>
          {
            BuildBasicCommand(DataPaneViewModel.ViewCommand),
            BuildBasicCommand(DataPaneViewModel.RenameItemCommand),
            BuildBasicCommand(DocumentCommands.Copy),
            BuildBasicCommand(DataPaneViewModel.ExportButtonContextMenuCommand),
            BuildBasicCommand(CommandHelpers.SeparatorItem),
            BuildBasicCommand(DataPaneViewModel.DeleteContextMenuCommand),
            BuildBasicCommand(CommandHelpers.SeparatorItem),
            BuildBasicCommand(DataPaneViewModel.ExpandCommand),
            BuildBasicCommand(DataPaneViewModel.CollapseCommand)
          };
        }
      }
    }

    /// <summary>
    /// Builds a basic command.
    /// </summary>
    /// <param name="command">Instance of ICommandEx.</param>
    /// <returns>Returns a shellCommandInstance defaulted to the ICommandEx.</returns>
    protected ShellCommandInstance BuildBasicCommand(ICommandEx command)
    {
      // An existing ShellCommandInstance is modified and returned, not copied. Its previous
      // parameter is kept inside the new BaseCommandParameter. Other commands get a new instance.
      var commandParameter = new BaseCommandParameter(command);
      if (command is ShellCommandInstance instance)
      {
        commandParameter.Parameter = instance.CommandParameter;
        instance.CommandParameter = commandParameter;
        return instance;
      }

      return new ShellCommandInstance(command, commandParameter);
    }

    protected void SortUsingSetting(PresentationConfigurationSetting setting)
    {
      // Recursion stops at leaves. Each level sorts its own children before its children sort
      // theirs.
      if (Children.Any())
      {
        SortChildren(setting);
        foreach (var item in Children)
        {
          item.SortUsingSetting(setting);
        }
      }
    }

    private void SortChildren(PresentationConfigurationSetting setting)
    {
      var list = new List<DataPaneItemViewModel>(Children);
      if (setting.SortByCriterion == SortByCriterion.Name)
      {
        list.Sort((t, o) => NaturalSort.Compare(t.DisplayName, o.DisplayName, StringComparison.CurrentCulture));
      }
      else if (Children.OfType<DataPaneSourceItemViewModel>().Any())
      {
        // Source items are sorted by the latest timestamp of their child items.
        list.Sort((t, o) => t.Children.Max(c => c.Timestamp).CompareTo(o.Children.Max(c => c.Timestamp)));
      }
      else
      {
        // Sort by time stamps only otherwise.
        list.Sort((t, o) => t.Timestamp.CompareTo(o.Timestamp));
      }

      // Reversing after an ascending sort gives descending order. Items that compare equal also
      // come out in reverse order.
      if (!setting.Ascending)
      {
        list.Reverse();
      }

      // Each pass puts list[count] at index count. The items placed earlier already fill
      // 0..count-1, so the found index is never below count. Children must not change while this
      // loop runs.
      for (int count = 0; count < list.Count; count++)
      {
        int previousIndex = Children.IndexOf(list[count]);
        Children.Move(previousIndex, count);
      }
    }

    private void OnDataItemInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case nameof(TDMSBaseProjectItemInfo.IsRecording):
          OnPropertyChanged(nameof(ShowRecordingIcon));
          break;
        case nameof(ItemInfoService.DisplayName):
          DisplayNameChanged();
          break;
      }
    }

    private void DisplayNameChanged()
    {
      OnPropertyChanged(nameof(ToolTip));
      OnPropertyChanged(nameof(DisplayName));

      // IsValid is re-raised so bindings re-read it. A cached false still stays false.
      OnPropertyChanged(nameof(IsValid));
    }

    private async Task EditExistingDocumentAsync(DataViewerDocument document, TDMSBaseProjectItemInfo itemInfo)
    {
      await document.Editors.OfType<DataViewerView>().First().RefreshAsync();
      itemInfo.AssociatedEnvoy?.EditDocument();
    }

    /// <summary>
    /// 2^30 * 4 = 4,294,967,296 bytes (4 GiB). Math.Pow returns a double, so it is cast to ulong
    /// before the multiply. Files larger than this are refused by EditDocument.
    /// </summary>
    private static readonly ulong _largestFileSizeAllowed = (ulong)Math.Pow(2, 30) * 4UL;
  }
}
