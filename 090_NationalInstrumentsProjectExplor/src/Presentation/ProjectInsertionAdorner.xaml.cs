using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using NationalInstruments;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// An adorner shown while a project item is being dragged over it
    /// </summary>
    public partial class ProjectInsertionAdorner
    {
        private ProjectItemControl _adornedItem;

        /// <summary>
        /// ProjectInsertionAdorner constructor
        /// </summary>
        /// <param name="adornedItem">the item being adorned</param>
        public ProjectInsertionAdorner(ProjectItemControl adornedItem)
        {
            InitializeComponent();
            this._adornedItem = adornedItem;
            Line.Width = _adornedItem.RenderSize.Width;

            //insert into the ProjectItemControl
            _adornedItem.StackPanel.Children.Insert(0, this as UIElement);
        }

        /// <summary>
        /// Removes the Adorner from the parent panel
        /// </summary>
        public void Detach()
        {
            // Must be called before the adorner is dropped, or the line remains in the row's
            // panel.
            _adornedItem.StackPanel.Children.Remove(this as UIElement);
        }
    }
}
