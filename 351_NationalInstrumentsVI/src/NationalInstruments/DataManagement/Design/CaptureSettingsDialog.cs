/*
 * Lets the user choose which data elements of a document take part in capture, as a modal window
 * whose data context is a view model built from that document. The window's size is bound to a
 * stored size preference. Once the template is applied, the window finds the items grid, caps its
 * height and loads the element rows. The grid's cap is recomputed on every size change.
 * DoShowDialog blocks until the window closes and then gives the result to the view model, which
 * commits changes only when the result is true.
 */
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace NationalInstruments.DataManagement.Design
{
    internal partial class CaptureSettingsDialog : NationalInstruments.Core.BaseWindow
    {
        private readonly CaptureSettingsDialogViewModel _viewModel;
        private const double DialogWidthDefault = 480;
        private const double DialogHeightDefault = 525;

        public CaptureSettingsDialog(NationalInstruments.Shell.DocumentEditSite ui,
            NationalInstruments.Shell.Document document)
        {
            _viewModel = CaptureSettingsDialogViewModel.CreateDialog(document);
            InitializeComponent();
            Owner = ui.RootVisual.Window;
            DataContext = _viewModel;
            NationalInstruments.Core.ResizableWindowPreferenceBehavior.BindToWindowSizePreference(this, typeof(CaptureSettingsDialog), DialogWidthDefault, DialogHeightDefault);
            SizeChanged += (a, b) => ResizeContent(Height);
        }

        public void DoShowDialog()
        {
            bool? dialogResult = ShowDialog();
            // A null result, as when the window is closed from its title bar, becomes false and is
            // treated like Cancel.
            _viewModel.HandleDialogResult(dialogResult.GetValueOrDefault());
        }

        private Grid _itemsGrid;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _itemsGrid = (Grid)FindName("_itemsTable");
            ResizeContent(Height);
            _viewModel.InitializeData();
        }

        private void ResizeContent(double dialogHeight)
        {
            double buttonAndBorderHeight = 77;
            // 77 units are held back for the buttons and border, so the default height of 525
            // gives the grid a maximum height of 448.
            _itemsGrid.MaxHeight = dialogHeight - buttonAndBorderHeight;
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

        /// <summary>
        /// Preview handling sees Enter before the focused child control does, so Enter anywhere
        /// accepts the dialog. Marking the event handled keeps the child from acting on it too.
        /// </summary>
        private void CaptureSettingsDialog_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    OkButton_OnClick(sender, e);
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }
    }
}
