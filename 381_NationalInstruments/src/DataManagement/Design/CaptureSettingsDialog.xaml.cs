/*
 * Runs a modal capture-settings window whose view model is built from the document and used as the
 * DataContext. The window size is stored as a preference, defaulting to 480 by 525. DoShowDialog
 * passes the OK or cancel outcome to the view model. Once the template is applied, the items grid
 * is found by name, and its maximum height follows the window height from then on.
 */
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.VI.UI;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Interaction logic for CaptureSettingsDialog.xaml
    /// </summary>
    internal partial class CaptureSettingsDialog
    {
        private readonly CaptureSettingsDialogViewModel _viewModel;
        private System.Windows.Controls.Grid? _itemsGrid;

        private const double DialogWidthDefault = 480;
        private const double DialogHeightDefault = 525;

        /// <summary>
        /// Creates an instance of the dialog using the given document and VI
        /// </summary>
        /// <param name="ui">Edit site where the dialog is brought up</param>
        /// <param name="document">Document where data is captured</param>
        public CaptureSettingsDialog(DocumentEditSite ui, Document document)
        {
            _viewModel = CaptureSettingsDialogViewModel.CreateDialog(document);
            InitializeComponent();
            Owner = ui.RootVisual.Window;
            DataContext = _viewModel;

            ResizableWindowPreferenceBehavior.BindToWindowSizePreference(this, typeof(CaptureSettingsDialog),
                DialogWidthDefault, DialogHeightDefault);

            // Every size change re-caps the items grid so it keeps pace with the current window
            // height.
            SizeChanged += (a, b) =>
            {
                ResizeContent(Height);
            };
        }

        /// <summary>
        /// Brings up the dialog window
        /// </summary>
        public void DoShowDialog()
        {
            // A null result from ShowDialog counts as cancel.
            _viewModel.HandleDialogResult(ShowDialog() ?? false);
        }

        /// <summary>
        /// Overridden
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // ResizeContent relies on this lookup, because _itemsGrid is assigned only here.
            _itemsGrid = (System.Windows.Controls.Grid)FindName("_itemsTable");
            ResizeContent(Height);
            // View model data is initialized only after the grid has been located and sized.
            _viewModel.InitializeData();
        }

        private void ResizeContent(double dialogHeight)
        {
            // The grid's maximum height is the dialog height minus 77; for example, the default
            // 525 gives 448.
            _itemsGrid!.MaxHeight = dialogHeight - 77;
        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.SelectAll();
        }

        private void DeselectAll_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.DeselectAll();
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void CaptureSettingsDialog_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return is caught in the preview phase and handled as OK, so it never reaches the
            // focused control.
            if (e.Key == Key.Return)
            {
                OkButton_OnClick(sender, e);
                e.Handled = true;
            }
        }
    }
}
