using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.Controls;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// A TreeViewItem which provides access to data bindings and UserControl.
    /// </summary>
    public class ProjectTreeViewItem : TreeViewItem
    {
        private ProjectItemControl _itemControl;

        #region Constructors

        #pragma warning disable 1591
        /// <summary>
        /// Nested levels create the same initialized container type, so each level of the hierarchy
        /// gets the bindings and handlers.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            var item = new ProjectTreeViewItem();
            item.Init();

            return item;
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ProjectTreeViewItem;
        }
        #pragma warning restore 1591

        /// <summary>
        /// Prepares the container for the given item.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
        }

        /// <summary>
        /// This method set bindings and events.
        /// </summary>
        public void Init()
        {
            // Bindings are relative to the DataContext, so they take effect only once the
            // container's data item is assigned.
            SetBindings();
            AddHandlers();
        }
        #endregion

        #region Bindings

        /// <summary>
        /// A method that groups all the binding functions.
        /// </summary>
        private void SetBindings()
        {
            // Call only once per container; a second Init would attach the event handlers twice.
            BindIsSelected();
            BindIsExpanded();
            BindVisibility();
        }

        /// <summary>
        /// Hooks up the expand, collapse and select handlers.
        /// </summary>
        private void AddHandlers()
        {
            Expanded += OnExpanded;
            Collapsed += OnCollapsed;
            Selected += OnSelected;
        }

        /// <summary>
        /// Binds the IsSelected property to the data item.
        /// </summary>
        private void BindIsSelected()
        {
            // Two-way, so both user selection and model changes of IsSelected stay in sync.
            var isSelectedBinding = new Binding("IsSelected") { Mode = BindingMode.TwoWay };
            SetBinding(IsSelectedProperty, isSelectedBinding);
        }

        /// <summary>
        /// Binds the IsExpanded property to the data item.
        /// </summary>
        private void BindIsExpanded()
        {
            // The data item's property is named Expanded, not IsExpanded.
            var isExpandedBinding = new Binding("Expanded") { Mode = BindingMode.TwoWay };
            SetBinding(IsExpandedProperty, isExpandedBinding);
        }

        /// <summary>
        /// Binds the Visibility property.
        /// </summary>
        private void BindVisibility()
        {
            // Hidden true collapses the row; one-way, so the view never writes visibility back to
            // the model.
            var visibilityBinding = new Binding("Hidden") { Mode = BindingMode.OneWay, Converter = new InvertedBooleanToVisibilityConverter() };
            SetBinding(VisibilityProperty, visibilityBinding);
        }

        /// <summary>
        /// Pass notification to the applicable items.
        /// </summary>
        /// <param name="sender">item</param>
        /// <param name="e">unused attribute</param>
        private static void OnExpanded(object sender, RoutedEventArgs e)
        {
            // Assumes the sender is a ProjectTreeViewItem whose DataContext is a
            // ProjectExplorerItem; otherwise this throws.
            var projectTreeViewItem = sender as ProjectTreeViewItem;
            var projectExplorerItem = projectTreeViewItem.DataContext as ProjectExplorerItem;

            // Leaf items are never told about expansion.
            if (projectExplorerItem.CanHaveChildren)
            {
                projectExplorerItem.OnExpanded(true);
            }
        }

        /// <summary>
        /// Handler called when an item is collapsing.
        /// </summary>
        /// <param name="sender">The TreeViewItem that is collapsing</param>
        /// <param name="e">unused attribute</param>
        private static void OnCollapsed(object sender, RoutedEventArgs e)
        {
            var projectTreeViewItem = sender as ProjectTreeViewItem;
            var projectExplorerItem = projectTreeViewItem.DataContext as ProjectExplorerItem;

            if (projectExplorerItem.CanHaveChildren && e.OriginalSource == sender)
            {
                projectExplorerItem.OnExpanded(false);
            }
        }

        /// <summary>
        /// Refresh the Ribbon on selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelected(object sender, RoutedEventArgs e)
        {
            // With no edit site, for example when detached from a document, the ribbon is not
            // refreshed.
            var documentSite = DocumentEditSite.GetEditSite(this);

            if (documentSite != null)
            {
                documentSite.RefreshToolWindowRibbonContextGroup();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method finds the compononent with the name.
        /// </summary>
        /// <param name="parent">reference point</param>
        /// <param name="name">name of component</param>
        /// <returns></returns>
        public static FrameworkElement FindElement(DependencyObject parent, string name)
        {
            // Depth-first search that returns the first match in child order, checking a node
            // before its descendants.
            for (int idx = 0; idx < VisualTreeHelper.GetChildrenCount(parent); ++idx)
            {
                var child = VisualTreeHelper.GetChild(parent, idx);

                if (child != null)
                {
                    // If the child is the correct type, check the name
                    var element = child as FrameworkElement;
                    // Elements with no x:Name have an empty Name, so only an exact match is
                    // returned.
                    if ((element != null) && element.Name.Equals(name))
                    {
                        return element;
                    }

                    // Otherwise, search the underlying visual tree for the item
                    FrameworkElement result = FindElement(child, name);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The ProjectItemControl associated with this item.
        /// </summary>
        public ProjectItemControl ItemControl
        {
            get
            {
                // Cached after the first successful lookup; a null result is retried on each
                // access, e.g. before the template exists.
                if (_itemControl == null)
                {
                    // Finds null when ControlRoot is missing or is not a ProjectItemControl.
                    _itemControl = FindElement(this, "ControlRoot") as ProjectItemControl;
                }
                return _itemControl;
            }
        }
        #endregion
    }
}
