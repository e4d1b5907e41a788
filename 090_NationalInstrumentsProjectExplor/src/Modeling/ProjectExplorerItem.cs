using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.ProjectExplorer.ProjectFolder;
using IDataObject = System.Windows.IDataObject;
using DataObject = System.Windows.DataObject;

namespace NationalInstruments.ProjectExplorer.Modeling
{
	public class ProjectExplorerItem : INotifyPropertyChanged, IWeakEventListener, IProjectItemInfo, IProjectDragDropSupport, IProjectCopyPasteSupport, IProjectItemOverlaySupport
  {
    #region Properties

    ///<summary>
    ///Project Data Item Visual Model
    ///</summary>  
    public ProjectManager ProjectManager { get; internal set; }

    internal ProjectDataItem DataItem { get; set; }

    internal ObservableCollection<ProjectExplorerItem> ProjectItemChildren { get; set; }

    internal ProjectExplorerItem Parent { get; set; }

    public QualifiedName QualifiedName
    {
        get { return DataItem.QualifiedName; }
    }

    public ITransactionManager TransactionManager
    {
        get { return DataItem.TransactionManager; }
    }

    #endregion

    #region Construction and Destruction

    private const string DragDropDataFormatString = "ProjectItem";
    private const string DropInsertionIndexDataFormatString = "ProjectExplorerItemInsertionIndex";

    private Envoy _projectItem;

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
    internal ProjectExplorerItem(ProjectDataItem dataItem, ProjectManager projectManager)
    {
      ProjectItemChildren = new ObservableCollection<ProjectExplorerItem>();

      DataItem = dataItem;
      ProjectManager = projectManager;
      // The item registers itself before resolving its parent and its Envoy, so the map lookups
      // made by later children find it.
      projectManager.DataItemMap.Add(dataItem, this);

      // The parent's view-model must already be in DataItemMap, so parents have to be constructed
      // before their children.
      if (dataItem.Parent is ProjectDataItem)
      {
        Parent = ProjectManager.DataItemMap[dataItem.Parent as ProjectDataItem];
        Parent.ProjectItemChildren.Add(this);
      }
      else if (dataItem.Parent is ProjectDataManager)
      {
        // Data items directly under the ProjectDataManager become tree roots and have no Parent.
        projectManager.Roots.Add(this);
      }

      // Resolution may fail here, for example for embedded projects that are not open yet. The
      // Envoy getter retries it on demand.
      ResolveProjectItem();
    }

    /// <summary>
    /// Get the associated Envoy for this VM.
    /// 
    /// Since the Envoy isn't available for embedded projects until
    /// the project is opened, it is resolved on demand.
    /// </summary>
    internal Envoy Envoy
    {
      get
      {
        // While unresolved, every read calls Resolve again. A null result means the item has no
        // Envoy yet, and callers must handle that.
        if (_projectItem == null)
          ResolveProjectItem();
        return _projectItem;
      }
    }

    /// <summary>
    /// Resolves the associated Envoy from the project and starts listening to it.
    /// Always returns null.
    /// </summary>
    internal Envoy ResolveProjectItem()
    {

      // Resolution needs an associated project and takes the first match. A match that is not an
      // Envoy leaves the field null, so later Envoy reads try again.
      if (_projectItem == null && ProjectManager.AssociatedProject != null)
      {
        var scopedObject = ProjectManager.AssociatedProject.Resolve(DataItem.QualifiedName).FirstOrDefault();
        if (scopedObject != null)
        {
          _projectItem = scopedObject as Envoy;

          if (_projectItem != null)
          {
            // Listening starts only once an Envoy is found. StartListener's _listening flag
            // prevents registering twice.
            Init();
          }
        }
      }
      return null;
    }

    /// <summary>
    /// If the associated envoy for this VM is maybe null, 
    /// this is a safe way to check if the input envoy is this referenced VM
    /// </summary>
    /// <param name="projectItem"></param>
    /// <returns></returns>
    internal bool IsAssociatedWithThisProjectItem(Envoy projectItem)
    {
      // Compares the cached field directly, so unlike Envoy this never triggers resolution.
      return ReferenceEquals(_projectItem, projectItem);
    }
   
    /// <summary>
    /// Gets or sets the IsDirty state of the data item. The IsDirty state for a item
    /// is affected by the definition of the item that envoy points to.
    /// </summary>
    public bool IsDirty { get; internal set; }

  	/// <summary>
  	/// Transaction Manager for watching when IsDirtyChanged is fired to change the IsDirty value
  	/// </summary>
  	internal virtual ITransactionManager TransactionManagerForDirty
  	{
  		get
  		{
			// Only source file references with a loaded definition report a transaction manager.
			// Other items never have IsDirty set from a manager.
			if (Envoy is SourceFileReference && Envoy.Definition != null)
				return Envoy.Definition.TransactionManager;
  			return null;
  		}
  	}

    #endregion

    #region Property Notification

		/// <summary>
    /// Event Handler for when an Envoy or transaction manager PropertyChanged event is fired.
    /// </summary>
		/// <param name="managerType">Type of the weak event manager.</param>
    /// <param name="sender">Object whose property changed.</param>
		/// <param name="e">EventArgs.</param>
		/// <returns>True if the event was handled.</returns>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
    public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
    {
      if (managerType == typeof(PropertyChangedEventManager))
      {
      	// Transaction managers are tested before Envoys. Events from other managers or senders
      	// return false, meaning they are not handled.
      	if (sender is ITransactionManager)
      	{
      		OnTransactionManagerPropertyChanged(sender, (PropertyChangedEventArgs) e);
      		return true;
      	}
        if (sender is Envoy)
        {
        	OnEnvoyPropertyChanged(this, (PropertyChangedEventArgs) e);
					return true;
        }
       }
      return false;
    }

  	private double _opacity = 1.0;
  	private bool _listening;
  	private bool _hidden;
  	private bool _isSelected;
  	private bool _expanded;
  	private bool _isInCutState = false;

  	/// <summary>
  	/// Property changed event for manual notifications.
  	/// </summary>
#pragma warning disable 0067
  	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
  	public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 0067

  	/// <summary>
  	/// Fire PropertyChanged events.
  	/// </summary>
  	/// <param name="name">Name</param>
  	public void OnPropertyChanged(string name)
  	{
  		PropertyChangedEventHandler handler = PropertyChanged;
  		if (handler != null)
  			handler(this, new PropertyChangedEventArgs(name));
  	}

    #endregion

    #region IProjectItem members

    /// <summary>
    /// Gets the display name of the project item, falling back to the leaf of
    /// its qualified name. A marker is appended when the item is dirty.
    /// </summary>
    public string DisplayName
    {
      get
      {
        string name;
        var service = GetItemInfoService();
        if (service != null)
          name = service.DisplayName;
        else
          name = DataItem.QualifiedName.Leaf;
        // For example, a dirty item with the name "Main" displays as "Main *".
        if (IsDirty)
          name += " *";
        return name;
      }
    }

    /// <summary>
    /// Gets the icon for the project item.
    /// </summary>
    public ImageSource Icon
    {
      get
      {
        var service = GetItemInfoService();
        if (service != null)
          return service.Icon;
        return null;
      }
    }

    /// <summary>
    /// Gets or sets whether or not the data item is hidden.
    /// Hidden is not expected to be persisted and defaults to false.
    /// </summary>
    public bool Hidden
    {
      get
      {
        // When a service exists, its value overwrites the backing field. The internal setter only
        // has a lasting effect while no info service is available.
        IProjectItemInfo projectItemInfo = GetItemInfoService();
        if (projectItemInfo != null)
          _hidden = projectItemInfo.Hidden;

        return _hidden;
      }
      internal set
      {
        _hidden = value;
        OnPropertyChanged("Hidden");
      }
    }

    /// <summary>
    /// Gets the full path of the data item.
    /// </summary>
    public string FullPath
    {
      get
      {
        var service = GetItemInfoService();
        if (service != null)
          return service.FullPath;
        return string.Empty;
      }
    }

    /// <summary>
    /// Gets whether or not the data item may have children.
    /// </summary>
    public bool CanHaveChildren
    {
      get
      {
        var service = GetItemInfoService();
        return service != null && service.CanHaveChildren;
      }
    }

    /// <summary>
    /// Gets whether or not you can add children to the data item.
    /// </summary>
    public bool CanAddChildren
    {
      get
      {
        var service = GetItemInfoService();
        return service != null && service.CanAddChildren;
      }
    }

    /// <summary>
    /// Indicates whether or not the item may be renamed.
    /// </summary>
    /// <returns></returns>
    public bool CanRename()
    {
      var service = GetItemInfoService();
      return service != null && service.CanRename();
    }

    /// <summary>
    /// Called when the item is renamed.
    /// </summary>
    /// <param name="name"></param>
    public void OnRename(string name)
    {
      var service = GetItemInfoService();
      if (service != null)
        service.OnRename(name);
    }
    
    /// <summary>
    /// Called when the item is expanded or collapsed.
    /// </summary>
    /// <param name="isExpanded"></param>
    public void OnExpanded(bool isExpanded)
    {
      var service = GetItemInfoService();
      if (service != null)
        service.OnExpanded(isExpanded);
    }

    public void EditDocument()
    {
      var itemInfo = GetItemInfoService();
      if (itemInfo != null)
        itemInfo.EditDocument();
    }

    /// <summary>
    /// Gets or sets whether or not the item is selected.
    /// </summary>
    public bool IsSelected
    {
      get
      {
        return _isSelected;
      }
      set
      {
        _isSelected = value;
        OnPropertyChanged("IsSelected");
      }
    }

    /// <summary>
    /// Gets or sets whether or not the item is expanded.
    /// </summary>
    public bool Expanded
    {
      get
      {
        return _expanded;
      }
      set
      {
        // A notification is raised only on a real change, whereas IsSelected notifies on every
        // set.
        if (_expanded != value)
        {
          _expanded = value;
          OnPropertyChanged("Expanded");
        }
      }
    }

    public void ExpandAll(bool expand)
      {
        Expanded = expand;
        // Applies the state recursively to the whole subtree below this item.
        foreach (var child in ProjectItemChildren)
          child.ExpandAll(expand);
    }

    public double Opacity
    {
        set { _opacity = value; }
        get { return _opacity; }
    }

    #endregion

    #region ICollectionView Support


    /// <summary>
    /// Creates and caches a CollectionViewSource for this object.
    /// </summary>
    private void CreateCollectionView()
    {
      if (_collectionViewSource == null)
      {
        _collectionViewSource = new CollectionViewSource();
        _collectionViewSource.Source = ProjectItemChildren;
        // Sorting is applied when the view is first created. Before that, UpdateSort does nothing
        // because there is no view source.
        UpdateSort();
      }
    }

    /// <summary>
    /// Refresh collection view
    /// </summary>
    private void RefreshCollectionView()
    {
      if (_collectionViewSource != null)
      {
        // Custom order is the underlying order itself, so a refresh is only needed when sort
        // descriptions are present.
        if (_collectionViewSource.SortDescriptions.Count > 0)
          _collectionViewSource.View.Refresh();
      }
    }

    /// <summary>
    /// Gets the index of the child item in the collection view
    /// </summary>
    /// <param name="childItem"></param>
    /// <returns></returns>
    public int IndexOfItem(ProjectExplorerItem childItem)
    {
      // With sorting, the index is the position in the sorted view. A new list is built on every
      // call. With Custom order, or before any view exists, the index comes from
      // ProjectItemChildren.
      if (_collectionViewSource != null && ActualSortType != ContainerSortType.Custom)
        return _collectionViewSource.View.Cast<ProjectExplorerItem>().ToList().IndexOf(childItem);

      return ProjectItemChildren.IndexOf(childItem);
    }
    #endregion

    /// <summary>
    /// Forces a recalculation of the item.
    /// </summary>
    public void Refresh()
    {
      // FullPath is not re-raised here. It is only raised when StoragePath changes.
      OnPropertyChanged("Hidden");
      OnPropertyChanged("DisplayName");
      OnPropertyChanged("Icon");
      OnPropertyChanged("TopLeftOverlay");
      OnPropertyChanged("TopRightOverlay");
      OnPropertyChanged("BottomLeftOverlay");
      OnPropertyChanged("BottomRightOverlay");
    }

    #region Sorting

    public ContainerSortType SortType
    {
      get { return DataItem.SortType;  }
      internal set { DataItem.SortType =  value;  }
    }

    public ContainerSortType ActualSortType { 
      get
      {
        // SameAsParent resolves up the parent chain. A root set to SameAsParent returns
        // SameAsParent itself, which UpdateSort treats as neither ByName nor Custom.
        if (SortType == ContainerSortType.SameAsParent && Parent != null)
          return Parent.ActualSortType;

        return SortType;
      }
    }

    public void UpdateSortType(ContainerSortType sortType)
    {
      if (SortType != sortType)
      {
        SortType = sortType;
        UpdateSort();
        if (ProjectManager.ProjectDataManager.TransactionManager != null)
        {
          // Changing the sort type marks the project data as having unsaved changes.
          ProjectManager.ProjectDataManager.TransactionManager.DefaultDirtyState = true;
        }
      }
    }

    /// <summary>
    /// For internal use only.
    /// Gets the name to use for sorting this item. When SortType is ByName,
    /// the collection view will use this value to sort by.
    /// </summary>
    public virtual string SortName
    {
      get
      {
        // Every base item sorts by the same "_item:" prefix followed by its qualified name. The
        // member is virtual so that derived items can supply another key.
        return "_item:" + DataItem.QualifiedName;
      }
    }

    private void UpdateSort()
    {
      if (_collectionViewSource != null)
      {
        switch (ActualSortType)
        {
          case ContainerSortType.ByName:
            _collectionViewSource.SortDescriptions.Add(new SortDescription("SortName", ListSortDirection.Ascending));
            break;
          case ContainerSortType.Custom:
            // SortChildren must run before the sort descriptions are cleared. It copies the sorted
            // view order into ProjectItemChildren, so that order survives as the custom order.
            // Clearing first would lose it.
            SortChildren();
            _collectionViewSource.SortDescriptions.Clear();
            break;
        }
        // Children that inherit the sort type follow this item's change. Sort types other than
        // ByName and Custom leave the descriptions untouched.
        foreach (var child in ProjectItemChildren)
        {
          if (child.SortType == ContainerSortType.SameAsParent)
            child.UpdateSort();
        }
      }
    }

    private void SortChildren()
    {
      // This only runs when the view is actually sorted. Without sort descriptions, the view order
      // already equals the underlying order.
      if (_collectionViewSource != null && _collectionViewSource.SortDescriptions.Count > 0)
      {
        List<ProjectExplorerItem> sortedChildren = new List<ProjectExplorerItem>();
        // The view is copied to a list before ProjectItemChildren is cleared, because the view is
        // built on that collection and would empty with it.
        foreach (ProjectExplorerItem childProjectItem in _collectionViewSource.View)
          sortedChildren.Add(childProjectItem);

        ProjectItemChildren.Clear();
        foreach (ProjectExplorerItem childProjectItem in sortedChildren)
          ProjectItemChildren.Add(childProjectItem);
      }
    }

	  #endregion
	

    /// <summary>
    /// Creates dragdrop data for the data item.
    /// </summary>
    /// <returns></returns>
    public IDataObject CreateDragDropData()
    {
      var dragDropData = new DataObject(DragDropDataFormatString,this);
      AddMergeScriptData(dragDropData);
      return dragDropData;
    }

    /// <summary>
    /// Adds merge script data for this item into dragDropData.
    /// </summary>
    /// <param name="data">The IData to add merge script data to.</param>
    internal void AddMergeScriptData(IDataObject data)
    {
      var script = GetMergeScriptData();
      // An empty or null script adds nothing. A non-empty script is stored under the System.String
      // format name.
      if (!string.IsNullOrEmpty(script))
        data.SetData(typeof (string).FullName, script);
    }

    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
    public string GetMergeScriptData()
    {
        // Uses the field rather than Envoy, so no resolution is attempted. An unresolved item
        // yields an empty string.
        if (_projectItem != null)
        {
            // Only consider ancestors that are Envoys
            List<Envoy> ancestorEnvoys = new List<Envoy>();
            // Ancestors are collected nearest first, so the nearest Envoy ancestor that provides
            // child merge data wins.
            Element ancestor = _projectItem.Parent;
            while (ancestor != null)
            {
                Envoy ancestorEnvoy = ancestor as Envoy;
                if (ancestorEnvoy != null)
                    ancestorEnvoys.Add(ancestorEnvoy);
                ancestor = ancestor.Parent;
            }

            IProvideMergeScriptDataForChildren ancestorMergeScriptData = null;
            foreach (Envoy ancestorEnvoy in ancestorEnvoys)
            {
                IEnumerable<IProvideMergeScriptDataForChildren> mergeScriptDataHosts = ancestorEnvoy.QueryService<IProvideMergeScriptDataForChildren>();
                if (mergeScriptDataHosts != null && mergeScriptDataHosts.Count() > 0)
                {
                    ancestorMergeScriptData = mergeScriptDataHosts.First();
                    break;
                }
            }

            // An ancestor's provider takes precedence over the item's own IProvideMergeScriptData.
            if (ancestorMergeScriptData != null)
                return ancestorMergeScriptData.GetMergeScriptDataForItem(Envoy);
            else
            {
                IEnumerable<IProvideMergeScriptData> mergeScriptDataHosts = Envoy.QueryService<IProvideMergeScriptData>();
                if (mergeScriptDataHosts != null && mergeScriptDataHosts.Count() > 0)
                {
                    IProvideMergeScriptData mergeScriptDataHost = mergeScriptDataHosts.First();
                    return mergeScriptDataHost.MergeScriptData;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Gets the IProjectDragDropSupport service provided by the referenced envoy that supports drag and drop
    /// </summary>
    /// <returns></returns>
    internal IProjectDragDropSupport GetDragDropService()
    {
      if (Envoy != null)
      {
        return Envoy.QueryService<IProjectDragDropSupport>().FirstOrDefault();
      }
      return null;
    }

    internal IProjectCopyPasteSupport GetCopyPasteService()
    {
      if(Envoy != null)
      {
        return Envoy.QueryService<IProjectCopyPasteSupport>().FirstOrDefault();
      }
      return null;
    }

    /// <summary>
    /// Gets the IProjectItemInfo service provided by the referenced envoy
    /// </summary>
    /// <returns></returns>
    internal IProjectItemInfo GetItemInfoService()
    {
      if (Envoy != null)
      {
        return Envoy.QueryService<IProjectItemInfo>().FirstOrDefault();
      }
      return null;
    }

    /// <summary>
    /// Creates the drop insertion index data. 
    /// </summary>
    /// <param name="dropData">The drop items data.</param>
    /// <param name="insertionIndex">Index of the insertion.</param>
    public static void AddDropInsertionIndexData(IDataObject dropData, int insertionIndex)
    {
      dropData.SetData(DropInsertionIndexDataFormatString, insertionIndex);
    }

    /// <summary>
    /// Gets the ProjectExplorerItem object that was drag and dropped
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static ProjectExplorerItem GetDragDropData(IDataObject data)
    {
      return data.GetData(DragDropDataFormatString) as ProjectExplorerItem;
    }

    /// <summary>
    /// Gets the clipboard or drag & drop insertion index
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int GetDropInsertionIndexData(IDataObject data)
    {
      // This is an unboxing cast, so the data must hold an int under this format, or the call
      // throws.
      return (int)data.GetData(DropInsertionIndexDataFormatString);
    }

    #region Cut Copy Paste Extension

    internal static string ClipboardTextPrefix = "ProjectItem:";

    /// <summary>
    /// Get and set I sInCutState for the item
    /// </summary>
    public bool IsInCutState
    {
      get { return _isInCutState; }
      set 
      {
        // The guard keeps ProjectItemCutStateList free of duplicates and keeps it in step with the
        // dimmed opacity.
        if (_isInCutState != value)
        {
          _isInCutState = value;
          if (_isInCutState)
          {
            //Put this item to the list
            this.ProjectManager.ProjectItemCutStateList.Add(this);
            //gray out the control
            this.GrayOutItemControl(true);
          }
          else
          {
            this.ProjectManager.ProjectItemCutStateList.Remove(this);
            this.GrayOutItemControl(false);
          }
        }
      }
    }

    /// <summary>
    /// Gray out the control to indicate the item has been selected by cut operation
    /// </summary>
    /// <param name="grayOut"></param>
    private void GrayOutItemControl(bool grayOut)
    {
      if (grayOut)
      {
        Opacity = 0.5;
      }
      else
      {
        Opacity = 1;
      }
      // The Opacity setter raises no notification itself, so it is raised here.
      OnPropertyChanged("Opacity");
    }

    /// <summary>
    /// Puts the item's qualified name on the clipboard
    /// </summary>
    public void SetClipboardText()
    {
      // The text is "ProjectItem:" followed by the qualified name.
      PlatformClipboard.SetText(ClipboardTextPrefix + this.DataItem.QualifiedName.ToString());
    }

  	internal void CopyItemHierarchy(ProjectExplorerItem projectItem)
    {
      SourceFileReference sourceFileRef = projectItem.Envoy as SourceFileReference;
      var folderData = projectItem.Envoy.Definition as ProjectFolderData;
      // Only source file references and project folders are copied. Other item kinds are ignored,
      // with their subtrees.
      if (sourceFileRef != null || folderData != null)
      {
        Envoy destEnvoy = null;
        if (sourceFileRef != null)
        {
          destEnvoy = Envoy.Project.AddNewSourceFileReference(sourceFileRef.DocumentTypeIdentifier, sourceFileRef.Name);
        }
        else
        {
          destEnvoy = Envoy.Project.AddNewEmbeddedProjectReference("NationalInstruments.ProjectExplorer.ProjectFolder.ProjectFolderData", folderData.Name);
          (destEnvoy.Definition as ProjectFolderData).Init(ProjectFolderContainerType.Folder);
        }

        // Make a list for items so we don't keep executing children code.
        List<ProjectExplorerItem> copyItems = new List<ProjectExplorerItem>();
        foreach (ProjectExplorerItem item in projectItem.ProjectItemChildren)
        {
          copyItems.Add(item);
        }

        ProjectExplorerItem destItem = ProjectManager.CreateProjectItem(destEnvoy, null);
        foreach (ProjectExplorerItem child in copyItems)
        {
          IProjectCopyPasteSupport copyPaste = child.GetCopyPasteService();
          // Children without a copy-paste service are skipped together with everything below them.
          if (copyPaste != null)
          {
            destItem.CopyItemHierarchy(child);
          }
        }
        // The finished copy is appended under this item.
        Move(destItem, Expanded);
      }
    }
    #endregion

    /// <summary>
    /// Asks whether this item can be dragged.
    /// </summary>
    /// <returns></returns>
    public bool CanDrag()
    {
      var service = GetDragDropService();
      return service != null && service.CanDrag();
    }

    /// <summary>
    /// Called when a drag&drop event is initiated with this item. Implementors should add appropriate data to IProjectParams.DragDropData.
    /// </summary>
    /// <param name="dragData"></param>
    public void OnDrag( IDataObject dragData)
    {
      var service = GetDragDropService();
      if (service != null)
        service.OnDrag(dragData);
    }

    /// <summary>
    ///  Asks whether a drop is valid on this item.
    /// </summary>
    /// <param name="dropItemData"></param>
    /// <returns></returns>
    public bool CanDrop(IDataObject dropItemData)
    {
      var service = GetDragDropService();
      if (service != null)
      {
        ProjectExplorerItem projectItem = GetDragDropData(dropItemData);
        // Rejects drops whose data carries no ProjectExplorerItem, or whose item's Envoy has no
        // drag-drop service, before the target service is asked.
        if (projectItem != null && projectItem.GetDragDropService() != null)
          return service.CanDrop(dropItemData);
      }
      return false;
    }

    /// <summary>
    /// Called for the target of a drop event when the drop occurs.
    /// </summary>
    /// <param name="dropItemData"></param>
    public void OnDrop(IDataObject dropItemData)
    {
      var service = GetDragDropService();
      if (service != null)
        service.OnDrop(dropItemData);
    }

    /// <summary>
    /// Asks whether the item can be copied.
    /// </summary>
    /// <returns></returns>
    public bool CanCopy()
    {
      var service = GetCopyPasteService();
      // DisableCutCopyPasteSupport on the ProjectManager overrides whatever the service reports.
      return service != null && !ProjectManager.DisableCutCopyPasteSupport && service.CanCopy();
    }

    /// <summary>
    /// Called when the user issues a Copy command.
    /// </summary>
    public void OnCopy()
    {
      var service = GetCopyPasteService();
      if (service != null && !ProjectManager.DisableCutCopyPasteSupport)
        service.OnCopy();
    }

    /// <summary>
    /// Asks whether the item can be cut.
    /// </summary>
    /// <returns></returns>
    public bool CanCut()
    {
      var service = GetCopyPasteService();
      return service != null && !ProjectManager.DisableCutCopyPasteSupport && service.CanCut();
    }

    /// <summary>
    /// Called when the user issues a cut command.
    /// </summary>
    public void OnCut()
    {
      var service = GetCopyPasteService();
      if (service != null && !ProjectManager.DisableCutCopyPasteSupport)
        service.OnCut();
    }

    /// <summary>
    /// Asks whether the item can be pasted.
    /// </summary>
    /// <returns></returns>
    public bool CanPaste()
    {
      var service = GetCopyPasteService();
      return service != null && !ProjectManager.DisableCutCopyPasteSupport && service.CanPaste();
    }

    /// <summary>
    /// Called when the user issues a paste command
    /// </summary>
    public void OnPaste()
    {
      var service = GetCopyPasteService();
      if (service != null && !ProjectManager.DisableCutCopyPasteSupport)
        service.OnPaste();
    }

  	/// <summary>
  	/// Gets the overlay for the item's Envoy
  	/// </summary>
  	public ImageSource TopLeftOverlay
  	{
  		get
  		{
  			if (Envoy != null)
				{
					var overlay = Envoy.QueryService<IProjectItemOverlaySupport>();
					if (overlay != null && overlay.Count() > 0)
					{
						// The first overlay service with a non-null image for this corner wins.
						// Each corner is chosen independently, so different services may supply
						// different corners.
						foreach (var item in overlay)
						{
							if (item.TopLeftOverlay != null)
								return item.TopLeftOverlay;
						}
					}
				}
  			return null;
  		}
  	}

  	/// <summary>
  	/// Gets the overlay for the item's Envoy
  	/// </summary>
  	public ImageSource TopRightOverlay
  	{
  		get
  		{
  			if (Envoy != null)
  			{
  				var overlay = Envoy.QueryService<IProjectItemOverlaySupport>();
  				if (overlay != null && overlay.Count() > 0)
  				{
  					foreach (var item in overlay)
  					{
  						if (item.TopRightOverlay != null)
  							return item.TopRightOverlay;
  					}
  				}
  			}
  			return null;
  		}
  	}
	/// <summary>
  	/// Gets the overlay for the item's Envoy
  	/// </summary>
  	public ImageSource BottomLeftOverlay
  	{
  		get
  		{
  			if (Envoy != null)
  			{
  				var overlay = Envoy.QueryService<IProjectItemOverlaySupport>();
  				if (overlay != null && overlay.Count() > 0)
  				{
  					foreach (var item in overlay)
  					{
  						if (item.BottomLeftOverlay != null)
  							return item.BottomLeftOverlay;
  					}
  				}
  			}
  			return null;
  		}
  	}

  	/// <summary>
  	/// Gets the overlay for the item's Envoy
  	/// </summary>
  	public ImageSource BottomRightOverlay
  	{
  		get
  		{
  			if (Envoy != null)
  			{
  				var overlay = Envoy.QueryService<IProjectItemOverlaySupport>();
  				if (overlay != null && overlay.Count() > 0)
  				{
  					foreach (var item in overlay)
  					{
  						if (item.BottomRightOverlay != null)
  							return item.BottomRightOverlay;
  					}
  				}
  			}
  			return null;
  		}
  	}


    #region Children and Hierarchy

    private CollectionViewSource _collectionViewSource;

    /// <summary>
    /// Gets the ICollectionView that represents the children of this project item.
    /// </summary>
    public ICollectionView Children
    {
      get
      {
        if (_collectionViewSource == null)
          CreateCollectionView();
          return _collectionViewSource.View;
      }
    }
    
    /// <summary>
    /// Asks whether this is a direct child of the specified item
    /// </summary>
    /// <param name="parentItem"></param>
    /// <returns></returns>
    public bool IsChildOf(ProjectExplorerItem parentItem)
    {
      return ReferenceEquals(Parent, parentItem);
    }

    /// <summary>
    /// Asks whether this is a descendant of the specified item
    /// </summary>
    /// <param name="parentItem"></param>
    /// <returns></returns>
    public bool IsDescendantOf(ProjectExplorerItem parentItem)
    {
      return parentItem.DataItem.GetDescendantsBreadthFirst().OfType<ProjectDataItem>().Where(item => ReferenceEquals(item, DataItem)).Count() != 0;
    }

    #endregion

  	#region Delete, Remove, Move and InsertItem
    /// <summary>
    /// Deletes the document referenced by the item's Envoy
    /// </summary>
    /// <param name="prompt"></param>
    public void Delete(bool prompt)
    {
      if (Envoy != null)
      {
        SourceFileReference sourceFileRef = Envoy as SourceFileReference;
        Document doc = null;
        // Only loaded source file references have a document to delete. Any other item is left
        // untouched.
        if (sourceFileRef != null && sourceFileRef.ReferencedFileLoaded)
        {
          doc = ProjectManager.ProjectDataManager.DocumentManager.ActiveProject.GetDocument(sourceFileRef.ReferencedFile);
        }

        if(doc != null)
        {
          doc.Delete(prompt, null, null);
        }
      }
    }

    /// <summary>
    /// Removes this data item from everything, including the parent and project item, if applicable.
    /// </summary>
    public void Remove()
    {
      RemoveInternal(true);
    }

    internal void RemoveInternal(bool removeFromProject)
    {
      // The root has no Parent and cannot be removed, so this throws.
      if (Parent != null)
      {
        List<Envoy> envoysToRemove = null;
        // envoysToRemove stays null when the caller only detaches the tree and keeps the project
        // references.
        if (removeFromProject)
          envoysToRemove = new List<Envoy>();

        Parent.ProjectItemChildren.Remove(this);
        // Walks this item and all its descendants. Each view-model is detached, stops listening
        // and leaves DataItemMap. Its Envoy is read before the entry is removed, because the map
        // lookup is no longer possible afterwards.
        foreach (ProjectDataItem dataItem in DataItem.GetSelfAndDescendantsBreadthFirst().OfType<ProjectDataItem>())
        {
          if (removeFromProject)
          {
            Envoy envoy = ProjectManager.DataItemMap[dataItem].Envoy;
            if (envoy != null)
              envoysToRemove.Add(envoy);
          }
          ProjectManager.DataItemMap[dataItem].Parent = null;
          ProjectManager.DataItemMap[dataItem].Uninit();
          ProjectManager.DataItemMap.Remove(dataItem);
        }
        IActiveTransaction removeTransaction = null;
        // A transaction is begun here only when the manager reports ShouldBeginTransaction. Otherwise
        // RemoveItem runs without one being opened by this method.
        if (DataItem.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction)
          removeTransaction = DataItem.TransactionManager.BeginTransaction("Remove data item", TransactionPurpose.User);
			
        DataItem.RemoveItem();
        if (removeTransaction != null)
          removeTransaction.Commit();

        // Remove Envoys from the project
        if (envoysToRemove != null && envoysToRemove.Count > 0)
        {
          foreach (Envoy envoy in envoysToRemove)
            RemoveItemFromProject(envoy);
        }
      }
      else
        throw new InvalidOperationException("Cannot call Remove() on the root item");
    }

    private void RemoveItemFromProject(Envoy item)
    {
    	SourceFileReference sourceFileRef = item as SourceFileReference;
		Document doc = null;
		if (sourceFileRef != null && sourceFileRef.ReferencedFileLoaded)
		{
			doc = ProjectManager.ProjectDataManager.DocumentManager.ActiveProject.GetDocument(sourceFileRef.ReferencedFile);
		}

		// A loaded document is closed first. The reference is removed from the project only in the
		// callback, and only when the close succeeds, so a cancelled close keeps the item in the
		// project.
		if(doc != null)
		{
    		ProjectManager.ProjectDataManager.DocumentManager.CloseDocument(doc,true,success => {if (success) sourceFileRef.RemoveFromProject();});
		}
		else
		{
    		item.RemoveFromProject();
		}
    }

    /// <summary>
    /// Moves the specified item to this item, appending it at the end of the list of children.
    /// </summary>
    /// <param name="itemToMove"></param>
    public void Move(ProjectExplorerItem itemToMove, bool expand)
    {
      InsertItem(-1, itemToMove, expand);
    }

    /// <summary>
    /// Inserts the specified item as a child of this item at the specified index.
    /// </summary>
    /// <param name="insertionIndex"></param>
    /// <param name="childItem"></param>
    public void InsertItem(int insertionIndex, ProjectExplorerItem childItem, bool expand)
    {
      int newInsertIndex = insertionIndex;

      // An index of -1 or one past the end means append. When the child already sits in this list,
      // it is removed before it is reinserted, so the last valid slot is Count-1. For example,
      // with 3 children including this child, appending gives index 2: after the removal 2 items
      // remain, and inserting at 2 puts the child last.
      if (newInsertIndex == -1 || newInsertIndex >= ProjectItemChildren.Count)
      {
        if (childItem.IsChildOf(this))
          newInsertIndex = ProjectItemChildren.Count-1;
        else
          newInsertIndex = ProjectItemChildren.Count;
      }

      // If the child is already at the target position, nothing changes. IndexOfItem reports the
      // position in the sorted view unless sorting is Custom, so this compares against what is
      // shown.
      if (childItem.IsChildOf(this) && IndexOfItem(childItem) == newInsertIndex)
        return;

      // This is captured before re-parenting because a SameAsParent child takes its effective sort
      // type from whichever parent it has.
      var originalChildActualSortType = childItem.ActualSortType;
      // An explicit index only means something in unsorted order. The currently shown sorted order
      // is first copied into the underlying list, then the container switches to Custom. Only then
      // does the index match what the user saw. Move passes -1 and keeps the existing sort.
      if (ActualSortType != ContainerSortType.Custom && insertionIndex != -1)
      {
        SortChildren();
        SortType = ContainerSortType.Custom;
        UpdateSort();
      }

      if (!childItem.IsChildOf(this))
      {
        // The data model is re-parented first, and the view-model lists follow. The old parent
        // loses the child from its visible children.
        DataItem.Children.Add(childItem.DataItem);

        if (childItem.Parent != null)
          childItem.Parent.ProjectItemChildren.Remove(childItem);

        childItem.Parent = this;
      }
      else
        ProjectItemChildren.Remove(childItem);
      
      // In the same-parent case the child was removed just above, so this insert never duplicates
      // it.
      ProjectItemChildren.Insert(newInsertIndex, childItem);

      if (expand != Expanded)
        Expanded = expand;

      // The child's view is re-sorted only when re-parenting changed its effective sort type.
      if (originalChildActualSortType != childItem.ActualSortType)
        childItem.UpdateSort();

    }

    #endregion

    #region Envoy Property Change Notification

    /// <summary>
    /// Event handler to hookup to Envoy property changed event
    /// so that we can update ourselves if things change
    /// </summary>
    /// <param name="sender">Envoy</param>
    /// <param name="e">PropertyChangedEventArgs</param>
    void OnEnvoyPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Name")
      {
        // The name is updated only when it really differs, which avoids redundant notifications.
        // The parent view is refreshed because SortName is built from QualifiedName.
        if (Envoy != null && !DataItem.QualifiedName.Equals(Envoy.Name))
        {
          DataItem.QualifiedName = Envoy.Name;
          OnPropertyChanged("DisplayName");
          if (Parent != null)
            Parent.RefreshCollectionView();
        }
      }
      else if (e.PropertyName == "StoragePath")
      {
        OnPropertyChanged("FullPath");
      }
      else if (e.PropertyName == "ReferencedFile")
      {
        // Start listening to changes coming from the transaction manager of the referenced file
        SourceFileReference sourceFileRef = Envoy as SourceFileReference;
        if (sourceFileRef != null && sourceFileRef.ReferencedFileLoaded)
        {
          // Once the referenced file is loaded, its transaction manager is also listened to, so
          // dirty changes reach this item.
          PropertyChangedEventManager.AddListener(sourceFileRef.ReferencedFile.TransactionManager, this, String.Empty);
        }
        OnPropertyChanged("DisplayName");
      }
    }

    #endregion

    /// <summary>
    /// Updates the IsDirty state when the dirty state of the transaction manager changes
    /// </summary>
    void OnTransactionManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    	// The dirty state is read from TransactionManagerForDirty rather than from the sender, so
    	// an event from any listened manager triggers a refresh of it.
    	if (e.PropertyName == "IsDirty" && TransactionManagerForDirty != null)
    	{
			IsDirty = TransactionManagerForDirty.IsDirty;
			OnPropertyChanged("DisplayName");
    	}
    }

    #region Uninit and Init from envoy
	
    private void StartListener()
    {
      // The _listening flag keeps the Envoy and the manager from being registered twice.
      if (!_listening && _projectItem != null)
      {
    	  _listening = true;
      	PropertyChangedEventManager.AddListener(_projectItem, this, String.Empty);
			if (TransactionManagerForDirty != null)
				PropertyChangedEventManager.AddListener(TransactionManagerForDirty, this, String.Empty);
      }
    }

    void Init()
    {
      StartListener();
    }

    void Uninit()
    {
      if (_listening && _projectItem != null)
      {
        PropertyChangedEventManager.RemoveListener(_projectItem, this, String.Empty);
				if (TransactionManagerForDirty != null)
					PropertyChangedEventManager.RemoveListener(TransactionManagerForDirty, this, String.Empty);
				_listening = false;
      }
    }
    #endregion
  }
}
