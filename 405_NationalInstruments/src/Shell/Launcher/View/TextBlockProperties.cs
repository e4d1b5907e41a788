using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// TextBlockProperties attached properties.
    /// </summary>
    public static class TextBlockProperties
    {
        /// <summary>
        /// Read-only global dependency property field for the IsTextTrimmed attached property.
        /// </summary>
        public static readonly DependencyPropertyKey IsTextTrimmedKey =
            DependencyProperty.RegisterAttachedReadOnly("IsTextTrimmed", typeof(bool),
                typeof(TextBlockProperties), new PropertyMetadata(false));

        /// <summary>
        /// Global dependency property field for the IsTextTrimmed attached property.
        /// </summary>
        public static readonly DependencyProperty IsTextTrimmedProperty = IsTextTrimmedKey.DependencyProperty;

        /// <summary>
        /// Gets the IsTextTrimmed attached property's value for the given TextBlock.
        /// </summary>
        /// <param name="textBlock">TextBlock to retrieve the attached property from.</param>
        /// <returns>The value of the IsTextTrimmed attached property for the given TextBlock.</returns>
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static bool GetIsTextTrimmed(TextBlock textBlock)
        {
            return (bool)textBlock.GetValue(IsTextTrimmedProperty);
        }

        /// <summary>
        /// Read-only global dependency property field for the LineCount attached property.
        /// </summary>
        public static readonly DependencyPropertyKey LineCountKey =
            DependencyProperty.RegisterAttachedReadOnly("LineCount", typeof(int),
                typeof(TextBlockProperties), new PropertyMetadata(0));

        /// <summary>
        /// Global dependency property field for the LineCount attached property.
        /// </summary>
        public static readonly DependencyProperty LineCountProperty = LineCountKey.DependencyProperty;

        /// <summary>
        /// Gets the LineCount attached property's value for the given TextBlock.
        /// </summary>
        /// <param name="textBlock">TextBlock to retrieve the attached property from.</param>
        /// <returns>The value of the LineCount attached property for the given TextBlock.</returns>
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static int GetLineCount(TextBlock textBlock)
        {
            return (int)textBlock.GetValue(LineCountProperty);
        }

        /// <summary>
        /// Determines if a given TextBlock contains trimmed text.
        /// </summary>
        /// <param name="textBlock">TextBlock to check for trimming.</param>
        /// <returns>True if the TextBlock is text trimmed; false otherwise.</returns>
        public static bool IsTextBlockTrimmed(TextBlock textBlock)
        {
            // Without a trimming mode text is never reported as trimmed.
            if (textBlock.TextTrimming == TextTrimming.None)
            {
                return false;
            }

            if (textBlock.TextWrapping == TextWrapping.NoWrap)
            {
                double width = textBlock.ActualWidth;

                // Measuring with unbounded width gives the natural one-line width; DesiredSize
                // includes the margin, so it is subtracted before comparing with the laid-out
                // width.
                textBlock.Measure(new Size(double.MaxValue, textBlock.ActualHeight));
                var size = textBlock.DesiredSize;

                return (size.Width - (textBlock.Margin.Right + textBlock.Margin.Left)) > width;
            }
            else
            {
                double height = textBlock.ActualHeight;

                // With wrapping, an unbounded height gives the full wrapped height to compare with
                // the actual height.
                textBlock.Measure(new Size(textBlock.ActualWidth, double.MaxValue));
                var size = textBlock.DesiredSize;

                return (size.Height - (textBlock.Margin.Top + textBlock.Margin.Bottom)) > height;
            }
        }

        /// <summary>
        /// Determines number of lines in TextBlock
        /// </summary>
        /// <param name="textBlock">Block of text to check the number of lines for</param>
        /// <returns>Number of lines in textblock</returns>
        public static int GetNumberOfLines(TextBlock textBlock)
        {
            if (textBlock.TextWrapping == TextWrapping.NoWrap)
            {
                // Unwrapped text always counts as one line.
                return 1;
            }
            else
            {
                textBlock.Measure(new Size(textBlock.ActualWidth, double.MaxValue));
                double mainTextOverallHeight = textBlock.DesiredSize.Height - (textBlock.Margin.Top +
                               textBlock.Margin.Bottom);
                double singleLineHeight = textBlock.LineHeight;
                if (double.IsNaN(singleLineHeight))
                {
                    singleLineHeight = textBlock.FontSize * textBlock.FontFamily.LineSpacing;
                }

                // LineHeight is NaN unless set explicitly, and the font's line spacing is then
                // used; e.g. 50 of text at LineHeight 16 gives 3.125, rounded up to 4 lines.
                return (int)Math.Ceiling(mainTextOverallHeight / singleLineHeight);
            }
        }
    }
}
