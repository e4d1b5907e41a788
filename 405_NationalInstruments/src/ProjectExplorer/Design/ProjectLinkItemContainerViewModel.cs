using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// View model for a linked project item that can contain children.
    /// </summary>
    public class ProjectLinkItemContainerViewModel : ProjectLinkItemViewModel, IProjectItemContainerViewModel
    {
        /// <summary>
        /// Starts with no links folder and tracks child changes so the collection view can follow
        /// them.
        /// </summary>
        internal ProjectLinkItemContainerViewModel(Envoy envoy, ProjectExplorerViewModel projectExplorerViewModel)
            : base(envoy, projectExplorerViewModel)
        {
            LinksViewModel = null;
            ProjectItemChildren.CollectionChanged += OnChildrenCollectionChanged;
        }

        /// <summary>
        /// Gets a value indicating whether this item can have children.
        /// </summary>
        public override bool CanHaveChildren
        {
            // False when the item has no item info service.
            get
            {
                var itemInfo = GetItemInfoService();
                return itemInfo != null && itemInfo.CanHaveChildren;
            }
        }

        /// <summary>
        /// Specifies whether adding new children to a container is possible.
        /// </summary>
        public override bool CanAddChildren
        {
            // False when the item has no item info service.
            get
            {
                var itemInfo = GetItemInfoService();
                return itemInfo != null && itemInfo.CanAddChildren;
            }
        }

        /// <summary>
        /// OnDrag event
        /// </summary>
        /// <param name="dragData"></param>
        public override void OnDrag(IDataObject dragData)
        {
        }

        /// <summary>
        /// Whether or not an item can be dropped. The data can be accessed from the event arguments.
        /// </summary>
        /// <param name="targetItemViewModel">The target view model.</param>
        /// <param name="copyItem">Whether to move the item (false) or to copy it (true).</param>
        /// <returns>Always false, since items cannot be dropped into links.</returns>
        public override bool CanBeDropped(ProjectItemViewModel targetItemViewModel, bool copyItem)
        {
            // Links never accept drops, whether the drop is a move or a copy.
            return false;
        }

        /// <summary>
        /// Exposes this container through the container interface.
        /// </summary>
        public ProjectItemViewModel ProjectItemViewModel
        {
            get { return this; }
        }

        public ProjectFolderItemViewModel LinksViewModel { get; internal set; }

        /// <summary>
        /// Regenerates links if necessary.
        /// </summary>
        public void RegenerateLinkedItemsIfNecessary()
        {
            ProjectItemContainerHelpers.RegenerateLinkedItemsIfNecessary(this);
        }

        /// <summary>
        /// Applies the filter recursively to this item and children
        /// </summary>
        /// <param name="filterOption">The filter option.</param>
        /// <param name="modelDefinitionType">Definition type of the data model.</param>
        /// <param name="filterName">Name of the filter.</param>
        internal override void ApplyFilterRecursively(ProjectFilterOption filterOption, BindingKeyword modelDefinitionType, string filterName)
        {
            // The collection view is rebuilt after filtering because the filter can change which
            // children are hidden, and CreateCollectionView depends on that.
            base.ApplyFilterRecursively(filterOption, modelDefinitionType, filterName);
            UpdateCollectionView();
        }

        /// <summary>
        /// Creates a new instance of the CollectionView for this ViewModel
        /// </summary>
        protected override void CreateCollectionView()
        {
            //Even when overriding this method to setup a CollectionView in all cases,
            //if the node is hidden, a CollectionView isn't created since the tree view
            //controls draw based on the parent node rather than the child node, so
            //the hidden node isn't even drawn, and can even cause bugs if the hidden 
            //state changes, but the CollectionView was created hidden.
            if (ProjectItemChildren.Any(i => !i.Hidden))
            {
                // Reached only when at least one child is visible; a container whose children are
                // all hidden gets no collection view.
                base.CreateCollectionView();
            }
        }
    }
}
