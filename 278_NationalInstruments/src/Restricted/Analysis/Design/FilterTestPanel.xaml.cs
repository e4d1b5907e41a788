/*
 * Supplies the test panel for the Butterworth filter methods named in the export attribute. The
 * factory reports every node as supported and, when asked, awaits a new test panel host, builds a
 * FilterTestPanel on it and returns that panel's view model as the provider. The panel makes a
 * FilterTestPanelViewModel its DataContext and hands the input graph to the view model's drag-drop
 * helper. While loaded, it listens to the view model's auto-scaling events so the magnitude and
 * phase graphs zoom to fit. Cursor drag handlers wrap each drag in
 * Begin/EndTrackingTerminalModification calls on the preview provider, naming the terminal that
 * the dragged cursor edits.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Class to load the xaml for the test panel.
    /// </summary>
    [ExportTestPanelProviderFactory(new[]
    {
        "NI:Analysis:Filtering:Butterworth Lowpass Filter (Waveform).gvi",
        "NI:Analysis:Filtering:Butterworth Lowpass Filter NChan (Waveform).gvi",
        "NI:Analysis:Filtering:Butterworth Highpass Filter (Waveform).gvi",
        "NI:Analysis:Filtering:Butterworth Highpass Filter NChan (Waveform).gvi",
        "NI:Analysis:Filtering:Butterworth Bandpass Filter (Waveform).gvi",
        "NI:Analysis:Filtering:Butterworth Bandpass Filter NChan (Waveform).gvi",
        "NI:Analysis:Filtering:Butterworth Bandstop Filter (Waveform).gvi",
        "NI:Analysis:Filtering:Butterworth Bandstop Filter NChan (Waveform).gvi"
    })]
    public class FilterTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// Determine if the node is supported.
        /// </summary>
        public NodeSupportInformation GetNodeSupportInformation(NationalInstruments.SourceModel.Node node)
        {
            // The node argument is never read, so every node given to this factory gets the filter
            // panel.
            return new NodeSupportInformation
            {
                IsSupported = true
            };
        }

        /// <summary>
        /// Creates a Test Panel Provider for the Filter Panel.
        /// </summary>
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // The host must be awaited first because the panel's constructor needs it to build its
            // view model.
            var testPanelProvider = new FilterTestPanel(await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync());
            // PanelProvider is the DataContext cast with "as", so this returns null rather than
            // throwing if the view model is not an ITestPanelProvider.
            return testPanelProvider.PanelProvider;
        }
    }

    /// <summary>
    /// Interaction logic for FilterTestPanel.xaml
    /// </summary>
    public partial class FilterTestPanel
    {
        public FilterTestPanel(ICompositionHost host)
        {
            InitializeComponent();

            // DataContext must be set before any use of ViewModel, because ViewModel is just a
            // cast of DataContext and every later line depends on it.
            DataContext = new FilterTestPanelViewModel(this, host);
            // This has to come after InitializeComponent, which creates _inputSignalGraph.
            ViewModel.SignalInputDragDropHelper.InputSignalGraph = this._inputSignalGraph;

            // Subscribing on Loaded and unsubscribing on Unloaded means the view model holds these
            // handlers only while the panel is loaded, and a panel that is loaded again subscribes
            // again.
            Loaded += (e, arg) =>
            {
                if(ViewModel != null)
                {
                    ViewModel.MagnitudeResponseGraphAutoScalingPropertyChanged += MagnitudeResponseGraphAutoScalingEnabled;
                    ViewModel.PhaseResponseGraphAutoScalingPropertyChanged += PhaseResponseGraphAutoScalingEnabled;
                }
            };

            Unloaded += (e, arg) =>
            {
                if (ViewModel != null)
                {
                    ViewModel.MagnitudeResponseGraphAutoScalingPropertyChanged -= MagnitudeResponseGraphAutoScalingEnabled;
                    ViewModel.PhaseResponseGraphAutoScalingPropertyChanged -= PhaseResponseGraphAutoScalingEnabled;
                }
            };
           
            // If the panel is already loaded at this point, the Loaded event for that load has
            // already fired, so the handlers are attached here directly.
            if (this.IsLoaded)
            {
                ViewModel.MagnitudeResponseGraphAutoScalingPropertyChanged += MagnitudeResponseGraphAutoScalingEnabled;
                ViewModel.PhaseResponseGraphAutoScalingPropertyChanged += PhaseResponseGraphAutoScalingEnabled;
            }

            // Each drop-down button is filled from the matching command collection on the view
            // model.
            AnalysisTestPanelUtilities.PopulateDropDownButton(ViewModel.InputSignalDropDownCommands, _inputSignalDropDownButton);
            AnalysisTestPanelUtilities.PopulateDropDownButton(ViewModel.FilteredSignalDropDownCommands, _filteredSignalDropDownButton);
            AnalysisTestPanelUtilities.PopulateDropDownButton(ViewModel.MagnitudeResponseDropDownCommands, _magnitudeResponseDropDownButton);
        }

        public ITestPanelProvider PanelProvider
        {
            // same as DataContext
            get { return this.DataContext as ITestPanelProvider; }
        }

        /// <summary>
        /// This is a direct cast, so it throws if DataContext holds another type, whereas
        /// PanelProvider yields null.
        /// </summary>
        private FilterTestPanelViewModel ViewModel
        {
            get { return (FilterTestPanelViewModel)DataContext; }
        }

        /// <summary>
        /// The cursor's label is visible only while the mouse is over the cursor.
        /// </summary>
        void OnCursorWithRectangleMouseEnter(object sender, MouseEventArgs e)
        {
            var cursor = sender as CursorWithRectangle;
            if(cursor != null)
                // Show the label
                cursor.LabelVisibility = Visibility.Visible;
        }

        void OnCursorWithRectangleMouseLeave(object sender, MouseEventArgs e)
        {
            var cursor = sender as CursorWithRectangle;
            if (cursor != null)
                // Hide the label
                cursor.LabelVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// Dragging the stopband cursor edits the "order" terminal, so tracking is opened and
        /// closed under that name.
        /// </summary>
        void OnStopbandCursorDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            ViewModel.PreviewProvider?.BeginTrackingTerminalModification("order");
        }
        void OnStopbandCursorDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            ViewModel.PreviewProvider?.EndTrackingTerminalModification("order");
        }

        /// <summary>
        /// "cutoff frequency" is tracked if the preview provider lists it as configurable,
        /// otherwise "high cutoff frequency"; if neither is listed, nothing is tracked.
        /// </summary>
        void OnHighCutoffCursorDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            var previewProvider = ViewModel.PreviewProvider;
            if(previewProvider != null)
            {
                if (previewProvider.ConfigurableConstants.Contains("cutoff frequency"))
                    previewProvider.BeginTrackingTerminalModification("cutoff frequency");
                else if (previewProvider.ConfigurableConstants.Contains("high cutoff frequency"))
                    previewProvider.BeginTrackingTerminalModification("high cutoff frequency");
            }
        }

        void OnHighCutoffCursorDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            var previewProvider = ViewModel.PreviewProvider;
            if (previewProvider != null)
            {
                // Both names are ended whatever Begin chose, so the completion handler does not
                // need to check ConfigurableConstants again.
                previewProvider.EndTrackingTerminalModification("cutoff frequency");
                previewProvider.EndTrackingTerminalModification("high cutoff frequency");
            }
        }

        /// <summary>
        /// Mirrors the high cutoff case: "cutoff frequency" comes first, then "low cutoff
        /// frequency".
        /// </summary>
        void OnLowCutoffCursorDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            var previewProvider = ViewModel.PreviewProvider;
            if (previewProvider != null)
            {
                if (previewProvider.ConfigurableConstants.Contains("cutoff frequency"))
                    previewProvider.BeginTrackingTerminalModification("cutoff frequency");
                else if (previewProvider.ConfigurableConstants.Contains("low cutoff frequency"))
                    previewProvider.BeginTrackingTerminalModification("low cutoff frequency");
            }
        }

        void OnLowCutoffCursorDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            var previewProvider = ViewModel.PreviewProvider;
            if (previewProvider != null)
            {
                // As with the high cutoff cursor, both possible names are ended without checking
                // which one was started.
                previewProvider.EndTrackingTerminalModification("cutoff frequency");
                previewProvider.EndTrackingTerminalModification("low cutoff frequency");
            }

        }

        void OnSignalInputDropDownOpened(object sender, EventArgs e)
        {
            // The items are rebuilt each time the drop-down opens, and Refresh makes the combo box
            // re-read them afterwards.
            ViewModel.PopulateDropDownItems();
            _inputSignalsComboBox.Items.Refresh();
        }

        /// <summary>
        /// Method called when the Graph Auto-Scaling Feature is Enabled on the Magnitude Response Graph.
        /// </summary>
        private void MagnitudeResponseGraphAutoScalingEnabled(object sender, EventArgs e)
        {
            // This runs when the view model raises its magnitude auto-scaling event and fits the
            // graph's axes to its current data.
            _MagnitudeResponseGraph.ZoomToFit();
        }

        /// <summary>
        /// Method called when the Graph Auto-Scaling Feature is Enabled on the Phase Response Graph.
        /// </summary>
        private void PhaseResponseGraphAutoScalingEnabled(object sender, EventArgs e)
        {
            // This does the same as the magnitude handler, but for the phase response graph.
            _PhaseResponseGraph.ZoomToFit();
        }

    }
}
