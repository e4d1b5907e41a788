/*
 * Shows three static designer settings as check controls on construction and writes them back only
 * in CommitChanges; CancelChanges does nothing, so discarding simply drops the controls' state.
 * The export attributes register a new, non-shared instance as a preferences page.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Shell;

#pragma warning disable 1591 //To disable missing doc comment warnings
namespace NationalInstruments.SourceModel.Designer
{
    [System.ComponentModel.Composition.Export(typeof(IUserPreferencesPage))]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [NationalInstruments.Composition.Localization.Restricted.Name(typeof(DesignerPropertiesPage))]
    [System.ComponentModel.Composition.ExportMetadata("Image", "")]
    [System.ComponentModel.Composition.ExportMetadata("RestartNeeded", ChangesRequireRestart.SomeRequireRestart)]
    public partial class DesignerPropertiesPage : UserControl, IUserPreferencesPage
    {
        public DesignerPropertiesPage()
        {
            // Must run first, because it creates the named controls set below.
            InitializeComponent();

            _hoverSelect.IsChecked = SelectionTool.HoverSelect;
            // The two zoom controls mirror one flag as opposites, so exactly one starts checked.
            _zoomWheel.IsChecked = !DesignerEditControl.RequireCtrlForZoom;
            _zoomCtrlWheel.IsChecked = DesignerEditControl.RequireCtrlForZoom;
            // The palette icon pair mirrors ShowLargePaletteIcons the same way.
            _largePaletteIcons.IsChecked = DesignerPalette.ShowLargePaletteIcons;
            _smallPaletteIcons.IsChecked = !DesignerPalette.ShowLargePaletteIcons;
        }

        #region IUserPreferencesPage Members

        /// <summary>
        /// Commits the changes made to the preferences in the editor.
        /// </summary>
        public void CommitChanges()
        {
            SelectionTool.HoverSelect = _hoverSelect.IsChecked.Value;
            // Only one control of each pair is read, since its partner holds the inverse value.
            DesignerEditControl.RequireCtrlForZoom = _zoomCtrlWheel.IsChecked.Value;
            DesignerPalette.ShowLargePaletteIcons = _largePaletteIcons.IsChecked.Value;
        }

        /// <summary>
        /// Cancel change that may have been made to the preferences.
        /// </summary>
        public void CancelChanges()
        {
        }

        #endregion
    }
}
#pragma warning restore 1591 //To disable missing doc comment warnings
