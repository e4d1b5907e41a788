using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Analysis.Design;

namespace NationalInstruments.Analysis.Design.TestPanel.Resample
{
    /// <summary>
    /// Interaction logic for ResampleTestPanel.xaml
    /// </summary>
    public partial class ResampleTestPanel : Border
    {
        public ResampleTestPanel(ICompositionHost host)
        {
            // InitializeComponent must run first so that _graphSignal exists when the view model's
            // drag-drop helper is wired to it.
            InitializeComponent();
            DataContext = new ResampleTestPanelViewModel(this, host);
            ViewModel.SignalInputDragDropHelper.InputSignalGraph = _graphSignal;
        }

        /// <summary>
        /// Gets the ITestPanelProvider associated with this TestPanel.
        /// </summary>
        public ITestPanelProvider PanelProvider
        {
            get
            {
                return DataContext as ITestPanelProvider;
            }
        }

        /// <summary>
        /// Gets the ViewModel associated with this TestPanel.
        /// </summary>
        private ResampleTestPanelViewModel ViewModel
        {
            get
            {
                return DataContext as ResampleTestPanelViewModel;
            }
        }

        /// <summary>
        /// Slider_ThumbDragStarted registers a new command when the drag operation of the thumb starts.
        /// </summary>
        /// <param name="sender">callback object</param>
        /// <param name="e">callback event args</param>
        private void Slider_ThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            // Begin and End use the same check, so a slider drag is tracked as one modification of
            // "resampled dt" only when the preview provider exposes that constant.
            if (sender != null)
            {
                var designDiagramPreviewProvider = ViewModel.PreviewProvider;
                if ((designDiagramPreviewProvider != null) && designDiagramPreviewProvider.ConfigurableConstants.Contains("resampled dt"))
                {
                    ViewModel.PreviewProvider.BeginTrackingTerminalModification("resampled dt");
                }
            }
        }

        /// <summary>
        /// Slider_ThumbDragCompleted registers a new command when the drag operation of the thumb finishes.
        /// </summary>
        /// <param name="sender">callback object</param>
        /// <param name="e">callback event args</param>
        private void Slider_ThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // This closes the tracking opened in Slider_ThumbDragStarted under the same condition.
            if (sender != null)
            {
                var designDiagramPreviewProvider = ViewModel.PreviewProvider;
                if ((designDiagramPreviewProvider != null) && designDiagramPreviewProvider.ConfigurableConstants.Contains("resampled dt"))
                {
                    ViewModel.PreviewProvider.EndTrackingTerminalModification("resampled dt");
                }
            }
        }

        /// <summary>
        /// Delegates the drop down opened event to the view model, which updates the list of available signals.
        /// </summary>
        /// <param name="sender"> the origin of the event</param>
        /// <param name="e"> event args</param>
        private void OnSignalInputDropDownOpened(object sender, System.EventArgs e)
        {
            // The items are repopulated and the view refreshed so the list is current when it
            // opens.
            ViewModel.PopulateDropDownItems();
            _inputSignalsComboBox.Items.Refresh();
        }
    }
}
