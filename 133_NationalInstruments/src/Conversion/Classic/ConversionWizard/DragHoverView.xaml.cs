using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using DataObject = System.Windows.DataObject;
using DragEventArgs = System.Windows.DragEventArgs;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Interaction logic for DragHoverView.xaml
    /// </summary>
    public partial class DragHoverView : UserControl
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DragHoverView()
        {
            // Builds the named elements from the XAML, so it must run before _settingsButton is
            // touched below.
            InitializeComponent();

            // The settings button in this view only carries the icon; its command does nothing, so
            // clicks during a hover have no effect.
            RelayCommandEx settingsCommand = new RelayCommandEx(RelayCommandEx.HandleNoOp)
            {
                SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DragAndDropViewModel),
                    ConversionWizardHelpers.SettingsButtonImage)
            };
            _settingsButton.Command = settingsCommand;
        }

        /// <summary>
        /// Called when a item is dropped or the dragging has stopped in the drop area
        /// Responsible for changing the scenario and collection all the dragged files.
        /// </summary>
        /// <param name="sender">Object which calls this method</param>
        /// <param name="e">Event args from the drop method</param>
        private void DragHoverView_OnDrop(object sender, DragEventArgs e)
        {
            // The view model is used without a null check below, so a drop arriving with any other
            // DataContext throws.
            var viewModel = this.DataContext as DragHoverViewModel;
            // Only a DataObject carrying a file drop list adds items; any other payload still
            // switches the view.
            DataObject dropObject = e.Data as DataObject;
            if (dropObject != null && dropObject.ContainsFileDropList())
            {
                foreach (string file in dropObject.GetFileDropList())
                {
                    // Each dropped path, file or folder, becomes one item added straight to the
                    // shared conversion data.
                    ConversionItemInfo fileInfo = new ConversionItemInfo(file);
                    viewModel.ConversionData.AddFileInfo(fileInfo);
                }
            }

            // Runs after the items are added, so the drop view finds them when it refreshes its
            // list on load.
            viewModel.ChangeViewOnDrop();
            e.Handled = true;
        }

        /// <summary>
        /// Called when a item is not dropped but dragging has stopped on the drop area
        /// Responsible for changing the scenario
        /// </summary>
        /// <param name="sender">Object which calls this method</param>
        /// <param name="e">Event args from the drop leave method</param>
        private void DragHoverView_OnDragLeave(object sender, DragEventArgs e)
        {
            // Leaving the area without a drop returns to the drag and drop view; without a view
            // model the leave is ignored.
            var viewModel = this.DataContext as DragHoverViewModel;
            if (viewModel != null)
            {
                viewModel.ChangeViewOnDragLeave();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Called when a item is dragged over
        /// Responsible to show the drag icons
        /// </summary>
        /// <param name="sender">Object which calls this method</param>
        /// <param name="e">Event args from the drag over method</param>
        private void DragHoverView_OnDragOver(object sender, DragEventArgs e)
        {
            // Accepting every effect keeps the drop cursor shown while hovering so Drop can fire.
            e.Effects = DragDropEffects.All;
            e.Handled = true;
        }

        /// <summary>
        /// Called when a item is dragged over the scenario area
        /// Responsible to show the drag icons
        /// </summary>
        /// <param name="sender">Object which calls this method</param>
        /// <param name="e">Event args from the drag enter method</param>
        private void DragHoverView_OnDragEnter(object sender, DragEventArgs e)
        {
            // Same effect as DragOver, so the cursor is right from the first moment of the drag.
            e.Effects = DragDropEffects.All;
            e.Handled = true;
        }
    }
}
