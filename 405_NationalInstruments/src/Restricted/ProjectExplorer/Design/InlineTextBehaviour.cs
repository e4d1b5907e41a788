using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.ProjectExplorer.Design
{
    /// <summary>
    /// Helper class for supporting Inline text in textblock. This is to support highlighted text within the text block.
    /// </summary>
    public static class InlineTextBehaviour
    {
        #region InlineText dependency property

        // The propertyChangedCallback adds the runs after clearing the previous inlines.
        // (can also create a new binding, but if the run itself is also a data binding, clearing inlines might remove the bindings)
        // OnInlineTextChanged can get called anytime the need to create highlighted inlines.
        // For each occurrence of the searched string a highlighted run is created, the remaining text goes into regular runs
        // The TextBlock.TextProperty will get set with the latest inlines
        public static readonly DependencyProperty InlineTextProperty =
            DependencyProperty.RegisterAttached(
                LocalizationHelpers.NotLocalized("InlineText"),
                typeof(Tuple<string, string>),
                typeof(InlineTextBehaviour),
                new PropertyMetadata(null, OnInlineTextChanged));

        /// <summary>Setter for the <see cref="InlineTextProperty"/> DependencyProperty.</summary>
        /// <param name="textBlock">The object on which the property is set.</param>
        /// <param name="value">The new property value.</param>
        public static void SetInlineText(DependencyObject textBlock, object value)
        {
            textBlock.SetValue(InlineTextProperty, value);
        }

        /// <summary>Returns the value of the <see cref="InlineTextProperty"/> DependencyProperty for a given object.</summary>
        /// <param name="textBlock">The object for which the property is retrieved.</param>
        /// <returns>The current property value.</returns>
        public static object GetInlineText(DependencyObject textBlock)
        {
            return textBlock.GetValue(InlineTextProperty);
        }

        /// <summary>
        /// Method executed if the <see cref="InlineTextProperty"/> got changed.
        /// </summary>
        /// <param name="sender">The object the property got changed on.</param>
        /// <param name="e">Information about the event.</param>
        private static void OnInlineTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The value is a pair: Item1 is the full text and Item2 is the text to highlight.
            var textBlock = sender as TextBlock; 
            var newValue = e.NewValue as Tuple<string, string>;
            var originalString = newValue?.Item1;
            var searchedString = newValue?.Item2;

            // if given sender is not a textBlock or if the sender doesn't have the name, return.
            if (textBlock == null || string.IsNullOrEmpty(originalString)) return;

            // clear the existing inlines
            textBlock.Inlines.Clear();

            // If the TextToHighlight is empty, just show the original string.
            if (string.IsNullOrEmpty(searchedString))
            {
                // A null or empty search string would make IndexOf match at every position and
                // never advance, so it is handled before the loop.
                textBlock.Inlines.Add(originalString);
                return;
            }

            // get the length of name
            var stringLength = searchedString.Length;
            // Start index
            var startIndex = 0;

            // The loop ends because every match moves startIndex forward by the search length,
            // which is at least 1 here.
            while (true)
            {
                // Get the index of TextToHighlight from the startIndex
                var objIndex = originalString.IndexOf(searchedString, startIndex, StringComparison.OrdinalIgnoreCase);
                // If we didn't find TextToHighlight, add the original string remaining and break the loop.
                if (objIndex < 0)
                {
                    // Add the remaining non-matching string
                    textBlock.Inlines.Add(new Run(originalString.Substring(startIndex)));
                    // break the loop
                    break;
                }

                // Add the non-matching string, including the charachters until we get the objIndex
                textBlock.Inlines.Add(new Run(originalString.Substring(startIndex, objIndex - startIndex)));

                // Add the matching string (TextToHighlight) with the highlight background
                textBlock.Inlines.Add(new Run(originalString.Substring(objIndex, stringLength))
                {
                    Background = PlatformBrushes.NIHighlightTextBrush
                });

                // move to next start index
                startIndex = objIndex + stringLength;
            }
        }
        #endregion
    }
}
