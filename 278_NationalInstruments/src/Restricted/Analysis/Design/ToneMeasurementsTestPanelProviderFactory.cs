/*
 * Supplies a test panel for the single- and multiple-tone measurement nodes and builds the WPF
 * panel that edits them. The factory reports every node as supported, awaits a host from the
 * shared TestPanelHostProvider, builds the panel on it and returns the panel's view model as the
 * provider. The panel creates its view model, makes it the DataContext, and routes graph, slider,
 * data grid and cursor events to it. Slider drags and column-header presses wrap each edit in
 * BeginTrackingTerminalModification and EndTrackingTerminalModification with the same key string.
 * A threshold drag saves the auto-scaling flag in a field and restores it when the drag ends.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Exports the tone measurements test panel provider.
    /// </summary>
    [ExportTestPanelProviderFactory("NI:Analysis:Measurement:Single Tone Measurements 1 Chan.gvi", "NI:Analysis:Measurement:Single Tone Measurements N Chan.gvi",
        "NI:Analysis:Measurement:Multiple Tone Measurements 1 Chan.gvi", "NI:Analysis:Measurement:Multiple Tone Measurements N Chan.gvi")]
    public class ToneMeasurementsProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// The node is never read, so every node, whatever its type, is reported as supported.
        /// </summary>
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            return new NodeSupportInformation() { IsSupported = true };
        }

        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // The composition host must export a shared TestPanelHostProvider; the host it creates
            // becomes the panel's composition host.
            var testPanelHostProvider = host.GetSharedExportedValue<TestPanelHostProvider>();

            var testPanelHost = await testPanelHostProvider.CreateTestPanelHostAsync();

            var toneMeasurementsTestPanel = new ToneMeasurementsTestPanel(testPanelHost);
            // PanelProvider casts the DataContext with as, so this returns null if the view model
            // does not implement ITestPanelProvider.
            return toneMeasurementsTestPanel.PanelProvider;
        }
    }

    /// <summary>
    /// This is a TestPanel.
    /// </summary>
    public partial class ToneMeasurementsTestPanel : System.Windows.Controls.Border
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToneMeasurementsTestPanel"/> class.
        /// </summary>
        /// <param name="host">Composition host.</param>
        public ToneMeasurementsTestPanel(ICompositionHost host)
        {
            // Must run first, because the named elements used below, such as _timeDomainPreview,
            // _freqGraphDropDownButton and _dataGrid, exist only after it.
            this.InitializeComponent();
            var viewModel = new ToneMeasurementsTestPanelViewModel(this, host);
            this.DataContext = viewModel;
            // Gives the drag-drop helper the time-domain graph as the place where a dropped input
            // signal is shown.
            viewModel.SignalInputDragDropHelper.InputSignalGraph = this._timeDomainPreview;
            // This first subscription is the one the Loaded and Unloaded handlers below later
            // remove and re-add.
            viewModel.FrequencyGraphAutoScalingPropertyChanged += this.FrequencyGraphAutoScalingEnabled;
            this.Loaded += (e, arg) =>
            {
                if (this.ViewModel != null)
                {
                    // Removing before adding leaves exactly one subscription, even on the first
                    // load right after the constructor has already subscribed.
                    this.ViewModel.FrequencyGraphAutoScalingPropertyChanged -= this.FrequencyGraphAutoScalingEnabled;
                    this.ViewModel.FrequencyGraphAutoScalingPropertyChanged += this.FrequencyGraphAutoScalingEnabled;
                }
            };
            this.Unloaded += (e, arg) =>
            {
                if (this.ViewModel != null)
                {
                    // Detaching on unload stops the view model from calling ZoomToFit on a panel
                    // that has left the tree; the next Loaded attaches it again.
                    this.ViewModel.FrequencyGraphAutoScalingPropertyChanged -= this.FrequencyGraphAutoScalingEnabled;
                }
            };
            // Loaded will not fire for a panel that is already loaded, so the handler is attached
            // here directly; any earlier attach is removed first so it is registered only once.
            if (this.IsLoaded)
            {
                this.ViewModel.FrequencyGraphAutoScalingPropertyChanged -= this.FrequencyGraphAutoScalingEnabled;
                this.ViewModel.FrequencyGraphAutoScalingPropertyChanged += this.FrequencyGraphAutoScalingEnabled;
            }
            // Fills the frequency graph's drop-down button from the command list the view model
            // exposes.
            AnalysisTestPanelUtilities.PopulateDropDownButton(this.ViewModel.FrequencyGraphDropDownCommands, this._freqGraphDropDownButton);
            // Single selection keeps at most one highlighted row, matching the one index the
            // mouse-move handler sets.
            this._dataGrid.SelectionMode = System.Windows.Controls.DataGridSelectionMode.Single;
        }

        /// <summary>
        /// Gets TestPanelProvider.
        /// </summary>
        public ITestPanelProvider PanelProvider => this.DataContext as ITestPanelProvider;

        /// <summary>
        /// A direct cast, so it throws InvalidCastException if the DataContext is replaced by
        /// another type; a null DataContext gives null.
        /// </summary>
        private ToneMeasurementsTestPanelViewModel ViewModel => (ToneMeasurementsTestPanelViewModel)this.DataContext;

        // Keep tracking of frequency graph auto scaling.
        private bool _currentScaleMode;

        private void MaxNumberOfTonesSlider_DragStarted(
            object sender,
            System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            // The key string must match the one in MaxNumberOfTonesSlider_DragCompleted so the
            // begin and end calls pair up.
            this.ViewModel.PreviewProvider?.BeginTrackingTerminalModification("max number of tones");
        }

        private void MaxNumberOfTonesSlider_DragCompleted(
            object sender,
            System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            // The end call and the slider range update run only when a preview provider exists;
            // the range is updated after tracking ends.
            if (this.ViewModel.PreviewProvider != null)
            {
                this.ViewModel.PreviewProvider.EndTrackingTerminalModification("max number of tones");
                this.ViewModel.UpdateNumberOfTonesSliderRangeSet();
            }
        }

        // Begins tracking a sorting change when a sortable column header is pressed
        private void DataGridColumnHeader_ButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Only presses whose original source is the header's TextBlock start tracking; clicks
            // elsewhere on the header are ignored.
            if (!(mouseButtonEventArgs.OriginalSource is System.Windows.Controls.TextBlock headerObject))
            {
                return;
            }

            var sortingHeaderText = headerObject.Text;
            // Only the Frequency and Amplitude columns can be sorted; any other header starts no
            // tracking.
            if (sortingHeaderText != TPStrings.TM_FrequencyHeader
                && sortingHeaderText != TPStrings.TM_AmplitudeHeader)
            {
                return;
            }

            this.ViewModel.PreviewProvider?.BeginTrackingTerminalModification("sorting");
        }

        private void DataGridColumnHeader_ButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Called on every button release, including ones whose press started no tracking.
            this.ViewModel.PreviewProvider?.EndTrackingTerminalModification("sorting");
        }

        // Overrides the sorting dialog operation
        private void DataGrid_OnSorting(object sender, System.Windows.Controls.DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the DataGrid's built-in sort; the order is set
            // through the preview provider's "sorting" terminal instead.
            e.Handled = true;
            if (this.ViewModel.PreviewProvider == null)
            {
                return;
            }

            if (this.ViewModel.PreviewProvider["sorting"] == null)
            {
                return;
            }

            // The (string) cast throws InvalidCastException if a column header is not a string.
            if ((string)e.Column.Header == TPStrings.TM_FrequencyHeader)
            {
                // Frequency sorts ascending and amplitude descending; SortDirection only sets the
                // arrow on the header.
                this.ViewModel.PreviewProvider["sorting"] = SortType.Frequency;
                e.Column.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
            }
            else if ((string)e.Column.Header == TPStrings.TM_AmplitudeHeader)
            {
                this.ViewModel.PreviewProvider["sorting"] = SortType.Amplitude;
                e.Column.SortDirection = System.ComponentModel.ListSortDirection.Descending;
            }
            else
            {
                // Reached for any column other than the two sortable ones.
                throw new InvalidOperationException("Invalid sorting operation.");
            }
        }

        // Mouse hover over the plot and change signal colours
        private void FrequencyDomainPreview_OnMouseMove(
            object sender,
            System.Windows.Input.MouseEventArgs e)
        {
            if (this.ViewModel.ExtractedSignalSpectrum == null)
            {
                return;
            }

            if (this.ViewModel.MeasurementResultList == null)
            {
                return;
            }

            if (this.ViewModel.MeasurementResultList.Count == 0)
            {
                return;
            }

            var graphControl = (NationalInstruments.Controls.Graph)sender;

            var mousePosition = graphControl.GetPlotAreaPosition(e);
            // Turns the mouse position into data coordinates of the plot at index 2; element 0 of
            // the result is the x value, read as a frequency.
            var mouse2Data = graphControl.ScreenToData(
                graphControl.Plots[2],
                mousePosition);
            // Min finds the smallest distance, then Find returns the first result at that
            // distance, so ties go to the earlier entry: with the mouse at 105 and tones at 100
            // and 110, the 100 tone is chosen.
            var minValue =
                this.ViewModel.MeasurementResultList.Min(
                    arg => Math.Abs((double)mouse2Data[0] - arg.Frequency));

            var tMeasurementResultElement = this.ViewModel.MeasurementResultList.Find(arg => Math.Abs((double)mouse2Data[0] - arg.Frequency).Equals(minValue));
            if (tMeasurementResultElement == null)
            {
                return;
            }

            // Spectrum element 1 is the frequency step, so the bin is the rounded ratio: a tone at
            // 1000 with a step of 10 gives bin 100, which must lie within the length of the
            // element 2 array.
            var datumIndex = (int)Math.Round(tMeasurementResultElement.Frequency / (double)this.ViewModel.ExtractedSignalSpectrum[1]);
            // A new all-zero array of the same length as the spectrum data, so only the chosen
            // tone's bin is non-zero.
            var specifiedSignalFft = new double[((double[])this.ViewModel.ExtractedSignalSpectrum[2]).Count()];
            specifiedSignalFft[datumIndex] = tMeasurementResultElement.Amplitude;
            // The highlight is built with the same elements 0 and 1 as the extracted spectrum, so
            // it lines up with it on the graph.
            this.ViewModel.HighlightSignal = this.ViewModel.InitializeSpectrumCluster(
                (double)this.ViewModel.ExtractedSignalSpectrum[0],
                (double)this.ViewModel.ExtractedSignalSpectrum[1],
                specifiedSignalFft);

            // Change datagrid row style
            this.ViewModel.MeasurementResultListSelectedRowIndex = this._dataGrid.Items.IndexOf(tMeasurementResultElement);
            // Scrolls the grid so the matching row is visible after its index is selected.
            this._dataGrid.ScrollIntoView(tMeasurementResultElement);
        }

        // Refreshes the input signal items when the drop-down opens
        private void OnSignalInputDropDownOpened(object sender, EventArgs e)
        {
            // The items are rebuilt each time the list opens; Refresh makes the ComboBox redraw
            // them.
            this.ViewModel.PopulateDropDownItems();
            this._inputSignalsComboBox.Items.Refresh();
        }

        private void OnCenterFrequencyDragStarted(
            object sender,
            System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            // The key string must match the one in OnCenterFrequencyDragCompleted.
            this.ViewModel.PreviewProvider?.BeginTrackingTerminalModification("center frequency");
        }

        private void OnCenterFrequencyDragCompleted(
            object sender,
            System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            this.ViewModel.PreviewProvider?.EndTrackingTerminalModification("center frequency");
        }

        private void OnFrequencyWidthDragStarted(
            object sender,
            System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            // The key string must match the one in OnFrequencyWidthDragCompleted.
            this.ViewModel.PreviewProvider?.BeginTrackingTerminalModification("frequency width");
        }

        private void OnFrequencyWidthDragCompleted(
            object sender,
            System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            this.ViewModel.PreviewProvider?.EndTrackingTerminalModification("frequency width");
        }

        private void OnCenterFrequencyCursorMouseEnter(
            object sender,
            System.Windows.Input.MouseEventArgs e)
        {
            // Tells the view model that the pointer is over the center-frequency cursor; the leave
            // handler clears it.
            this.ViewModel.IsCenterFrequencyCursorMouseEnter = true;
        }

        private void OnCenterFrequencyCursorMouseLeave(
            object sender,
            System.Windows.Input.MouseEventArgs e)
        {
            this.ViewModel.IsCenterFrequencyCursorMouseEnter = false;
        }

        private void FrequencyGraphAutoScalingEnabled(
            object sender,
            EventArgs e)
        {
            // Runs each time the view model raises FrequencyGraphAutoScalingPropertyChanged,
            // fitting the graph to its data.
            this._freqDomainPreview.ZoomToFit();
        }

        // When dragging threshold, freq graph turns off auto scaling to fix zoom to threshold
        private void Threshold_OnDragStarted(
            object sender,
            System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            // Saves the current mode before turning auto scaling off, so the graph keeps its zoom
            // while the threshold moves.
            this._currentScaleMode = this.ViewModel.IsFrequencyGraphAutoScaling;
            this.ViewModel.IsFrequencyGraphAutoScaling = false;
        }

        // When mouse released freq graph backs to original auto scale setting
        private void Threshold_OnDragCompleted(
            object sender,
            System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            // Restores the saved mode; if no drag start ran first, the field's default of false is
            // used.
            this.ViewModel.IsFrequencyGraphAutoScaling = this._currentScaleMode;
        }
    }
}
