/*
 * Code-behind for a limit testing test panel. It creates the view model, gives the XAML graph to
 * the view model's drag-drop helper, and forwards cursor and drop-down events. Dragging the upper
 * or lower limit cursor opens a tracking session on the matching constant of the preview provider.
 * It also marks the view model as dragging until the drag completes. Opening the input signal
 * drop-down rebuilds its items from the view model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Interaction logic for LimitTestingTestPanel.xaml
    /// </summary>
    public partial class LimitTestingTestPanel : Border
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LimitTestingTestPanel"/> class
        /// </summary>
        /// <param name="host">Compositional host.</param>
        public LimitTestingTestPanel(ICompositionHost host)
        {
            // InitializeComponent must run first so that _graph, created from the XAML, exists
            // before it is handed to the drag-drop helper.
            InitializeComponent();
            DataContext = new LimitTestingTestPanelViewModel(this, host);
            ViewModel.SignalInputDragDropHelper.InputSignalGraph = _graph;
        }

        /// <summary>
        /// Gets a value indicating the panel's DataContext
        /// </summary>
        public ITestPanelProvider PanelProvider => DataContext as ITestPanelProvider;

        private LimitTestingTestPanelViewModel ViewModel => (LimitTestingTestPanelViewModel) DataContext;

        private ITestPanelDiagramPreviewProvider PreviewProvider => ViewModel.PreviewProvider;

        private void OnCursorDragStarted(object sender, DragStartedEventArgs e)
        {
            // Tracking needs both limit constants to be configurable, and OnCursorDragCompleted
            // checks the same condition before it ends the tracking session.
            if (sender != null
                && PreviewProvider != null
                && PreviewProvider.ConfigurableConstants.Contains("upper limit")
                && PreviewProvider.ConfigurableConstants.Contains("lower limit"))
            {
                // The sender must be a CursorWithRectangle, or the cast throws. A cursor named
                // _cursorUpperLimit maps to the upper limit terminal, and any other name maps to
                // the lower limit.
                var name = ((CursorWithRectangle) sender).Name;
                PreviewProvider.BeginTrackingTerminalModification(name == "_cursorUpperLimit" ? "upper limit" : "lower limit");
                (DataContext as LimitTestingTestPanelViewModel).IsDragging = true;
            }
        }

        private void OnCursorDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (sender != null
                && PreviewProvider != null
                && PreviewProvider.ConfigurableConstants.Contains("upper limit")
                && PreviewProvider.ConfigurableConstants.Contains("lower limit"))
            {
                var name = ((CursorWithRectangle) sender).Name;
                // The name is worked out the same way as in OnCursorDragStarted, so the end call
                // names the terminal whose tracking that handler began.
                PreviewProvider.EndTrackingTerminalModification(name == "_cursorUpperLimit" ? "upper limit" : "lower limit");
                (DataContext as LimitTestingTestPanelViewModel).IsDragging = false;
            }
        }

        /// <summary>
        /// Populate the input signal ring list on dropdown.
        /// </summary>
        private void OnSignalInputDropDownOpened(object sender, EventArgs e)
        {
            // The view model rebuilds the list first, and Refresh then makes the combo box's item
            // view show the new entries.
            ViewModel.PopulateDropDownItems();
            _inputSignalsComboBox.Items.Refresh();
        }
    }
}
