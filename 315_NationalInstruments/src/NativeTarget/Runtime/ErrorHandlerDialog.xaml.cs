using NationalInstruments.Core;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Input;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Interaction logic for ErrorHandlerDialog.xaml
    /// </summary>
    internal partial class ErrorHandlerDialog : BaseWindow
    {
        /// <summary>
        /// Builds a new command on every read; the Enter binding keeps the one it got at
        /// construction. Closing this way leaves DialogResult unset, so ShowDialog returns false.
        /// </summary>
        public RelayCommand CloseWindowCommand => new RelayCommand((o) => Close());

        /// <summary>
        /// The ErrorHandler constructor.
        /// </summary>
        /// <param name="source">The source of the error (e.g. VI Name).</param>
        /// <param name="details">The detailed information about the error.</param>
        /// <param name="boldStart">The start location of the font which needs to be boldfaced.</param>
        /// <param name="boldLengths">The length of the font which needs to be boldfaced.</param>
        /// <param name="button1Title">The title of the first button.</param>
        /// <param name="button2Title">The title of the second button.</param>
        /// <param name="warning">Indicates whether or not the error is a warning.</param>
        /// <param name="owner">Window which is used as the parent for this dialog.</param>
        public ErrorHandlerDialog(string source, string details, int[] boldStart, int[] boldLengths, string button1Title, string button2Title, bool warning = false, Window owner = null)
        {
            InitializeComponent();

            // Dismiss when user hits enter
            InputBindings.Add(new KeyBinding(CloseWindowCommand, Key.Return, ModifierKeys.None));
            
            // A null title hides the button. An empty string still shows it.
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

            if (warning)
            {
                // The markup gives _glyph no source, so for errors the image area stays empty.
                _glyph.Source = ResourceHelpers.LoadImage(typeof(ResourceHelpers), "Resources/Images/Warning_32x32.png");
            }

            //
            // Details allows for specifying locations in the text which need to be bold.
            // Split these out and apply the bolding locations.
            //
            _details.Document.Blocks.Clear();
            // Lengths come before starts, matching the ApplyBold parameter order.
            _details.Document.Blocks.Add(ApplyBold(boldLengths, boldStart, details));

            if (owner != null)
            {
                Owner = owner;
            }
            else
            {
                // Falls back to the main window so CenterOwner has a window to center on. This
                // needs Application.Current to exist.
                Owner = Application.Current.MainWindow;
            }
        }

        private static Paragraph ApplyBold(int[] boldLengths, int[] boldStarts, string source)
        {
            // Both hold array counts, not a start or a length. Null arrays count as zero, which
            // means no bolding and the whole text plain.
            int boldLength = boldLengths == null ? 0 : boldLengths.Length;
            int boldStart = boldStarts == null ? 0 : boldStarts.Length;

            // Ensure no improper indexing.
            // From the ErrorHandler spec, if boldstart != boldlength, don't bold anything.
            // Indexing can be improper by having the startindex of the next section either
            // A) less than the endindex of the previous, or
            // B) the bold text (startindex + length) exceeds the end of the source string.

            bool boldSetFailed = boldLength != boldStart;
            if (!boldSetFailed)
            {
                int endBoldIndex = 0;
                // Each start must be at or after the previous section's end. Example: starts {0,3}
                // with lengths {4,2} fails because 3 < 4.
                for (int i = 0; !boldSetFailed && i < boldStart; ++i)
                {
                    boldSetFailed = boldStarts[i] < endBoldIndex;
                    endBoldIndex = boldStarts[i] + boldLengths[i];
                }

                // Only the last end is checked against the text length. With non-negative lengths,
                // every earlier end is bounded by the start that follows it.
                boldSetFailed = boldSetFailed || endBoldIndex > source.Length;
            }

            Paragraph p = new Paragraph();
            if (boldSetFailed)
            {
                // If any rule is broken, the whole text shows unbolded, never partly bolded.
                p.Inlines.Add(source);
            }
            else
            {
                int runningIndex = 0;
                // Example: "Error in Foo" with starts {6} and lengths {2} gives "Error ", then
                // bold "in", then " Foo".
                for (int i = 0; i < boldStart; ++i)
                {
                    // Sections can touch: a start equal to the previous end adds no plain run
                    // between them.
                    if (boldStarts[i] > runningIndex)
                    {
                        // Add up until the bold section
                        p.Inlines.Add(source.Substring(runningIndex, (boldStarts[i] - runningIndex)));
                    }

                    // Add bold section
                    p.Inlines.Add(new Bold(new Run(source.Substring(boldStarts[i], boldLengths[i]))));
                    runningIndex = boldStarts[i] + boldLengths[i];
                }

                if (runningIndex < source.Length)
                {
                    // add remaining
                    p.Inlines.Add(source.Substring(runningIndex, source.Length - runningIndex));
                }
            }

            return p;
        }

        /// <summary>
        /// Button1 click implementation.
        /// </summary>
        /// <param name="sender">The button sender.</param>
        /// <param name="e">The routed event args.</param>
        private void Button1Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog also closes it.
            DialogResult = true;
        }
    }
}
