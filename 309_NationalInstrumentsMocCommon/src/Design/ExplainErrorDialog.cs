using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Markup;
using NationalInstruments.Design;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Interaction logic for ExplainErrorDialog.xaml
    /// </summary>
    internal partial class ExplainErrorDialog : BaseWindow
    {
        /// <summary>
        /// Each read builds a new command whose only action is to close this window; the Escape
        /// binding in the constructor takes one instance.
        /// </summary>
        public RelayCommand CloseWindowCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    Close();
                });
            }
        }

        /// <summary>
        /// Constructs an Explain Error Dialog.
        /// </summary>
        /// <param name="source">A brief description of the error.</param>
        /// <param name="details">The 'how to resovle' details of the error.</param>
        /// <param name="boldInformation">
        /// A list of start and length pairs denoting the bolded portions of text within the details message.
        /// The list must come in ascending order.
        /// </param>
        /// <param name="button1Title">The title of the first button. If no buton should appear, pass in null.</param>
        /// <param name="button2Title">The title of the second button. If no buton should appear, pass in null.</param>
        /// <param name="warning">True, if this is a warning, False, if it is an error.</param>
        /// <param name="owner">The dialog owner, which can be null.</param>
        public ExplainErrorDialog(string source,
                                       string details,
                                       IList<BoldErrorDetailsInformation> boldInformation,
                                       string button1Title,
                                       string button2Title,
                                       bool warning,
                                       Window owner)
        {
            InitializeComponent();

            // Escape closes the dialog without setting DialogResult, unlike the first button,
            // which sets it to true.
            InputBindings.Add(new KeyBinding(CloseWindowCommand, Key.Escape, ModifierKeys.None));

            // A null title collapses the button so it takes no space; an empty string still shows
            // an empty button.
            if (button1Title == null)
            {
                _button1.Visibility = Visibility.Collapsed;
            }
            else
            {
                _button1.Content = button1Title;
            }

            if (button2Title == null)
            {
                _button2.Visibility = Visibility.Collapsed;
            }
            else
            {
                _button2.Content = button2Title;
            }

            _source.Text = source;

            // Only warnings load a glyph here; for errors the image keeps whatever source the
            // markup gives it, which is none.
            if (warning)
            {
                _glyph.Source = ResourceHelpers.LoadImage(typeof(ResourceHelpers), "Resources/Images/Warning_32x32.png");
            }

            // Apply bold to the details
            _details.Document.Blocks.Clear();
            // ApplyBold never throws on bad ranges; it logs and falls back to plain text, so the
            // dialog always shows the details.
            _details.Document.Blocks.Add(ApplyBold(boldInformation, details));

            // Set owner
            if (owner != null)
            {
                // With no owner given, the main window is used, so CenterOwner placement still has
                // a window to center on.
                Owner = owner;
            }
            else
            {
                Owner = Application.Current.MainWindow;
            }
        }

        /// <summary>
        /// Apply bold to a string.
        /// </summary>
        /// <param name="boldInformation">A list of integer starts paired with lengths to apply bold within the specified string.</param>
        /// <param name="source">The string to bolden portions of.</param>
        /// <returns>The formatted FlowDocument Paragraph.</returns>
        private static Paragraph ApplyBold(IList<BoldErrorDetailsInformation> boldInformation, String source)
        {
            // Starts as false, so the check below always runs; bad only becomes true from the
            // range tests.
            bool bad = false;

            if (!bad)
            {
                int start = 0;
                for (int i = 0; !bad && i < boldInformation.Count; i++)
                {
                    // Ranges must be ascending and must not overlap: each start must be at or
                    // after the previous end. Starts 2 and 5 with lengths 2 and 3 give ends 4 and
                    // 8, which passes.
                    bad = boldInformation[i].Start < start;
                    start = boldInformation[i].Start + boldInformation[i].Length;
                }

                // The last range must end within the string; with ends of 8, a source of 7
                // characters fails. An empty list leaves start at 0, which always passes.
                bad |= start > source.Length;
            }

            Paragraph paragraph = new Paragraph();
            if (bad)
            {
                Log.ReportErrorInternal(708722054, "The Explain Error Dialog has incorrect boldStarts or boldLengths that do not match the length of the source string");

                // Falls back to the whole text unbolded rather than a partial rendering.
                paragraph.Inlines.Add(source);
            }
            else
            {
                int lastBold = 0;
                for (int i = 0; i < boldInformation.Count; i++)
                {
                    // Adjacent ranges, where a start equals the previous end, add no empty plain
                    // run between them.
                    if (boldInformation[i].Start > lastBold)
                    {
                        // Not bold
                        paragraph.Inlines.Add(source.Substring(lastBold, (boldInformation[i].Start - lastBold)));
                    }

                    paragraph.Inlines.Add(new Bold(new Run(source.Substring(boldInformation[i].Start, boldInformation[i].Length))));
                    lastBold = boldInformation[i].Start + boldInformation[i].Length;
                }

                // Adds the plain tail after the last bold range, or the whole string when the list
                // is empty.
                if (lastBold < source.Length)
                {
                    paragraph.Inlines.Add(source.Substring(lastBold, (source.Length - lastBold)));
                }
            }

            return paragraph;
        }

        /// <summary>
        /// The response to the button press.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events args.</param>
        private void Button1Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult also closes the window; the second button has no handler.
            DialogResult = true;
        }
    }
}
