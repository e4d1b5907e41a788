using NationalInstruments.Internal.MAX.ObjectModel;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Number format info
    /// </summary>
    internal class NumberFormatInfo : MappingFormatInfo
    {
        /// <summary>
        /// Initializes a new instance of the NumberFormatInfo class.
        /// </summary>
        /// <param name="mapChoices">Map choices</param>
        /// <param name="scale">Scale info</param>
        public NumberFormatInfo(ChoiceOptionList mapChoices, ScaleInfo scale) : base(mapChoices, scale)
        {
        }

        /// <summary>
        /// Precision as defined in UIXML
        /// </summary>
        public int Precision { get; set; }

        /// <summary>
        /// Padding as defined in UIXML
        /// </summary>
        public int Padding { get; set; }

        /// <summary>
        /// Total width as defined in UIXML
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Units as defined in UIXML
        /// </summary>
        public string Units { get; set; }

        /// <summary>
        /// Formats the specified value using total width.
        /// </summary>
        /// <param name="value">Value to format</param>
        /// <param name="isReadonly">True if this instance of the property view-model requires read-only representation</param>
        /// <returns>Formatted value</returns>
        protected override string FormatHelper(object value, bool isReadonly)
        {
            // Start from the UIXML Padding and Precision. A positive Width below can override
            // both.
            string formattedString = null;
            int paddingWidth = Padding;
            int floatingPrecision = Precision;
            try
            {
                if (Width > 0)
                {
                    // Use width for integer values instead of precision/padding
                    //
                    if (value is int || value is uint)
                    {
                        // Integer values use Width as the minimum integer digit count. Their
                        // precision stays Precision.
                        paddingWidth = Width;
                    }
                    else
                    {
                        // Set up padding and precision based on width in chars.
                        // Ex. "25.000000" -> width = 9 -> int part takes 2 chars, and floating part takes remaining 6 chars and no padding
                        // Ex. "24.9" -> width = 9 -> int part takes 2 chars, remaining 7 chars split to 6 for floating and 1 remainder for padding
                        //
                        try
                        {
                            Double dbl = Convert.ToDouble(value);
                            // Counts the integer digits; the cast truncates toward zero. Example:
                            // 24.9 gives (int)1.396 + 1 = 2, so Width 9 leaves precision 7.
                            int length = dbl == 0 ? 1 : (int)Math.Max(Math.Log10(Math.Abs(dbl)), -1) + 1;  // formatted value length for integer part
                            // Clamped so a value wider than Width gets zero decimals instead of a
                            // negative precision.
                            floatingPrecision = Math.Max(Width - length, 0);  // formatted value length for floating part
                            // A non-positive padding routes the value to the "N" format branch
                            // below.
                            paddingWidth = -1;  // no padding
                        }
                        catch (InvalidCastException)
                        {
                            // Unknown floating value type or null
                        }
                    }
                }

                // A negative precision means "derive it from the value".
                floatingPrecision = floatingPrecision < 0 ? calculateDefaultPrecision(value) : floatingPrecision;
                // Builds a custom pattern such as "000.00" for padding 3 and precision 2, so 5
                // becomes "005.00".
                if (paddingWidth > 0)
                {
                    // Format integer value based on padding and decimal precision
                    //
                    StringBuilder formatBuilder = new StringBuilder();
                    formatBuilder.Append('0', paddingWidth);
                    formatBuilder.Append('.');
                    formatBuilder.Append('0', floatingPrecision);

                    if (value is int)
                    {
                        formattedString = ((int)value).ToString(formatBuilder.ToString());
                    }
                    else if (value is uint)
                    {
                        formattedString = ((uint)value).ToString(formatBuilder.ToString());
                    }
                    else
                    {
                        try
                        {
                            Double dbl = Convert.ToDouble(value);
                            formattedString = dbl.ToString(formatBuilder.ToString());
                        }
                        catch (InvalidCastException)
                        {
                            // We will get to it below
                        }
                    }
                }
                else
                {
                    // Format floating value based on precision and set NumberGroupSeparator to empty string to avoid ',' separator
                    //
                    var nfi = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                    // The clone is a writable copy of the culture, so removing the group separator
                    // does not change the shared culture. Example: 1234.5 with precision 2 gives
                    // "1234.50", with no group separator.
                    nfi.NumberFormat.NumberGroupSeparator = string.Empty;
                    formattedString = string.Format(nfi, "{0:N" + floatingPrecision + "}", value);
                }
            }
            catch (FormatException)
            {
                // Nothing to do here... we will just go to default below
            }

            // Also covers unconvertible values and a failed format.
            if (string.IsNullOrEmpty(formattedString))
            {
                // Default formatting
                formattedString = Convert.ToString(value, CultureInfo.CurrentUICulture);
            }

            // Units are appended without a separator and only for read-only display. An empty
            // result gets no units.
            if (isReadonly && !string.IsNullOrEmpty(formattedString))
            {
                // Append units
                // 
                formattedString = formattedString + Units;
            }

            return formattedString;
        }

        //
        // Calculates default floating point precisions based on property value type and value content
        //
        private int calculateDefaultPrecision(object value)
        {
            // Integers never show decimals.
            if (value is int || value is uint)
            {
                return 0;
            }

            try
            {
                Double dbl = Convert.ToDouble(value);
                // F6 rounds to six decimals, so the result ranges from 1 to 6. Example: 3.125
                // gives "3.125000" and returns 3; 2.0 finds no non-zero digit and returns 1.
                string dblStr = dbl.ToString("F6", CultureInfo.InvariantCulture);
                int starting = dblStr.IndexOf('.');
                if (starting != -1)
                {
                    for (int i = dblStr.Length - 1; i > starting; --i)
                    {
                        // find last non-zero char
                        if (dblStr[i] != '0')
                        {
                            return i - starting;
                        }
                    }
                }

                // at the very least, show one decimal place
                return 1;
            }
            catch (InvalidCastException)
            {
                // Unknown floating value type or null
            }

            // Only reached when the value could not be converted to double.
            return 0;
        }
    }
}
