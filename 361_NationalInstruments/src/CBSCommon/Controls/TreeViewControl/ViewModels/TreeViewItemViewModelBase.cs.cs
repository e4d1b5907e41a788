using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels
{
    /// <summary>
    /// Base class for the TreeViewItemViewModel. Implements ITreeViewItem.
    /// </summary>
    public abstract class TreeViewItemViewModelBase : ViewModelBase, ITreeViewItem
    {
        #region Private Data Members

        private bool _isExpanded;
        /// <summary>
        /// Items start enabled; the other flags start false.
        /// </summary>
        private bool _isEnabled = true;
        private bool _isSelected;

        #endregion

        /// <summary>
        /// TreeViewItemViewModelBase constructor, stores the object associated
        /// with the TreeViewItemViewModel
        /// </summary>
        /// <param name="tag">The object associated with the TreeViewItemViewModel</param>
        protected TreeViewItemViewModelBase(object tag)
        {
            Tag = tag;
        }

        #region Public Properties

        /// <summary>
        /// The display name of the TreeViewItemViewModel
        /// </summary>
        public abstract string DisplayName { get; set; }

        /// <summary>
        /// The object associated with the TreeViewItemViewModel
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// The parent of the item. Null for the topmost element.
        /// Needed so we know how to delete an item, rename it, etc.
        /// See <see cref="ITreeViewItem.Parent"/>
        /// </summary>
        public abstract ITreeViewItems Parent { get; set; }

        #endregion

        #region ITreeViewItem Implementation
        /// <summary>
        /// <see cref="ITreeViewItem.IsExpanded"/>
        /// </summary>
        public virtual bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Each setter raises a change notification only on a real change, so bindings do
                // not loop when a value is set back to itself.
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    NotifyPropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// <see cref="ITreeViewItem.IsEnabled"/>
        /// </summary>
        public virtual bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                    NotifyPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// <see cref="ITreeViewItem.IsSelected"/>
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (value != _isSelected)
                {
                    _isSelected = value;
                    NotifyPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// <see cref="ITreeViewItem.Accept"/>
        /// </summary>
        public virtual void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// The item's services (<see cref="IServiceAggregator"/>), held in a <see cref="ServiceAggregator"/>.
        /// </summary>
        private readonly ServiceAggregator _services = new ServiceAggregator();

        public QueryResult<T> QueryService<T>() where T : class => _services.QueryService<T>();

        public void AttachService(object service) => _services.AttachService(service);

        public bool RemoveService(object service) => _services.RemoveService(service);

        public int RemoveAll(Predicate<object> match) => _services.RemoveAll(match);

        public void SetService<T>(object service) where T : class => _services.SetService<T>(service);

        /// <summary>
        /// <see cref="ITreeViewItem.GetElements"/>
        /// </summary>
        public virtual IEnumerable<ITreeViewItem> GetElements()
        {
            // A leaf yields only itself; subclasses with children add their descendants after it.
            yield return this;
        }
        #endregion
    }

    /// <summary>
    /// A default implementation of the TreeViewItemViewModel. Used by
    /// most subclasses as the base ViewModel for the TreeViewItem
    /// </summary>
    public class TreeViewItemViewModel : TreeViewItemViewModelBase, ITreeViewItems
    {
        #region Private Data Members
        private string _displayName;
        private ITreeViewItems _parent;
        #endregion

        #region Implementations
        private QueryResult<Services.IDisplayInfoService> _displayInfoService;
        private QueryResult<Services.IDragDropSupport> _dragDropSupport;
        #endregion

        /// <summary>
        /// Constructs the TreeViewItemViewModel, all TreeViewItemViewModels not at the top
        /// of the hierarchy must have a parent.
        /// </summary>
        /// <param name="tag">The object associated with the TreeViewItemViewModel</param>
        /// <param name="displayName">The display name of the TreeViewItemViewModel</param>
        /// <param name="parent">Null, or the parent</param>
        public TreeViewItemViewModel(object tag, string displayName, ITreeViewItems parent)
            : base(tag)
        {
            _displayName = displayName;
            Children = new ObservableCollection<TreeViewItemViewModel>();
            _parent = parent;

            // Services are looked up once in the constructor, so providers that are added later
            // are never seen by this item.
            QueryServices();
        }

        #region Public Methods
        /// <summary>
        /// <see cref="ITreeViewItem.Children"/>
        /// </summary>
        public ObservableCollection<TreeViewItemViewModel> Children { get; }

        /// <summary>
        /// <see cref="ITreeViewItem.DisplayName"/>
        /// </summary>
        public override string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (value != _displayName)
                {
                    _displayName = value;
                    NotifyPropertyChanged("DisplayName");
                }
            }
        }

        /// <summary>
        /// <see cref="ITreeViewItem.Parent"/>
        /// </summary>
        public override ITreeViewItems Parent
        {
            get { return _parent; }
            // Any ITreeViewItems is stored as the parent, as the constructor accepts.
            set { _parent = value; }
        }

        /// <summary>
        /// Adds child to an TreeViewItemViewModel's collection
        /// </summary>
        /// <param name="item">The child to add to an TreeViewItemViewModel's collection</param>
        public void AddChild(ITreeViewItem item)
        {
            // Children that are not TreeViewItemViewModels are added as null entries. The cast is
            // also why Parent ends up as this model.
            Children.Add(item as TreeViewItemViewModel);
            item.Parent = this;
        }

        /// <summary>
        /// Adds child to an TreeViewItemViewModel's collection in at the given index
        /// </summary>
        /// <param name="index">The index to add the child at</param>
        /// <param name="item">The child to add to an TreeViewItemViewModel's collection</param>
        public void InsertChild(int index, ITreeViewItem item)
        {
            // An index equal to Count or outside the range appends instead. Like AddChild, this
            // branch sets the item's Parent to this model.
            if (index >= 0 && index < Children.Count)
            {
                Children.Insert(index, item as TreeViewItemViewModel);
                item.Parent = this;
            }
            else
            {
                AddChild(item);
            }
        }

        /// <summary>
        /// Removes the given item from the item viewmodel's collection
        /// </summary>
        /// <param name="item">The item to remove.</param>
        public void RemoveChild(ITreeViewItem item)
        {
            // Parent is left as it was; callers that move an item must set it again.
            Children.Remove(item as TreeViewItemViewModel);
        }

        /// <summary>
        /// <see cref="ITreeViewItem.GetElements"/>
        /// </summary>
        public override IEnumerable<ITreeViewItem> GetElements()
        {
            yield return this;
            // Pre-order walk: the item itself first, then each child's subtree in order. For a
            // root with children A(A1) and B, this yields root, A, A1, B.
            foreach (ITreeViewItem item in Children.SelectMany(i => i.GetElements()))
            {
                yield return item;
            }
        }
        #endregion

        /// <summary>
        /// Queries the services for all information provider services
        /// </summary>
        private void QueryServices()
        {
            // Query all the services
            _displayInfoService = this.QueryService<Services.IDisplayInfoService>();
            _dragDropSupport = this.QueryService<Services.IDragDropSupport>();
        }

        #region Interfaces

        #region ICheckedListItem

        /// <summary>
        /// <see cref="Services.IDisplayInfoService.Icon"/>
        /// </summary>
        public PlatformImage ItemIcon
        {
            // Zero providers, or more than one, mean no icon; only a single provider is used,
            // never a merge of several.
            get
            {
                // If there is no implementation of this interface just return an empty image,
                // otherwise, return it from the implementation
                return !_displayInfoService.HasExactly(1)
                    ? PlatformImage.NullImage
                    : _displayInfoService.First().Icon;
            }
        }
        #endregion

        #region IDragableItem

        /// <summary>
        /// <see cref="ControlsViewModels.ITreeViewItem.DragDropDataFormat"/>
        /// </summary>
        public virtual string DragDropDataFormat => "TreeViewItemList";

        /// <summary>
        /// <see cref="ControlsViewModels.ITreeViewItem.CanDragDrop"/>
        /// </summary>
        public bool CanDragDrop => _dragDropSupport.Any();

        /// <summary>
        /// Checks to see if this item can be dragged.
        /// Only valid if the object has exactly one drag drop support implementation.
        /// Otherwise, returns false.
        /// </summary>
        /// <returns>True if this can be dragged, false otherwise.</returns>
        public bool CanDragItem()
        {
            // If there is no implementation of this interface just return false
            if (!_dragDropSupport.HasExactly(1))
            {
                // Zero or several providers make the item undraggable. StartDrag then sends
                // placeholder data instead of the item.
                return false;
            }
            return _dragDropSupport.First().CanDrag();
        }

        /// <summary>
        /// <see cref="ControlsViewModels.ITreeViewItem.OnDragItem(System.Windows.IDataObject)"/>
        /// </summary>
        /// <param name="dragData">Data stored with drag item</param>
        public void OnDragItem(IDataObject dragData)
        {
            // If there is no implementation of this interface just return
            if (_dragDropSupport.HasExactly(1))
            {
                _dragDropSupport.First().OnDrag(dragData);
            }
        }
        #endregion

        #region DroppableItem

        /// <summary>
        /// Checks whether the given data can be dropped on this item
        /// </summary>
        /// <param name="itemToDrop">The IDataObject to drop</param>
        /// <param name="copyItem">A value that indicates whether the dragged item will be copied in the drag drop operation</param>
        /// <returns>True if this node has a drag drop support implementation
        /// and it's CanDrop returns true, false otherwise</returns>
        public bool CanDropItem(IDataObject itemToDrop, bool copyItem)
        {
            // If there is no implementation of this interface just return false
            if (!_dragDropSupport.HasExactly(1))
            {
                return false;
            }
            return _dragDropSupport.First().CanDrop(itemToDrop, copyItem);
        }

        /// <summary>
        /// Checks whether this item can be dropped on the given target item
        /// </summary>
        /// <param name="targetItem">The potential target node for the item</param>
        /// <param name="copyItem">A value that indicates whether the dragged item will be copied in the drag drop operation</param>
        /// <returns>True if this node has a drag drop support implementation
        /// and it's CanBeDropped returns true, false otherwise</returns>
        public bool CanItemBeDropped(ITreeViewItem targetItem, bool copyItem)
        {
            // If there is no implementation of this interface just return false
            if (!_dragDropSupport.HasExactly(1))
            {
                return false;
            }
            return _dragDropSupport.First().CanBeDropped(targetItem, copyItem);
        }

        /// <summary>
        /// Passes the dropped data on to the drag drop support implementation
        /// </summary>
        /// <param name="dropData">The IDataObject to drop</param>
        /// <param name="copyItem">A value that indicates whether the dragged item will be copied in the drag drop operation</param>
        /// <param name="dragDropDataFormat">The format of the item view model when it is being dragged and dropped</param>
        public void OnDropItem(IDataObject dropData, bool copyItem, string dragDropDataFormat)
        {
            // If there is no implementation of this interface just return
            if (_dragDropSupport.HasExactly(1))
            {
                _dragDropSupport.First().OnDrop(dropData, copyItem, dragDropDataFormat);
            }
        }
        #endregion

        #region IRenameableItem

        /// <summary>
        /// <see cref="ControlsViewModels.ITreeViewItem.CanRename"/>
        /// </summary>
        public virtual bool CanRename => false;

        /// <summary>
        /// <see cref="ControlsViewModels.ITreeViewItem.OnRenameItem"/>
        /// </summary>
        public virtual void OnRenameItem(string newDisplayName)
        {
        }
        #endregion

        #region ISelectable

        /// <summary>
        /// <see cref="ControlsViewModels.ITreeViewItem.OnItemSelected"/>
        /// </summary>
        public virtual void OnItemSelected(PlatformVisual treeViewItem)
        {

        }

        #endregion

        #endregion
    }
}
