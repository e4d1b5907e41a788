/*
 * Shows or hides the string grid of a read-only data table cell view based on the type of the
 * PlainDataTableCell bound as its data context. The visibility check runs on load and again on
 * each change to a non-null data context, so rebinding the view to another cell updates it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public partial class DataTableCellViewControl : UserControl
    {
        private void DataTableCellViewControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Clearing the data context skips the update and keeps the last visibility.
            if (e.NewValue == null)
                return;
            ChangeCellVisual();
        }

        public DataTableCellViewControl()
        {
            InitializeComponent();
            DataContextChanged += DataTableCellViewControl_DataContextChanged;
            Loaded += DataTableCellControl_Loaded;
        }

        private void DataTableCellControl_Loaded(object sender, RoutedEventArgs e)
        {
            ChangeCellVisual();
        }

        private void ChangeCellVisual()
        {
            PlainDataTableCell cell = DataContext as PlainDataTableCell;
            if (cell == null)
                return;
            switch (cell.DataTableCellType)
            {
                case DataTableCellType.String:
                    _stringGrid.Visibility = Visibility.Visible;
                    break;
                // Every non-String cell type collapses the grid rather than merely hiding it.
                default:
                    _stringGrid.Visibility = Visibility.Collapsed;
                    break;
            }
        }
    }
}
