using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Dialog that notifies about assertion fails and allows it to 
    /// break the application
    /// </summary>
    public partial class AssertionFailedDialog : BaseWindow
    {
        /// <summary>
        /// Runs once when the dialog closes and receives the last chosen result.
        /// </summary>
        private Action<DebugAssertResult> _displayComplete;
        /// <summary>
        /// This starts as Continue, so closing by any route other than Abort reports Continue.
        /// </summary>
        private DebugAssertResult _assertResult;

        /// <summary>
        /// Construct a new assertion dialog
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="displayComplete">Action to call when the dialog is closing</param>
        public AssertionFailedDialog(string message, Action<DebugAssertResult> displayComplete)
        {
            // Initialize from xaml.
            InitializeComponent();

            Paragraph paragraph = new Paragraph();
            paragraph.Inlines.Add(new Run() { Text = message });

            // Wrapping keeps long assertion messages within the dialog width.
            _assertTextBox.Document.Blocks.Add(paragraph);

            _assertResult = DebugAssertResult.Continue;
            _displayComplete = displayComplete;
        }

        /// <summary>
        /// Called to show the modal version of this dialog.
        /// </summary>
        /// <param name="reference"> Reference element for calculating dialog positioning.</param>
        public void ShowModal(DependencyObject reference)
        {
            // The callback runs on every close and ignores dialogResult. Only _assertResult is
            // reported.
            base.ShowModal(reference, delegate (BaseWindow window, object dialogResult)
            {
                if (_displayComplete != null)
                {
                    _displayComplete(_assertResult);
                }
            }, null);
        }

        #region Event Handlers

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnContinue(object sender, RoutedEventArgs e)
        {
            // The result is set before Close so the close callback reads this choice.
            _assertResult = DebugAssertResult.Continue;
            Close();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnAbort(object sender, RoutedEventArgs e)
        {
            // The result is set before Close so the close callback reports Abort.
            _assertResult = DebugAssertResult.Abort;
            Close();
        }

        #endregion
    }
}
