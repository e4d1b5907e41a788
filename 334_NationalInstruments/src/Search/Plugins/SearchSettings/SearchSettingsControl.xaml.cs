using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Search.Plugins.SearchSettings
{
    /// <summary>
    /// The search control used in the environment's Preferences dialog.  
    /// </summary>
    public partial class SearchSettingsControl : UserControl
    {
        /// <summary>
        /// The view model associated with this control.
        /// </summary>
        public SearchSettingsViewModel ViewModel { get; set; }

        /// <summary>
        /// The search control.
        /// </summary>
        public SearchSettingsControl()
        {
            // ViewModel is never set here; the handlers below dereference it, so it must be
            // assigned before the combo boxes raise events.
            InitializeComponent();
        }

        /// <summary>
        /// Handles the GotFocus event for the NodesComboBox, populating the palette entries
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void NodesComboBoxGotFocus(object sender, RoutedEventArgs e)
        {
            // The palette entries are rebuilt each time the nodes box gains focus, so they follow
            // the palette chosen last.
            ViewModel.PopulatePaletteEntriesWithPaletteTree();
        }

        /// <summary>
        /// Handles the SelectionChanged event for the PaletteComboBox, updating the node shortcuts list
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The selection changed event arguments.</param>
        private void PaletteSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Entries are refreshed before the shortcut list so both reflect the newly selected
            // palette.
            ViewModel.PopulatePaletteEntriesWithPaletteTree();
            ViewModel.PopulateNodeShortcutsListWithQuickDropData();
        }
    }
}
