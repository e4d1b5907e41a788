using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Converts a group name that might be too long to a truncated view
    /// that preserves the last item of the qualified name unless itself
    /// too long.
    /// </summary>
    internal sealed class LocationGroupNameConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts the group name value.
        /// </summary>
        /// <param name="values">
        ///   0 - path
        ///   1 - image
        ///   2 - available width
        ///   3 - input string
        ///   4 - TextBlock
        /// </param>
        /// <param name="targetType">Not used</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Not used</param>
        /// <returns>The truncated input string if text does not fit.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            //values 0 and 1 are passed since they point to the location
            //differentiator (name with icon)
            var path = (Path) values[0];
            // The path and image sit beside the text, so their widths and margins are taken off
            // the space the text may use.
            var image = (Image) values[1];
            var width = (double) values[2];
            var input = values[3] as string ?? string.Empty;
            var textBlock = (TextBlock) values[4];
            width -= path.ActualWidth;
            width -= GetHorizontalMargin(path);
            width -= image.ActualWidth;
            width -= GetHorizontalMargin(image);

            width -= GetHorizontalMargin(textBlock);

            //we also add a tiny bit of space on the end to account
            //for long names and slight rounding errors.
            width -= 5;

            var typeface = new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch);

            var formatText = new FormattedText(
                input,
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                typeface,
                textBlock.FontSize,
                textBlock.Foreground,
                null,
                TextOptions.GetTextFormattingMode(textBlock));
            // When the whole text fits, any tooltip left from an earlier shortened value is
            // cleared.
            if (formatText.Width < width)
            {
                textBlock.ClearValue(ToolTipService.ToolTipProperty);
                return input;
            }

            // otherwise, let's try to preserve the last part of the qualified name
            ToolTipService.SetToolTip(textBlock, input);

            // With no "::" the split point is 0, so the quotient is empty and the whole input
            // becomes the remainder that gets cut from the end.
            var lastDelimiter = Math.Max(input.LastIndexOf("::", StringComparison.Ordinal), 0);

            // Example: "A::B::C" splits into quotient "A::B" and remainder "::C", keeping the last
            // name part whole.
            var quotient = input.Substring(startIndex: 0, length: lastDelimiter);
            var remainder = input.Substring(startIndex: lastDelimiter);

            bool fits;

            // Characters come off the end of the quotient first; the remainder is shortened only
            // once the quotient is empty.
            bool removeFromQuotient = true;
            do
            {
                // Once the remainder has been cut, a trailing "..." is added to show that its end
                // is missing too.
                formatText = new FormattedText(
                    string.Format(CultureInfo.CurrentCulture, removeFromQuotient ? "{0}...{1}" : "{0}...{1}...", quotient, remainder),
                    CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    typeface,
                    textBlock.FontSize,
                    textBlock.Foreground,
                    null,
                    TextOptions.GetTextFormattingMode(textBlock));

                fits = formatText.Width < width;
                if (!fits)
                {
                    if (quotient.Length > 0)
                    {
                        quotient = quotient.Substring(startIndex: 0, length: quotient.Length - 1);
                    }
                    else
                    {
                        // When both parts are empty and the ellipsis alone still does not fit, the
                        // loop stops and returns just the ellipsis.
                        if (remainder.Length <= 0)
                        {
                            break;
                        }

                        remainder = remainder.Substring(startIndex: 0, length: remainder.Length - 1);
                        removeFromQuotient = false;
                    }
                }
            }
            while (!fits);

            // The text is rebuilt with the same format as the last measured attempt, so the
            // returned string is the one that was measured.
            return string.Format(CultureInfo.CurrentCulture, removeFromQuotient ? "{0}...{1}" : "{0}...{1}...", quotient, remainder);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static double GetHorizontalMargin(FrameworkElement element)
        {
            return element.Margin.Left + element.Margin.Right;
        }
    }
}
