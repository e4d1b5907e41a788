using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Dialog that will inform the user when required packages are not installed.
    /// </summary>
    public partial class MissingPackagesDialog : BaseWindow
    {
        /// <summary>
        /// Guards Finish so the action chosen by a button is not overwritten by the Closed event
        /// that Close itself raises.
        /// </summary>
        private bool _finished;

        public MissingPackagesDialog()
        {
            InitializeComponent();
            _finished = false;
        }

        /// <summary>
        /// Tell user what the user selected.
        /// </summary>
        public MissingPackagesDialogAction UserAction { get; private set; }

        /// <summary>
        /// Close the dialog.
        /// </summary>
        /// <param name="action"></param>
        private void Finish(MissingPackagesDialogAction action )
        {
            // Only the first call records the action; the Closed handler calls back in here after
            // Close and is then ignored.
            if (!_finished)
            {
                _finished = true;
                UserAction = action;
                this.Close();
            }
        }

        /// <summary>
        /// Close the dialog and Continue the operation (skip current file)
        /// </summary>
        private void OnContinue(object sender, RoutedEventArgs e)
        {
            Finish(MissingPackagesDialogAction.Continue);
        }

        /// <summary>
        /// Close the dialog and Cancel the operation (skip all remaining files).
        /// </summary>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Finish(MissingPackagesDialogAction.Cancel);
        }

        /// <summary>
        /// Close the dialog (skip current file)
        /// </summary>
        private void OnClosed(object sender, System.EventArgs e)
        {
            // Reached by Close from Finish, where the flag makes it a no-op, and by the title-bar
            // close, which is treated as Cancel.
            Finish(MissingPackagesDialogAction.Cancel);
        }
    }
}
