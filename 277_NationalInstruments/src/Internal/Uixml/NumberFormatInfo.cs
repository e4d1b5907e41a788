namespace NationalInstruments.Internal.Uixml
{
    using System;
    using System.Globalization;
    using System.Text;
    using NationalInstruments.Internal.MAX.ObjectModel;
    using NationalInstruments.Internal.SystemApi;

    /// <summary>
    /// Represents formatting information for a single property as it relates to content
    /// in a content file.
    /// </summary>
    internal class NumberFormatInfo : MappingFormatInfo
    {
        /// <summary>
        /// Create an instance of FormatInfo that corresponds to a content's property
        /// </summary>
        /// <param name="mapChoices"> mapping choices
        /// </param>
        /// <param name="scale"> Scale info that contains min, max values and scale type
        /// </param>
        public NumberFormatInfo(ChoiceOptionList mapChoices, ScaleInfo scale)
            : base(mapChoices, scale)
        {
        }
        
        /// <summary>Gets or sets the default number of digits to print after the decimal.</summary>
        /// <remarks>This value may not apply if it is overridden by other 
        ///  content.</remarks>
        public int Precision { get; set; }
        
        /// <summary>Gets or sets the default number of padding characters to print before the 
        /// decimal point.</summary>
        /// <remarks>This value may not apply if it is overridden by other 
        /// content.</remarks>
        public int Padding { get; set; }
        
        /// <summary>Gets or sets the default total output stream width of this input.</summary>
        /// <remarks>This value may not apply if it is overridden by other 
        /// content.</remarks>
        public int Width { get; set; }
        
        /// <summary>Gets or sets the units associated with the subject computer 
        /// property.</summary>
        public string Units { get; set; }
        
        // Formats the value for display.
        protected override string FormatHelper(object value, bool isReadonly)
        {
            // A null result here means formatting failed, and the fallback below applies.
            string format = null;
            int padding = Padding; // current padding
            int precision = Precision; // current precision
            try
            {
                // A positive Width overrides Padding and Precision for this call only; the
                // properties themselves stay unchanged.
                if (Width > 0)
                {
                    if (value is int || value is uint)
                    {
                        // Integers have no fraction, so the whole width goes to leading zeros.
                        padding = Width;
                    }
                    else
                    {
                        try
                        {
                            // Counts digits before the decimal point: 123.4 gives (int)2.09 + 1 =
                            // 3, so Width 6 leaves precision 3. A value below 0.1, such as 0.05
                            // or 0.005, counts 0 digits; zero counts 1.
                            double number = Convert.ToDouble(value);
                            int integer = number == 0 ? 1 : (int)Math.Max(Math.Log10(Math.Abs(number)), -1) + 1;
                            precision = Math.Max(Width - integer, 0);
                            // Forces the N-format branch below, which does not zero-pad.
                            padding = -1;
                        }
                        catch (InvalidCastException)
                        {
                        }
                    }
                }

                // A negative precision means it is derived from the value itself.
                precision = precision < 0 ? calculateDefaultPrecision(value) : precision;

                if (padding > 0)
                {
                    StringBuilder formatBuilder = new StringBuilder();
                    // Builds a custom format such as "000.00" for padding 3 and precision 2, so 5
                    // prints as "005.00".
                    formatBuilder.Append('0', padding);
                    formatBuilder.Append('.');
                    formatBuilder.Append('0', precision);
                    if (value is int)
                    {
                        format = ((int)value).ToString(formatBuilder.ToString());
                    }
                    else if (value is uint)
                    {
                        format = ((uint)value).ToString(formatBuilder.ToString());
                    }
                    else
                    {
                        try
                        {
                            format = Convert.ToDouble(value).ToString(formatBuilder.ToString());
                        }
                        catch (InvalidCastException)
                        {
                        }
                    }
                }
                else
                {
                    // if the value has more than three digits in front of the decimal, we
                    // need to remove the separator. Since they need to be left justified
                    // as decimal numbers, the comma completely breaks the layout.
                    CultureInfo newCInfo = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                    // Cloning gives a writable copy, so the shared culture is left untouched. With
                    // en-US, 12345.678 at precision 2 gives "12345.68" instead of "12,345.68".
                    newCInfo.NumberFormat.NumberGroupSeparator = "";
                    format = string.Format(newCInfo, "{0:N" + precision + "}", value);
                }
            }
            catch (FormatException)
            {
                // unable to format the specified type
            }

            // Also reached when the value could not be converted. A null value gives an empty
            // string here and so gets no units.
            if (string.IsNullOrEmpty(format))
            {
                format = Convert.ToString(value, CultureInfo.CurrentUICulture);
            }

            if (isReadonly && !string.IsNullOrEmpty(format))
            {
                // Units are appended with no separating space, and only to read-only text.
                format += Units;
            }

            return format;
        }
        
        /// <summary>
        /// Returns the fewest decimals that show the value at six-decimal resolution: 2.5 becomes
        /// "2.500000", giving 1. Integers and unconvertible values give 0.
        /// </summary>
        private int calculateDefaultPrecision(object value)
        {
            // hard code precision for integer which doesn't have a decimal part
            if (value is int || value is uint)
            {
                return 0;
            }

            try
            {
                double dValue = Convert.ToDouble(value);
                // The invariant culture guarantees '.' as the separator searched for below.
                string sValue = dValue.ToString("F6", CultureInfo.InvariantCulture);
                int separatorLocation = sValue.IndexOf('.');
                if (separatorLocation != -1)
                {
                    for (int i = sValue.Length - 1; i > separatorLocation; i--)
                    {
                        if (sValue[i] != '0')
                        {
                            return i - separatorLocation;
                        }
                    }
                }

                // Whole numbers such as 3.0, and text without '.' such as "NaN", still get one
                // decimal.
                return 1;
            }
            catch (InvalidCastException)
            {
            }

            // Reached only when the value cannot be cast to double.
            return 0;
        }
    }
}
