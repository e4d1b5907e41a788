using System;
using System.Text;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Provides the C style formatting specifiers to use when formatting the specified property href's value.
    /// </summary>
    /// <example>
    /// Url sample:
    /// std::configurationModel?type=PropertySingleDouble&id=property.std::prop::TerminalConfig&name=Terminal%20Configuration&sysprop.std::prop::TerminalConfig&range=0,50,0.125&format=sigdigits:5:kHz
    /// </example>
    /// <example>
    /// The URL sample above is interpreted as "The property configuration (std::prop::TerminalConfig) is a double with a range of
    /// 0 to 50 with a step of 0.125. It is read-only (note that sysprop is the "1" implicitly) and should be formatted with
    /// 5 significant figures and have a unit of kHz.",
    /// </example>
    internal class NumberFormatInfo : MappingFormatInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberFormatInfo" /> class.
        /// </summary>
        /// <param name="mapChoices">The original map choices.</param>
        /// <param name="scale">A scale to apply otherwise if necessary.</param>
        public NumberFormatInfo(ChoiceOptionList mapChoices, ScaleInfo scale)
            : base(mapChoices, scale)
        {
        }

        /// <summary>
        /// Gets or sets the precision when formatting, that is, the number of digits after the decimal point.
        /// </summary>
        /// <value>The precision.</value>
        public int Precision
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size that the returned string should be, padding with zeros as necessary.
        /// </summary>
        /// <value>The padding.</value>
        public int Padding
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of significant figures when formatting the number.
        /// </summary>
        /// <value>The sig digits.</value>
        public int SigDigits
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the units the number should be using, i.e. Mhz, ms, dB.
        /// </summary>
        /// <value>The units.</value>
        public string Units
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the specified value as a formatted number.
        /// </summary>
        /// <param name="value">A number.</param>
        /// <returns>The value formatted according to the specified format information.</returns>
        protected override string FormatHelper(object value)
        {
            string formattedValue = null;
            try
            {
                // Rule order: significant digits win over padding, and padding wins over
                // precision.
                if (this.SigDigits > 0)
                {
                    // For example SigDigits 5 builds "{0:g5}", so 12.34567 becomes "12.346".
                    formattedValue = string.Format("{0:g" + this.SigDigits + "}", value);
                }
                else if (this.Padding > 0)
                {
                    if (value is int)
                    {
                        // For example Padding 4 formats 7 as "0007".
                        formattedValue = ((int)value).ToString("D" + this.Padding);
                    }
                    else if (value is uint)
                    {
                        formattedValue = ((uint)value).ToString("D" + this.Padding);
                    }
                    else
                    {
                        // "D" cannot be used with floats or doubles, so we need to first cast the value as a double
                        // and then format that, padded with zeros.
                        try
                        {
                            double dblValue = Convert.ToDouble(value);
                            StringBuilder builder = new StringBuilder();
                            // For example Padding 3 and Precision 2 build the custom format
                            // "000.00", so 5.5 becomes "005.50".
                            builder.Append('0', this.Padding);
                            // A Precision of zero still adds the "."; a negative Precision leaves
                            // the value with no decimal part.
                            if (this.Precision >= 0)
                            {
                                builder.Append('.');
                                builder.Append('0', this.Precision);
                            }
                            
                            formattedValue = dblValue.ToString(builder.ToString());
                        }
                        catch (InvalidCastException)
                        {
                        }
                    }
                }
                else if (this.Precision >= 0)
                {
                    // For example Precision 2 builds "{0:N2}", so 1234.5 becomes "1,234.50" in a
                    // culture that groups with commas.
                    formattedValue = string.Format("{0:N" + this.Precision + "}", value);
                }
            }
            catch (FormatException)
            {
                // Nothing to do, we'll just fall through to the code below...
            }

            // "If any exception is encountered, then the original value of result is lost"(http://msdn.microsoft.com/en-us/library/system.string.format.aspx)
            // So if our first attempt with the above codepath failed, try to format it in the standard way...
            if (string.IsNullOrEmpty(formattedValue))
            {
                // The fallback also covers the case where no rule applied, such as zero SigDigits
                // and Padding with a negative Precision.
                formattedValue = Convert.ToString(value, System.Globalization.CultureInfo.CurrentUICulture);
            }

            // Quick and dirty unit handling
            if (!string.IsNullOrEmpty(formattedValue))
            {
                // Units are appended with no space, for example "12.346" and "kHz" give
                // "12.346kHz"; an empty result gets no units.
                formattedValue = formattedValue + this.Units;
            }

            return formattedValue;
        }
    }
}
