using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ProjectExplorer.Modeling;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// Project item tree that exclusively has <see cref="ProjectTreeViewItem"/> as Items.
    /// </summary>
    public class ProjectTreeView : TreeView
    {
        #pragma warning disable 1591
        /// <summary>
        /// Every generated container is initialized so its selection, expansion and visibility
        /// bindings exist before the item is shown.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            var item = new ProjectTreeViewItem();
            item.Init();

            return item;
        }

        /// <summary>
        /// Items that are already ProjectTreeViewItem are used as their own containers and never
        /// pass through Init.
        /// </summary>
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
            // Adds nothing to the base preparation.
            base.PrepareContainerForItemOverride(element, item);
        }
    }
}
