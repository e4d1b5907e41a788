/*
 * Registers a preferences provider for diagram cleanup and auto layout, and implements its page as
 * a WPF control. When the dialog asks for the page, CreatePage has the host build
 * AutoLayoutOptionsControl, and the control's constructor copies the current settings from the
 * view model into its controls. Edits stay in the controls until CommitChanges copies them to the
 * view model, which writes the preference stores. The per-layouter reset button instead writes
 * defaults to a store at once. The combo box selection decides which layouter panel is shown and
 * which options a reset affects.
 */
using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    [ExportUserPreferences(Weight = 0.55)]
    [PartMetadata("CodeReadiness", CodeReadiness.Stable)]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public class AutoLayoutUserPreferences : UserPreferencesProvider
    {
        /// <summary>
        /// Used as the ExportIdentifier part metadata on this class. Because it is a const, it can
        /// appear in the attribute.
        /// </summary>
        public const string ExportIdentifierKey = "{B25F4E55-F179-406B-BC5B-4506FE0789BA}";

        /// <summary>
        /// Returns tree element name display.
        /// </summary>
        public override string PreferencesPageName
        {
            get
            {
                return LabVIEW.VI.Resources.LocalizedStrings.AutoLayoutOptionsControl_DiagramCleanupPreferencesPageName;
            }
        }

        /// <summary>
        /// Creates the page control that holds the auto layout options.
        /// </summary>
        /// <returns>The preferences page.</returns>
        public override IUserPreferencesPage CreatePage()
        {
            // The returned control serves as the IUserPreferencesPage because
            // AutoLayoutOptionsControl implements that interface.
            var autoLayoutOptionsControl = Host.CreateInstance<AutoLayoutOptionsControl>();
            return autoLayoutOptionsControl;
        }

    }

    /// <summary>
    /// User preferences page for the diagram cleanup and auto layout options.
    /// </summary>
    public partial class AutoLayoutOptionsControl : UserControl, IUserPreferencesPage
    {
        /// <summary>
        /// One view model serves the page's whole lifetime, and it forwards every read and write to
        /// the static preference stores.
        /// </summary>
        private readonly AutoLayoutOptionsViewModel _viewModel;

        public AutoLayoutOptionsControl()
        {
            // InitializeComponent must run first because it assigns the named fields that
            // InitializeControls dereferences. The view model must also exist before
            // InitializeControls reads from it.
            InitializeComponent();
         
            _viewModel = new AutoLayoutOptionsViewModel();
            
            InitializeControls();
        }

        /// <summary>
        /// Copies the store values into the controls for the auto-align, force-directed and
        /// minimal-nudge groups. It runs at construction and again after a dialog-wide reset.
        /// </summary>
        private void InitializeControls()
        {
            SetAutoAlignOptionsDefaults();
            SetFDOptionsDefaults();
            SetMinimalNudgeOptionsDefaults();
        }

        public UserPreferencesChangeResults CommitChanges()
        {
            // SelectedValue is cast to string. A null selection is stored as null, and a selection
            // that is not a string throws.
            _viewModel.AutoLayouterToUse = (string) _autoLayouterToUse.SelectedValue;
            CommitFDOptions();
            CommitInteractiveLayoutChanges();
            // Reports None whatever was changed.
            return UserPreferencesChangeResults.None;
        }

        void CommitInteractiveLayoutChanges()
        {
            // The minimal-nudge free radius is read from _minimumDistanceBetweenNodes, not from
            // _freeRadiusMinimalNudge, although both show the same setting.
            _viewModel.AutoLayoutFreeRadiusMinimalNudge = _minimumDistanceBetweenNodes.Value;
            // IsChecked is a nullable bool, so .Value needs each check box to hold true or false;
            // it throws when a box is in the null, indeterminate state.
            _viewModel.AutoPlaceNodesToAvoidOverlapsEnabled = _autoPlaceNodesToAvoidOverlapsEnabled.IsChecked.Value;
            _viewModel.AutoAlignConstantsEnabled = _autoAlignConstantsEnabled.IsChecked.Value;
            _viewModel.AutoMoveConnectedNodes = _autoMoveConnectedNodes.IsChecked.Value;
            _viewModel.AutoAlignConstantsMaximumX = _constantAlignAllowedX.Value;
            _viewModel.AutoAlignConstantsMaximumY = _constantAlignAllowedY.Value;
        }

        /// <summary>
        /// Info about cancel button click.
        /// </summary>
        public void CancelChanges()
        {

        }

        /// <summary>
        /// Called in response to the PreferencesDialog.ResetDefaults() function after
        /// it has reset the defaults of its child pages.
        /// </summary>
        public void NotifyResetDefaults()
        {
            // Refresh all the pages' controls with the new defaults.
            InitializeControls();
        }

        #region IUserPreferencesPage

        public PlatformVisual Visual
        {
            // The control itself serves as the page's visual.
            get { return this; }
        }

        #endregion

        private void SetAutoAlignOptionsDefaults()
        {
            _autoPlaceNodesToAvoidOverlapsEnabled.IsChecked = _viewModel.AutoPlaceNodesToAvoidOverlapsEnabled;
            _autoMoveConnectedNodes.IsChecked = _viewModel.AutoMoveConnectedNodes;
            _autoAlignConstantsEnabled.IsChecked = _viewModel.AutoAlignConstantsEnabled;
            // The auto-align sub-options start enabled only if auto-align is on, and the two
            // handlers below keep them in step when the box is toggled.
            _autoAlignOptions.IsEnabled = _viewModel.AutoAlignConstantsEnabled;
            _minimumDistanceBetweenNodes.Value = _viewModel.AutoLayoutFreeRadiusMinimalNudge;
            // These subscriptions are added every time this method runs, including after each
            // reset. Because the handlers only set IsEnabled, the repeated copies produce the same
            // result.
            _autoAlignConstantsEnabled.Checked += (sender, e) => { _autoAlignOptions.IsEnabled = true; };
            _autoAlignConstantsEnabled.Unchecked += (sender, e) => { _autoAlignOptions.IsEnabled = false; };
            // ItemsSource is assigned before SelectedItem, so the stored name has a list to be
            // found in.
            _autoLayouterToUse.ItemsSource = _viewModel.AutoLayouterNames;
            _autoLayouterToUse.SelectedItem = _viewModel.AutoLayouterToUse;
            _constantAlignAllowedX.Value = _viewModel.AutoAlignConstantsMaximumX;
            _constantAlignAllowedY.Value = _viewModel.AutoAlignConstantsMaximumY;
        }

        private void ShowOnlyFDPanel()
        {
            _forceDirectedPanel.Visibility = Visibility.Visible;
            _minimalNudgePanel.Visibility = Visibility.Collapsed;
        }

        private void ShowOnlyMinimalNudgePanel()
        {
            _forceDirectedPanel.Visibility = Visibility.Collapsed;
            _minimalNudgePanel.Visibility = Visibility.Visible;
        }

        private void HideAllPanels()
        {
            _forceDirectedPanel.Visibility = Visibility.Collapsed;
            _minimalNudgePanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// When defaults are turned off, any selection other than force directed shows the
        /// minimal-nudge panel, and that includes hierarchical.
        /// </summary>
        private void ShouldUseDefaultsUnchecked(object sender, RoutedEventArgs e)
        {
            if ((string) _autoLayouterToUse.SelectedValue ==
                SourceModel.AutoLayouterUserPreferencesHelper.ForceDirectedReadableName)
            {
                ShowOnlyFDPanel();
            }
            else
            {
                ShowOnlyMinimalNudgePanel();
            }
        }

        /// <summary>
        /// Hides both layouter panels.
        /// </summary>
        private void ShouldUseDefaultsChecked(object sender, RoutedEventArgs e)
        {
            HideAllPanels();
        }

        private void ResetLayoutOptionsClick(object sender, RoutedEventArgs e)
        {
            // Only the selected layouter's store is reset, and then that group's controls are
            // reloaded. With hierarchical selected, nothing is reset. The store changes now,
            // before any commit, and CancelChanges does nothing, so cancelling keeps the defaults.
            var currentSelection = (string) _autoLayouterToUse.SelectedValue;
            if (currentSelection == SourceModel.AutoLayouterUserPreferencesHelper.ForceDirectedReadableName)
            {
                _viewModel.ResetFDOptions();
                SetFDOptionsDefaults();
            }
            else if (currentSelection == SourceModel.AutoLayouterUserPreferencesHelper.MinimalNudgeReadableName)
            {
                _viewModel.ResetMinimalNudgeOptions();
                SetMinimalNudgeOptionsDefaults();
            }
        }

        /// <summary>
        /// Refreshes only _freeRadiusMinimalNudge. _minimumDistanceBetweenNodes keeps its value
        /// until InitializeControls runs again.
        /// </summary>
        private void SetMinimalNudgeOptionsDefaults()
        {
            _freeRadiusMinimalNudge.Value = _viewModel.AutoLayoutFreeRadiusMinimalNudge;
        }

        #region Force Directed

        /// <summary>
        /// Writes all four force-directed values on every commit, whether or not the force-directed
        /// panel was shown.
        /// </summary>
        private void CommitFDOptions()
        {
            _viewModel.AutoLayoutFreeRadiusFD = _freeRadiusFD.Value;
            _viewModel.AutoLayoutMagnitudeOfDisplacementFD = _magnitudeOfDisplacementFD.Value;
            _viewModel.AutoLayoutIterationsCountFD = _iterationsCountFD.Value;
            _viewModel.AutoLayoutMaximumDisplacementFD = _maxDisplacementFD.Value;
        }

        /// <summary>
        /// Does the reverse of CommitFDOptions, copying the four store values into the text boxes.
        /// </summary>
        private void SetFDOptionsDefaults()
        {
            _freeRadiusFD.Value = _viewModel.AutoLayoutFreeRadiusFD;
            _magnitudeOfDisplacementFD.Value = _viewModel.AutoLayoutMagnitudeOfDisplacementFD;
            _iterationsCountFD.Value = _viewModel.AutoLayoutIterationsCountFD;
            _maxDisplacementFD.Value = _viewModel.AutoLayoutMaximumDisplacementFD;
        }
        #endregion
    }
}
