using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the size a control's text needs in its font, which 362's boolean view models and resize helper compare
    // before and after a change of text or font to grow or shrink the control by the difference.
    public static partial class FontSettingHelpers
    {
        /// <summary>
        /// Gets the size a text needs in a font: the width and height of the text laid out on one line, at least the
        /// height of one line (<see cref="CalculateMinHeight"/>). A missing or empty text needs no width.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="font">The font.</param>
        /// <returns>The size.</returns>
        public static Size CalculateMinSize(string text, SMFont font)
        {
            double lineHeight = CalculateMinHeight(font);
            if (string.IsNullOrEmpty(text))
            {
                return new Size(0, lineHeight);
            }
#pragma warning disable 618 // the pixels-per-dip form needs a visual; the size is in device-independent units either way
            var formattedText = new FormattedText(text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, font.AsWpfTypeface, font.AsWpfFontSize, Brushes.Black);
#pragma warning restore 618
            return new Size(formattedText.WidthIncludingTrailingWhitespace, System.Math.Max(formattedText.Height, lineHeight));
        }
    }
}
