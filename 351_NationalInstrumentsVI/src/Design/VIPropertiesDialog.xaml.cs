using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.VI;
using NationalInstruments.VI.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Properties dialog for core VI properties
    /// </summary>
    public partial class VIPropertiesDialog
    {
        /// <summary>
        /// Constructor for VIPropertiesDialog
        /// </summary>
        public VIPropertiesDialog(VIPropertiesDialogViewModel viewModel)
        {
            ViewModel = viewModel;
            InitializeComponent();
        }

        private VIPropertiesDialogViewModel ViewModel { get; set; }

        private TabControl Tab { get; set; }

        #region Control Template
        /// <summary>
        /// Called when the window template is applied. Looks up the tab control by name
        /// and lets the view model fill it with the property sections.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The tab control is found by name, so the XAML element must keep the name
            // PART_TabControl.
            Tab = (TabControl)FindName("PART_TabControl");
            // Sections are added on template application, after InitializeComponent, so the view
            // model must be set before that call.
            ViewModel.CreateControls(Tab);
        }

        #endregion

        #region Event Handlers

        private void _okButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a modal window, so the outer loop gets true and
            // validates.
            DialogResult = true;
            Close();
        }

        private void _cancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void _helpButton_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void VIPropertiesDialog_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter anywhere in the window acts as OK, and handling it in preview stops focused
            // controls from also taking the key.
            if (Key.Return == e.Key)
            {
                _okButton_OnClick(sender, e);
                e.Handled = true;
            }
        }
        #endregion
    }
}
