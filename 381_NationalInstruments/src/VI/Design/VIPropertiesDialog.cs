using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    public partial class VIPropertiesDialog : BaseWindow
    {
        /// <summary>
        /// Finds the tab control of the template and creates the controls within it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Find named element is used to create the controls only when the dialog is opened
            Tab = (TabControl)FindName("PART_TabControl");
            // The tab control exists only once the template is applied, so controls are created
            // here rather than in the constructor.
            ViewModel.CreateControls(Tab);
        }

        public VIPropertiesDialog(VIPropertiesDialogViewModel viewModel)
        {
            // ViewModel is set before InitializeComponent so it is available when the template is
            // applied.
            ViewModel = viewModel;
            InitializeComponent();
        }

        private VIPropertiesDialogViewModel ViewModel
        {
            get;
            set;
        }

        private System.Windows.Controls.TabControl Tab
        {
            get;
            set;
        }

        #region Event Handlers
        /// <summary>
        /// When OK is Clicked DialogResult will be True, and the dialog will be closed.
        /// </summary>
        private void _okButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// When Cancel is Clicked DialogResult will be False, and the dialog will be closed.
        /// </summary>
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
            // Return anywhere in the dialog acts as OK, and marking it handled stops the focused
            // control from also processing the key.
            if (e.Key == Key.Return)
            {
                _okButton_OnClick(sender, e);
                e.Handled = true;
            }
        }
        #endregion
    }
}
