using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Interaction logic for DragAndDropView.xaml
    /// </summary>
    public partial class DragAndDropView : UserControl
    {
        public DragAndDropView()
        {
            InitializeComponent();
        }

        #region Event Handlers
        /// <summary>
        /// Drag-enter switches the parent to the drag-hover view; the cast assumes the data context
        /// is a DragAndDropViewModel.
        /// </summary>
        private void DragAndDropView_OnDragEnter(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.All;
            e.Handled = true;

            //call the viewmodel method so it can switch back to the drag-hover view
            (this.DataContext as DragAndDropViewModel).ChangeViewOnDragEnter();
        }

        private void DragAndDropView_OnDragOver(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.None;
            e.Handled = true;
        }
        #endregion
    }
}
