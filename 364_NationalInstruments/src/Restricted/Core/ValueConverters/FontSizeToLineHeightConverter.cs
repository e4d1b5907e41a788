using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments;

namespace NationalInstruments.Restricted.Core.ValueConverters
{
    /// <summary>
    /// Converter that multiplies the font size by the caps height of the typeface.
    /// </summary>
    internal class FontSizeToLineHeightConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts font size and font properties to a line height.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Defaults used for any font part that does not appear in the values.
            var fontSizePart = 11d;
            var fontFamilyPart = SystemFonts.MessageFontFamily;
            var fontStylePart = FontStyles.Normal;
            var fontWeightPart = FontWeights.Normal;
            var fontStrechPart = FontStretches.Normal;

            // Each value is matched by type and the last one of each type wins, so the order of
            // the bindings does not matter.
            foreach (var value in values.ToSafeEnumerable())
            {
                if (value is FontFamily)
                {
                    fontFamilyPart = (FontFamily)value;
                }
                else if (value is FontStretch)
                {
                    fontStrechPart = (FontStretch)value;
                }
                else if (value is FontWeight)
                {
                    fontWeightPart = (FontWeight)value;
                }
                else if (value is FontStyle)
                {
                    fontStylePart = (FontStyle)value;
                }
                else if (value is Double)
                {
                    fontSizePart = (Double)value;
                }
                //ignore other value types
            }

            var type = new Typeface(fontFamilyPart, fontStylePart, fontWeightPart, fontStrechPart);
            var userMax = fontSizePart;
            //capsHeight is sort of the real height-ish thing.
            return userMax * type.CapsHeight;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
