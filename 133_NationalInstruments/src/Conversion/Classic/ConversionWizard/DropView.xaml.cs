using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Interaction logic for DropView.xaml
    /// </summary>
    public partial class DropView : UserControl
    {
        /// <summary>
        /// Stays false until the first DragEnter and is never reset, so after one enter every later
        /// drop is accepted.
        /// </summary>
        private bool _canDrop;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DropView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when a item is dropped or the dragging has stopped in the drop area
        /// </summary>
        /// <param name="sender">Object which calls this method</param>
        /// <param name="e">Event args from the drop method</param>
        private void ScrollViewer_Drop(object sender, DragEventArgs e)
        {
            // Used without a null check inside the loop, so a drop only works when the DataContext
            // is a DropViewModel.
            DropViewModel dataList = this.DataContext as DropViewModel;
            DataObject dropObject = e.Data as DataObject;
            if (_canDrop && dropObject != null && dropObject.ContainsFileDropList())
            {
                foreach (string file in dropObject.GetFileDropList())
                {
                    ConversionItemInfo fileInfo = new ConversionItemInfo(file);
                    // Duplicates are skipped by UpdateDataList, but usage is still logged once for
                    // every dropped path.
                    dataList.UpdateDataList(fileInfo);
                    // Folders and files are logged apart so usage reports can tell the two kinds
                    // of addition from each other.
                    if (ConversionWizardHelpers.GetFileType(fileInfo.FilePath) == FileType.Folder)
                        ConversionUsageMessage.LogAddFolders("DragAndDrop");
                    else
                        ConversionUsageMessage.LogAddFiles("DragAndDrop");
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Called when a item is dragged over the drop area
        /// </summary>
        /// <param name="sender">Object which calls this method</param>
        /// <param name="e">Event args from the drop method</param>
        private void ScrollViewer_DragEnter(object sender, DragEventArgs e)
        {
            _canDrop = true;
            e.Effects = DragDropEffects.All;
            e.Handled = true;
        }

        /// <summary>
        /// Handles the DragOver event to show the user a proper mouse cursor.
        /// </summary>
        /// <param name="sender">Object which calls this method</param>
        /// <param name="e">Event args from the drop method</param>
        private void ScrollViewer_DragOver(object sender, DragEventArgs e)
        {
            // Shows the no-drop cursor until a DragEnter has been seen on this view.
            if (_canDrop)
            {
                e.Effects = DragDropEffects.All;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
            e.Handled = true;
        }
    }
}
