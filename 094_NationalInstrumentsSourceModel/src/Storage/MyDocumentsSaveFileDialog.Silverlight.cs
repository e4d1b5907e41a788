/*
 * Save variant of the My Documents dialog: Enter and the OK handler run DoOK, which checks with
 * saveDialog true, so a new name is accepted and an existing file needs confirmation. No
 * FileDoubleClick handler is attached, so double-clicking a file only copies its name into the
 * name box. On success it sets Canceled false and FullFileName, then the base DoOK stores the
 * folder and closes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.SourceModel.Storage
{
    public sealed partial class MyDocumentsSaveFileDialog : MyDocumentsFileDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyDocumentsSaveFileDialog"/> class.
        /// </summary>
        public MyDocumentsSaveFileDialog()
        {
            InitializeComponent();
            Initialize(_fileControl);
            KeyDown += HandleKeyDown;
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                DoOK();
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void HandleOK(object sender, RoutedEventArgs e)
        {
            DoOK();
        }

        private void DoOK()
        {
            var result = _fileControl.ValidateName(true);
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
