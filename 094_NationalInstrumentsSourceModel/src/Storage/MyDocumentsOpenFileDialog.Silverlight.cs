/*
 * Open variant of the My Documents dialog. Enter, a file double-click in the control and the OK
 * handler all go through DoOK, which accepts only an existing file inside My Documents. On success
 * it clears Canceled, copies the full name and calls the base DoOK to store the folder and close;
 * a failed check leaves the window open.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.SourceModel.Storage
{
    public sealed partial class MyDocumentsOpenFileDialog : MyDocumentsFileDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyDocumentsOpenFileDialog"/> class.
        /// </summary>
        public MyDocumentsOpenFileDialog()
        {
            InitializeComponent();
            Initialize(_fileControl);
            _fileControl.FileDoubleClick += HandleFileControlFileDoubleClick;
            KeyDown += HandleKeyDown;
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // The file list marks Enter as handled to open folders, so handlers attached with +=
            // are not called for an Enter pressed there.
            if (e.Key == Key.Enter)
            {
                DoOK();
            }
        }

        private void HandleFileControlFileDoubleClick(object sender, System.EventArgs e)
        {
            DoOK();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void HandleOK(object sender, RoutedEventArgs e)
        {
            DoOK();
        }

        private void DoOK()
        {
            var result = _fileControl.ValidateName(false);
            if (result)
            {
                Canceled = false;
                FullFileName = _fileControl.FullFileName;
                base.DoOK();
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void HandleCancel(object sender, RoutedEventArgs e)
        {
            Canceled = true;
            Close();
        }
    }
}
