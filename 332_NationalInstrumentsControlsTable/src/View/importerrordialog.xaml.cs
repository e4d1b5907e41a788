using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.SCT.Resources;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Interaction logic for ImportErrorDialog.xaml
    /// </summary>
    public partial class ImportErrorDialog : BaseWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportErrorDialog"/> class.
        /// </summary>
        /// <param name="parseFailures">the collection of parseFailures that indicates a parse Error.</param>
        public ImportErrorDialog(Collection<ParseFailure> parseFailures)
        {
            InitializeComponent();
            KeepDiscardBlock.Text = LocalizedStrings.ContinueWithErrors;
            DataContext = this;
            // With a null or empty list, the error box stays blank and the window keeps its XAML
            // size.
            if (parseFailures == null || parseFailures.GetLength() == 0)
            {
                return;
            }

            // The header message is the seed, so it always comes first. For example, two failures
            // give the header plus two lines, joined by "\n".
            ParseErrorsBox.Text = parseFailures
                    .Select(failure => failure.ToString())
                    .Aggregate(LocalizedStrings.ParseFailureBoxMessage, (working, next) => working + "\n" + next);
            Height = InitialHeight;
            Width = InitialWidth;
            // Focus is set twice, so it ends on Cancel. A stray Enter therefore does not accept
            // the import.
            ContinueButton.Focus();
            CancelButton.Focus();
        }

        /// <summary>
        /// Callback called when Cancel is clicked.  This discards the import.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Callback called when Continue is clicked.  This should cause the valid changes to be
        /// imported into the table despite the failures.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void OnContinue(object sender, RoutedEventArgs e)
        {
            // ShowDialog returns true only through this path. The caller applies the valid changes
            // only when it sees true.
            DialogResult = true;
            Close();
        }
    }
}
