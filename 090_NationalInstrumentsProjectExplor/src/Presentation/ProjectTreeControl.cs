using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ProjectExplorer.Modeling;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// A UC that provides access to the TreeView control and its items.
    /// </summary>
    [TemplatePart(Name = "PART_ProjectExplorerTree", Type = typeof(TreeView))]
    public class ProjectTreeControl : Control
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectTreeControl()
        {
            //Set the style key used to look up the default template
            DefaultStyleKey = typeof(ProjectTreeControl);
        }

        /// <summary>
        /// A collection of ProjectExplorerItem's that need to be shown.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public ObservableCollection<ProjectExplorerItem> ItemsSource
        {
            // The property registers no default value, so this is null until a collection is
            // assigned.
            get { return (ObservableCollection<ProjectExplorerItem>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// DependencyProperty for <see cref="ItemsSource"/>.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<ProjectExplorerItem>), typeof(ProjectTreeControl), null);

        #region TreeView

        /// <summary>
        /// The TreeView that controls how the nodes are displayed.
        /// </summary>
        public TreeView TreeView
        {
            // Null until the template is applied, and also null if the template has no
            // PART_ProjectExplorerTree TreeView.
            get;
            internal set;
        }

        /// <summary>
        ///  Build the visual tree associated with this control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Re-resolves the tree on every template application, so a replaced template updates
            // the reference.
            base.OnApplyTemplate();

            // Get a reference to the tree view control
            TreeView = GetTemplateChild("PART_ProjectExplorerTree") as TreeView;
        }

        /// <summary>
        /// Gets the selected item
        /// </summary>
        public ProjectExplorerItem SelectedItem
        {
            get
            {
                // Before the template is applied there is no tree, so this returns null instead of
                // throwing.
                if (TreeView != null)
                {
                    // A selected item that is not a ProjectExplorerItem also yields null.
                    return TreeView.SelectedItem as ProjectExplorerItem;
                }

                return null;
            }
        }
        #endregion
    }
}
