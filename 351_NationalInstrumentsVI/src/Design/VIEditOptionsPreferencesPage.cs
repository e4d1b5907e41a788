/*
 * Loads the VI editing preferences into a VIEditOptionsControl and writes them back on commit. The
 * constructor builds an AutoLayoutOptionsViewModel and then calls InitializeControls, which copies
 * values from the static settings on VIDocument, DataflowDiagramCanvas, FrontPanelHelpers and
 * SubVIPanelCreationUserPreferences, and from the view model, into the controls. CommitChanges
 * reads the controls and stores each value back in the same place. The automatic error handling
 * setting is written only after InitializeAutomaticErrorHandlingControl has loaded it from a host.
 * A reset re-runs InitializeControls.
 */
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.FeatureToggles;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// VIDocument preferences page.
    /// </summary>
    public class VIEditOptionsPreferencesPage : UserPreferencesPage
    {
        /// <summary>
        /// Creates the preferences page and initializes its controls.
        /// </summary>
        public VIEditOptionsPreferencesPage()
        {
            // The view model must exist before InitializeControls runs, because
            // SetCallistoOptionsDefaults reads from it. The _visual field initializer has already
            // run by this point.
            _viewModel = new AutoLayoutOptionsViewModel();
            InitializeControls();
        }

        void InitializeControls()
        {
            // The two radio buttons are set as complements, so exactly one is checked after
            // loading.
            _visual.StartOnDiagram.IsChecked = VIDocument.StartOnDiagram;
            _visual.StartOnPanel.IsChecked = !VIDocument.StartOnDiagram;
            _visual.DiagramShowGridlines.IsChecked = DataflowDiagramCanvas.DiagramShowGridlines;
            _visual.PanelSnapToGrid.IsChecked = FrontPanelHelpers.PanelSnapToGrid;
            _visual.PanelAlwaysShowRulers.IsChecked = FrontPanelHelpers.PanelShowRulers;
            _visual.PanelAlwaysShowGridlines.IsChecked = FrontPanelHelpers.PanelShowGridLines;
            // Grid lines and snap-to-grid are always shown. The ruler checkbox becomes visible
            // only while the user-defined panel layout feature toggle is on; otherwise it keeps
            // the visibility set in its XAML.
            _visual.PanelAlwaysShowGridlines.Visibility = Visibility.Visible;
            _visual.PanelSnapToGrid.Visibility = Visibility.Visible;
            if (PlatformFrameworkFeatureToggles.IsUserDefinedPanelLayoutAndSizeEnabled)
            {
                _visual.PanelAlwaysShowRulers.Visibility = Visibility.Visible;
            }
            _visual.PanelSmartGuides.IsChecked = FrontPanelHelpers.PanelShowSmartGuides;
            
            // Hidden; CommitChanges writes this checkbox's value only once it has been set
            // through InitializeAutomaticErrorHandlingControl.
            _visual.AutomaticErrorHandlingPanel.Visibility = Visibility.Collapsed;

            // init layout options
            InitializeLayoutOptions();
            InitializePanelLayoutOptions();
        }

        /// <inheritdoc/>
        public override UserPreferencesChangeResults CommitChanges()
        {
            // Each IsChecked.Value throws if the checkbox holds null, so every checkbox must hold
            // true or false, as InitializeControls leaves them. Only StartOnDiagram is read,
            // because StartOnPanel is always its opposite.
            VIDocument.StartOnDiagram = _visual.StartOnDiagram.IsChecked.Value;
            DataflowDiagramCanvas.DiagramShowGridlines = _visual.DiagramShowGridlines.IsChecked.Value;
            FrontPanelHelpers.PanelShowSmartGuides = _visual.PanelSmartGuides.IsChecked.Value;
            FrontPanelHelpers.PanelSnapToGrid = _visual.PanelSnapToGrid.IsChecked.Value;
            FrontPanelHelpers.PanelShowRulers = _visual.PanelAlwaysShowRulers.IsChecked.Value;
            FrontPanelHelpers.PanelShowGridLines = _visual.PanelAlwaysShowGridlines.IsChecked.Value;
            // Runs only when a host value was loaded into the checkbox first.
            if (_automaticErrorHandlingLoaded)
            {
                // The checkbox's bool is stored as the product setting through an extension method
                // on bool.
                _visual.AutomaticErrorHandling.IsChecked.Value.SetAutomaticErrorHandlingProductSetting();
            }

            // commit layout options
            CommitDiagramLayoutOptions();
            CommitPanelLayoutOptions();
            // Every commit reports UserPreferencesChangeResults.None, whatever was changed.
            return UserPreferencesChangeResults.None;
        }

        /// <summary>
        /// Initializes the automatic error handling checkbox from the product setting of the given host.
        /// </summary>
        internal void InitializeAutomaticErrorHandlingControl(ICompositionHost host)
        {
            // Setting the flag makes later CommitChanges calls write this checkbox's value back.
            _visual.AutomaticErrorHandling.IsChecked = host.GetAutomaticErrorHandlingProductSetting();
            _automaticErrorHandlingLoaded = true;
        }

        /// <inheritdoc/>
        public override UserPreferencesChangeResults NotifyResetDefaultValues()
        {
            // Reloads every control from the currently stored settings. The panel is collapsed
            // again, but _automaticErrorHandlingLoaded keeps its value, so a loaded error handling
            // setting is still committed.
            InitializeControls();
            return UserPreferencesChangeResults.None;
        }

        /// <summary>
        /// Gets the visual content of the options page.
        /// </summary>
        public override PlatformVisual Visual
        {
            get { return _visual; }
        }

        /// <summary>
        /// The view model holds the block-diagram cleanup paddings and the fix-left and fix-right
        /// flags. Those values are both read into the controls and written back from them.
        /// </summary>
        private readonly AutoLayoutOptionsViewModel _viewModel;
        /// <summary>
        /// Stays false until InitializeAutomaticErrorHandlingControl runs, and it gates the error
        /// handling write in CommitChanges.
        /// </summary>
        private bool _automaticErrorHandlingLoaded;
        private VIEditOptionsControl _visual = new VIEditOptionsControl();
        void InitializePanelLayoutOptions()
        {
            // The stored spacing and threshold values are cast to ushort to fill the UInt16
            // numeric text boxes.
            _visual.HorizontalSpacing.Value = (ushort)SubVIPanelCreationUserPreferences.HorizontalSpacing;
            _visual.VerticalSpacing.Value = (ushort)SubVIPanelCreationUserPreferences.VerticalSpacing;
            _visual.ThresholdToIgnoreAlignment.Value = (ushort)SubVIPanelCreationUserPreferences.ThresholdToIgnoreRowAlignment;
            _visual.EnableSubVIPanelLayout.IsChecked = SubVIPanelCreationUserPreferences.SubVIPanelLayoutIsEnabled;
            // The sub VI options panel is made visible only when Functional code readiness is
            // allowed; otherwise it keeps its XAML visibility.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Functional))
            {
                _visual.CreateSubVIOptionsPanel.Visibility = Visibility.Visible;
            }
        }

        void CommitPanelLayoutOptions()
        {
            // These values are written back even when the sub VI options panel is hidden, so they
            // round-trip unchanged.
            SubVIPanelCreationUserPreferences.HorizontalSpacing = _visual.HorizontalSpacing.Value;
            SubVIPanelCreationUserPreferences.VerticalSpacing = _visual.VerticalSpacing.Value;
            SubVIPanelCreationUserPreferences.ThresholdToIgnoreRowAlignment = _visual.ThresholdToIgnoreAlignment.Value;
            SubVIPanelCreationUserPreferences.SubVIPanelLayoutIsEnabled = _visual.EnableSubVIPanelLayout.IsChecked.Value;
        }

        void CommitDiagramLayoutOptions()
        {
            _viewModel.AutoLayoutBlockPaddingX = _visual.BlockPaddingX.Value;
            _viewModel.AutoLayoutBlockPaddingY = _visual.BlockPaddingY.Value;
            _viewModel.AutoLayoutWirePaddingX = _visual.WirePaddingX.Value;
            _viewModel.AutoLayoutWirePaddingY = _visual.WirePaddingY.Value;
            // Casting a null IsChecked to bool throws InvalidOperationException, so both
            // checkboxes must have been set by SetCallistoOptionsDefaults.
            _viewModel.AutoLayoutFixControlsToLeft = (bool)_visual.FixControlsToLeft.IsChecked!;
            _viewModel.AutoLayoutFixIndicatorsToRight = (bool)_visual.FixIndicatorsToRight.IsChecked!;
        }
         
        /// <summary>
        /// Layout loading is just SetCallistoOptionsDefaults.
        /// </summary>
        void InitializeLayoutOptions()
        {
            SetCallistoOptionsDefaults();
        }

        void SetCallistoOptionsDefaults()
        {
            // The view model is the same object that CommitDiagramLayoutOptions writes to, so
            // reopening or resetting the page shows the committed paddings.
            _visual.BlockPaddingX.Value = (ushort)_viewModel.AutoLayoutBlockPaddingX;
            _visual.BlockPaddingY.Value = (ushort)_viewModel.AutoLayoutBlockPaddingY;
            _visual.WirePaddingX.Value = (ushort)_viewModel.AutoLayoutWirePaddingX;
            _visual.WirePaddingY.Value = (ushort)_viewModel.AutoLayoutWirePaddingY;
            _visual.FixControlsToLeft.IsChecked = _viewModel.AutoLayoutFixControlsToLeft;
            _visual.FixIndicatorsToRight.IsChecked = _viewModel.AutoLayoutFixIndicatorsToRight;
        }
    }
}
