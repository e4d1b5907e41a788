using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Define the class <c>_identifier_</c>.
    /// </summary>
    public partial class OutputWindowControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutputWindowControl" /> class.
        /// </summary>
        public OutputWindowControl()
        {
            InitializeComponent();
            
            // Clear the output window
            Clear();
        }

        /// <summary>
        /// Gets the <c>_identifier_</c>.
        /// </summary>
        internal BlockCollection Blocks { get { return _textBox.Document.Blocks; } }

        /// <summary>
        /// Gets the <c>_identifier_</c>.
        /// </summary>
        private TextPointer ContentEnd { get { return _textBox.Document.ContentEnd; } }

        /// <summary>
        /// Gets the <c>_identifier_</c>.
        /// </summary>
        private TextPointer ContentStart { get { return _textBox.Document.ContentStart; } }

        /// <summary>
        /// Adds the message.
        /// </summary>
        /// <param name="message">Message.</param>
        internal void AddMessage(string message)
        {
            // Add message paragraph to collection
            Paragraph paragraph = new Paragraph();
            paragraph.Inlines.Add(message);
            Blocks.Add(paragraph);

            // Place selection at the end
            _textBox.Selection.Select(_textBox.Document.ContentEnd, _textBox.Document.ContentEnd);
        }

        /// <summary>
        /// Called when [clear].
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private void OnClear(object sender, RoutedEventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Called when [find next].
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private void OnFindNext(object sender, RoutedEventArgs e)
        {
            if (!FindNext(_searchText.Text))
            {
                ResetSelectionToEnd();
                NIMessageBox.Show("Reached the end of the text");
            }
        }

        // Resets the selection point to the end of the string.
        /// <summary>
        /// Resets the selection to end.
        /// </summary>
        public void ResetSelectionToEnd()
        {
            // Set the selection point to the end of the string.
            _textBox.Selection.Select(ContentEnd, ContentEnd);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        internal void Clear()
        {
            Blocks.Clear();
        }

        /// <summary>
        /// Find the next occurance of the specified text in the textbox.
        /// </summary>
        /// <param name="searchText">Search text.</param>
        /// <remarks>
        /// Currently this only works across a single line. If you select text that crosses a newline,
        /// we will not find it.
        /// </remarks>
        internal bool FindNext(string searchText)
        {
            // Empty text is always found.
            if (searchText.Length == 0)
            {
                return true;
            }

            // Start at the currently selected text
            TextPointer currentPosition = _textBox.Selection.End;

            TextPointer endPosition = ContentEnd.GetNextInsertionPosition(LogicalDirection.Backward);
            if ((endPosition == null) || currentPosition.CompareTo(endPosition) >= 0)
            {
                // Start from the beginning since we're at the end.
                currentPosition = ContentStart;
            }

            foreach (Block b in Blocks)
            {
                // Search only blocks which are positioned after the currently selected text
                if (b.ContentEnd.CompareTo(currentPosition) >= 0)
                {
                    Paragraph paragraph = (Paragraph)b;

                    // Listbox output messages are only contained in single run
                    Run currentRun = (Run)paragraph.Inlines.First<Inline>();

                    // Search the elements in the paragraph for the next match.
                    int index = 0;
                    TextPointer elementPosition = currentRun.ContentStart;
                    while (elementPosition.CompareTo(currentPosition) < 0)
                    {
                        elementPosition = elementPosition.GetNextInsertionPosition(LogicalDirection.Forward);
                        index++;
                    }

                    if (SelectTextInRun(searchText, currentRun, index, elementPosition))
                    {
                        return true;
                    }                    
                }
            }

            return false;
        }

        /// <summary>
        /// Searches a text element for the next occurence of the specified text and selects it.
        /// </summary>
        /// <param name="searchText">The text to search for (must be at or after the index)</param>
        /// <param name="run">The texxt element to search in.</param>
        /// <param name="index">The index of the TextPointer in the element.</param>
        /// <param name="currentPosition">A TextPointer at the index.</param>
        /// <returns>True if the text was found.</returns>
        private bool SelectTextInRun(string searchText, Run run, int index, TextPointer currentPosition)
        {
            // Search the current run for the text
            string remainingInRun = run.Text;

            // Find the next match at or after the index
            int next = remainingInRun.IndexOf(searchText, index, StringComparison.OrdinalIgnoreCase);
            if (next != -1)
            {
                // change the index of the textpointer by the difference
                currentPosition = currentPosition.GetPositionAtOffset(next - index, LogicalDirection.Forward);

                // This is the selected text and we have the textpointers
                _textBox.Selection.Select(currentPosition, currentPosition.GetPositionAtOffset(searchText.Length, LogicalDirection.Forward));

                // Need to set focus after because we've already been in this control
                // and it won't have set the selection.
                _textBox.Focus();

                return true;
            }

            return false;
        }
    }
}
