/*
 * Builds a WPF test panel whose DataContext is a view model created from this panel and the host.
 * The constructor gives the view model's drag-drop helper the signal graph and fills the magnitude
 * and phase drop-down buttons from the view model's command lists. While the panel is loaded, the
 * view model's auto-scaling events make the matching graph zoom to fit. Opening and closing the
 * window type drop-down begins and ends terminal modification tracking on the preview provider.
 * WindowTypeElement pairs a numeric window type with its display text.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// WindowType can be changed after construction, but Text is fixed by the constructor.
    /// </summary>
    public class WindowTypeElement
    {
        public uint WindowType { get; set; }
        private readonly string _description;
        public string Text { get { return _description; } }
        /// <summary>
        /// The parameterless constructor is private, so other code must give both a window type and
        /// a description.
        /// </summary>
        private WindowTypeElement()
        {

        }

        public WindowTypeElement(uint windowType, string description)
        {
            this.WindowType = windowType;
            _description = description;
        }
    }

    /// <summary>
    /// Interaction logic for FftSpectrumTestPanel.xaml
    /// </summary>
    public partial class FFTSpectrumTestPanel : Border
    {
        public FFTSpectrumTestPanel(ICompositionHost host)
        {
            InitializeComponent();

            // The ViewModel property casts DataContext back to this type, so setting DataContext
            // to any other object makes that cast throw.
            DataContext = new FFTSpectrumTestPanelViewModel(this, host);
            ViewModel.SignalInputDragDropHelper.InputSignalGraph = _graphSignal;

            // Handlers are added on Loaded and removed on Unloaded, so they are attached only
            // while the panel is loaded, and a later reload attaches them again.
            this.Loaded += (e, arg) =>
            {
                if (ViewModel != null)
                {
                    ViewModel.MagnitudeGraphAutoScalingPropertyChanged += MagnitudeGraphAutoScalingEnabled;
                    ViewModel.PhaseGraphAutoScalingPropertyChanged += PhaseGraphAutoScalingEnabled;
                }
            };

            this.Unloaded += (e, arg) =>
            {
                if (ViewModel != null)
                {
                    ViewModel.MagnitudeGraphAutoScalingPropertyChanged -= MagnitudeGraphAutoScalingEnabled;
                    ViewModel.PhaseGraphAutoScalingPropertyChanged -= PhaseGraphAutoScalingEnabled;
                }
            };

            // If the panel is already loaded at construction, the Loaded handler does not run for
            // that load, so the handlers are attached here instead.
            if (this.IsLoaded)
            {
                ViewModel.MagnitudeGraphAutoScalingPropertyChanged += MagnitudeGraphAutoScalingEnabled;
                ViewModel.PhaseGraphAutoScalingPropertyChanged += PhaseGraphAutoScalingEnabled;
            }
            AnalysisTestPanelUtilities.PopulateDropDownButton(ViewModel.SpectralMagnitudeDropDownCommands, _spectralMagnitudeDropDownButton);
            AnalysisTestPanelUtilities.PopulateDropDownButton(ViewModel.SpectralPhaseDropDownCommands, _spectralPhaseDropDownButton);
        }

        #region ITestPanelProvider Interface
        /// <summary>
        /// Uses 'as', so this is null when DataContext does not implement the interface.
        /// </summary>
        public global::NationalInstruments.Design.ITestPanelProvider PanelProvider
        {
            get
            {
                return DataContext as global::NationalInstruments.Design.ITestPanelProvider;
            }
        }
        #endregion

        private FFTSpectrumTestPanelViewModel ViewModel { get { return (FFTSpectrumTestPanelViewModel)DataContext; } }

        /// <summary>
        /// The items are rebuilt each time the list opens, and Refresh makes the combo box read the
        /// new items.
        /// </summary>
        private void SignalInputDropDownOpened(object sender, EventArgs e)
        {
            ViewModel.PopulateDropDownItems();
            _inputSignalsComboBox.Items.Refresh();
        }

        private void WindowTypeDropDownClosed(object sender, EventArgs e)
        {
            //this is required as the defaultwiringupdatecommandview is overridden for this pane and hence
            //we need to exclusively call end tracking for window type
            ViewModel.PreviewProvider?.EndTrackingTerminalModification("window type");
        }

        /// <summary>
        /// The "window type" key must match the one passed when the drop-down closes. Nothing is
        /// tracked when there is no preview provider.
        /// </summary>
        private void WindowTypeDropDownOpened(object sender, EventArgs e)
        {
            ViewModel.PreviewProvider?.BeginTrackingTerminalModification("window type");
        }

        private void MagnitudeGraphAutoScalingEnabled(object sender, EventArgs e)
        {
            _spectralMagnitudeGraph.ZoomToFit();
        }

        private void PhaseGraphAutoScalingEnabled(object sender, EventArgs e)
        {
            _spectralPhaseGraph.ZoomToFit();
        }
    }
}
