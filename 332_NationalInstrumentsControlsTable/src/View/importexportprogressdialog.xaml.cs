using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.SCT.Resources;



namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Interaction logic for importexportprogressdialog.xaml
    /// </summary>
    public partial class ImportExportProgressWindow : BaseWindow
    {
        // The BackgroundWorker object that does the actual importing or exlporting.
        private readonly System.ComponentModel.BackgroundWorker _myWorker;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportExportProgressWindow"/> class.
        /// </summary>
        /// <param name="worker">The BackgroundWorker that is performing the import or export.</param>
        /// <param name="isImport">==true if the parent function was Importing, 
        /// ==false if the parent function was Exporting</param>
        public ImportExportProgressWindow(System.ComponentModel.BackgroundWorker worker, bool isImport)
        {
            // The worker is kept so that closing the window, by any route, can request
            // cancellation of the running import or export.
            _myWorker = worker;
            InitializeComponent();

            // Set the progress bar bounds to from 0 to 100%
            // Progress is reported using percentages in the DoWork event.
            ProgressBar.Maximum = 100.0;
            // The bar starts at 1 of 100 so it shows a little fill before the first progress
            // report arrives.
            ProgressBar.Value = 1.0;

            // Set starting text.
            StatusTextBlock.Text = isImport ? LocalizedStrings.ImportingString : LocalizedStrings.ExportingString;
            // With the window as its own DataContext, any bindings in the XAML resolve against
            // this window.
            DataContext = this;
            // The starting size comes from InitialHeight and InitialWidth on BaseWindow and is not
            // set in the XAML.
            Height = InitialHeight;
            Width = InitialWidth;
            //Make sure that the first panel (the in-progress panel) is visible.
            ChoicePanel.Visibility = Visibility.Visible;
            InProgressPanel.Visibility = Visibility.Visible;

            // Results are only shown for an import.
            ResultsViewer.Visibility = isImport ? Visibility.Visible : Visibility.Collapsed;
            
        }

        /// <summary>
        /// Overrides the OnClosing method for this window.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancel the asynchronous operation.
            if (_myWorker != null && _myWorker.IsBusy)
            {
                // CancelAsync only sets CancellationPending. The worker loops poll that flag and
                // stop at their next check, and the window closes without waiting for them.
                _myWorker.CancelAsync();
            }
        }

        /// <summary>
        /// This method will update the progress bar percentage to whatever value is passed in
        /// </summary>
        /// <param name="percentFinished">The percentage of the import that is completed</param>
        public void UpdateProgressBar(int percentFinished)
        {
            // This is called from the ProgressChanged handler on the UI thread. Values are
            // percentages from 0 to 100, matching the Maximum set in the constructor.
            ProgressBar.Value = percentFinished;
        }

        /// <summary>
        /// This method will append any parsing errors to a list that can be displayed when 
        /// the import has completed
        /// </summary>
        /// <param name="parseFailure">The parseFailure object that indicates a parse Error.</param>
        public void ShowError(ParseFailure parseFailure)
        {
            // When the results viewer is collapsed, the box is overwritten with the header message
            // and this one failure. Otherwise each failure is appended on its own line.
            if (ResultsViewer.Visibility == Visibility.Collapsed)
            {
                ParseErrorsBox.Text = LocalizedStrings.ParseFailureBoxMessage + "\n" + parseFailure + "\n";
            }
            else
            {
                ParseErrorsBox.Text += parseFailure + "\n";
            }
        }

        #region Button clicks

        /// <summary>
        /// Callback called when Cancel is clicked. Closes the window, which cancels the
        /// running BackgroundWorker.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Closing goes through OnClosing, which cancels a busy worker, so Cancel and the
            // window's close box behave the same.
            Close();
        }

        #endregion
    }
}
