/*
 * A preferences page for VI editing options that loads its check boxes and numeric editors from
 * static settings on VIDocument, DataflowDiagramCanvas, FrontPanelHelpers and GuidelinePanelModel,
 * and from an auto-layout view model. CommitChanges writes every value back to those same sources.
 * The automatic error handling box is not loaded by the constructor; the page's creator fills it
 * through InitializeAutomaticErrorHandlingControl, which needs a composition host. Settings change
 * only on commit, so cancelling needs no work.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Preferences page for the edit options of VIs.
    /// </summary>
    public partial class VIEditOptionsControl : UserControl, IUserPreferencesPage
{
    /// <summary>
    /// Holds the auto-layout padding and pinning values; InitLayoutOptions reads from it and
    /// CommitLayoutOptions writes into it.
    /// </summary>
    private readonly AutoLayoutOptionsViewModel _layoutViewModel;

    #region Constructors

    /// <summary>
    /// Construct a VIEditOptionsControl instance.
    /// </summary>
    public VIEditOptionsControl()
    {
        InitializeComponent();


        // Must be assigned before InitializeControls, because InitLayoutOptions reads the padding
        // values from this view model.
        _layoutViewModel = new AutoLayoutOptionsViewModel();
        InitializeControls();
    }

    private void InitializeControls()
    {
        // The two boxes are set as complements, so exactly one of them starts checked.
        _startOnDiagram.IsChecked = VIDocument.StartOnDiagram;
        _startOnPanel.IsChecked = !VIDocument.StartOnDiagram;

        _diagramShowGridlines.IsChecked = DataflowDiagramCanvas.DiagramShowGridlines;

        _panelSnapToGrid.IsChecked = FrontPanelHelpers.PanelSnapToGrid;
        _panelAlwaysShowRulers.IsChecked = FrontPanelHelpers.PanelShowRulers;
        _panelAlwaysShowGridlines.IsChecked = FrontPanelHelpers.PanelShowGridLines;

        // Gridlines and snap-to-grid are always shown, while rulers are made visible only when the
        // user-defined panel layout flag is set and are otherwise left as they were.
        _panelAlwaysShowGridlines.Visibility = Visibility.Visible;
        _panelSnapToGrid.Visibility = Visibility.Visible;

        if (GuidelinePanelModel.UserDefinedPanelLayoutAndSize)
        {
            _panelAlwaysShowRulers.Visibility = Visibility.Visible;
        }

        _panelSmartGuides.IsChecked = FrontPanelHelpers.PanelShowSmartGuides;

        InitLayoutOptions();
    }

    #endregion Constructors

    #region IUserPreferencesPage Implementation

    /// <summary>
    /// Commit changes back out to the preferences
    /// </summary>
    /// <returns>With or without Shell restart</returns>
    public UserPreferencesChangeResults CommitChanges()
    {
        // Nullable.Value throws if a box's IsChecked is null, so each box must hold true or false
        // at commit time.
        VIDocument.StartOnDiagram = _startOnDiagram.IsChecked.Value;

        DataflowDiagramCanvas.DiagramShowGridlines = _diagramShowGridlines.IsChecked.Value;

        FrontPanelHelpers.PanelShowSmartGuides = _panelSmartGuides.IsChecked.Value;
        FrontPanelHelpers.PanelSnapToGrid = _panelSnapToGrid.IsChecked.Value;
        FrontPanelHelpers.PanelShowRulers = _panelAlwaysShowRulers.IsChecked.Value;
        FrontPanelHelpers.PanelShowGridLines = _panelAlwaysShowGridlines.IsChecked.Value;

        // The setter takes no host, unlike the getter used in
        // InitializeAutomaticErrorHandlingControl.
        NationalInstruments.NativeTarget.Compiler.AutomaticErrorHandlingExtensions.SetAutomaticErrorHandlingIsEnabledbyDefault(_automaticErrorHandling.IsChecked.Value);

        CommitLayoutOptions();

        // Every setting here applies without restarting the shell.
        return UserPreferencesChangeResults.NoneRequired;
    }

    /// <summary>
    /// Cancel out any changes that might have been made to the preference
    /// </summary>
    public void CancelChanges()
    {
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Called by the page's creator after construction, since only the creator has the host.
    /// </summary>
    internal void InitializeAutomaticErrorHandlingControl(ICompositionHost host)
    {
        _automaticErrorHandling.IsChecked = NationalInstruments.NativeTarget.Compiler.AutomaticErrorHandlingExtensions.GetAutomaticErrorHandlingIsEnabledByDefault(host);
    }

    #endregion Internal Methods

    #region IShellOptionsView Implementation

    /// <summary>
    /// On 'Reset Defaults' notify the page. The page resets all controls to their respective default values.
    /// Parent (`preferences window`) enables `Apply` to let user apply default values.
    /// </summary>
    public void NotifyResetDefaults()
    {
        // Re-reads the same stored settings used at construction; the automatic error handling box
        // is not reloaded here.
        InitializeControls();
    }

    /// <inheritdoc/>
    public PlatformVisual Visual
    {
        // The control itself is the visual the preferences window shows.
        get { return this; }
    }

    #endregion IShellOptionsView Implementation

    private void InitLayoutOptions()
    {
        SetCallistoOptionsDefaults();
    }

    private void SetCallistoOptionsDefaults()
    {
        // Each padding value is cast to ushort before it is assigned to its editor's Value.
        _blockPaddingX.Value = (ushort)_layoutViewModel.AutoLayoutBlockPaddingX;
        _blockPaddingY.Value = (ushort)_layoutViewModel.AutoLayoutBlockPaddingY;
        _wirePaddingX.Value = (ushort)_layoutViewModel.AutoLayoutWirePaddingX;
        _wirePaddingY.Value = (ushort)_layoutViewModel.AutoLayoutWirePaddingY;
        _fixControlsToLeft.IsChecked = _layoutViewModel.AutoLayoutFixControlsToLeft;
        _fixIndicatorsToRight.IsChecked = _layoutViewModel.AutoLayoutFixIndicatorsToRight;
    }

    private void CommitLayoutOptions()
    {
        // Values go back without a cast, the reverse of SetCallistoOptionsDefaults.
        _layoutViewModel.AutoLayoutBlockPaddingX = _blockPaddingX.Value;
        _layoutViewModel.AutoLayoutBlockPaddingY = _blockPaddingY.Value;
        _layoutViewModel.AutoLayoutWirePaddingX = _wirePaddingX.Value;
        _layoutViewModel.AutoLayoutWirePaddingY = _wirePaddingY.Value;
        _layoutViewModel.AutoLayoutFixControlsToLeft = _fixControlsToLeft.IsChecked.Value;
        _layoutViewModel.AutoLayoutFixIndicatorsToRight = _fixIndicatorsToRight.IsChecked.Value;
    }
}
}
