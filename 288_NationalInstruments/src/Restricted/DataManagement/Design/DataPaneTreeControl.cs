using System;
using System.ComponentModel;
using NationalInstruments.Design;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Control that displays the tree of the data pane.
    /// </summary>
    [TemplatePart(Name = "PART_Tree", Type = typeof(TreeView))]
    public class DataPaneTreeControl : Control
    {
        #region public properties

        /// <summary>
        /// Gets or sets the collection view to use when displaying the data pane.
        /// </summary>
        public ICollectionView ItemsSource
        {
            get { return (ICollectionView)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        #endregion

        #region constructors

        /// <summary> Constructs a new instance of DataPaneTreeControl. </summary>
        public DataPaneTreeControl()
        {
            // Tells WPF to look up this control's template under its own type key rather than the
            // base Control key.
            DefaultStyleKey = typeof(DataPaneTreeControl);
        }
        #endregion

        #region methods

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) apply
        /// the template. In simplest terms, this means the method is called just
        /// before a UI element displays in an application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PlatformApplyTemplate();
        }

        public TreeView? TreeView { get; internal set; }

        public DataPaneItemViewModel? SelectedItem
        {
            get
            {
                // Null until the template has been applied or when the selection is not a data
                // pane item.
                return TreeView is null ? null : TreeView.SelectedItem as DataPaneItemViewModel;
            }
        }
        #endregion

        #region Platform Dependent
        /// <summary>
        /// Identifies the ItemsSource dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ICollectionView), typeof(DataPaneTreeControl), null);

        public void PlatformApplyTemplate()
        {
            // Null if the template has no PART_Tree TreeView, in which case SelectedItem stays
            // null.
            TreeView = this.GetTemplateChild("PART_Tree") as TreeView;
        }
        #endregion
    }
}
