namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Converter for format strings.
    /// </summary>
    internal class FormatStringConverter : ExpandableObjectConverter
    {
        #region Private Fields

        /// <summary>
        /// These double as regex group names in ConvertFrom and must stay valid group identifiers.
        /// </summary>
        private const string FormatModeKey = "FormatMode";
        private const string FormatKey = "Format";

        #endregion

        #region Public Methods

        /// <summary>
        /// Whether this converter is capable of converting and object of type sourceType.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="sourceType">The type of the object to convert.</param>
        /// <returns>True if object of the source type can be converted. Otherwise false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts value to object defined by this converter.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">The culture specific format dependency.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>The converted object.</returns>
        /// <exception cref="FormatException">If the format of the string cannot be converted to the object.</exception>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            if (value != null && value.GetType() == typeof(string))
            {
                string str = ((string)value).Trim();

                // Blank or whitespace-only text converts to null rather than throwing.
                if (str.Length == 0)
                {
                    result = null;
                }
                else
                {
                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }

                    // Text before the first list separator is the mode. Everything after it, with
                    // leading blanks dropped, is the format, which may itself contain separators.
                    // With ",", "X, a, b" gives mode "X" and format "a, b".
                    Regex regex = new Regex(string.Format(CultureInfo.InvariantCulture, @"^(?<{0}>[^\{1}]+)\{1}\s*(?<{2}>.*)$", FormatModeKey, culture.TextInfo.ListSeparator, FormatKey));

                    Match match = regex.Match(str);
                    if (match.Success)
                    {
                        string modeString = match.Groups[FormatModeKey].Value;
                        string formatString = match.Groups[FormatKey].Value;

                        // The mode matches case-insensitively. An unknown mode name throws
                        // Enum.Parse's ArgumentException.
                        result = new FormatString((FormatStringMode)Enum.Parse(typeof(FormatStringMode), modeString, true),
                                                  formatString);
                    }
                    else
                    {
                        // Text without a list separator goes to the base conversion.
                        result = base.ConvertFrom(context, culture, value);
                    }
                }
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }

            return result;
        }

        /// <summary>
        /// Whether this converter is capable of converting and object to destinationType.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="destinationType">The target type of the conversion.</param>
        /// <returns>True if the object can be converted to the destination type. Otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts value to its factory name and parameters or an istance descriptor.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">Culture specific formatting information.</param>
        /// <param name="value">The object to convert.</param>
        /// <param name="destinationType">The target of the conversion, null, or an instance descriptor.</param>
        /// <returns>Returns a string of the form 'FactoryName(param1, ... paramN)' if destinationType is a string. Otherwise, an InstanceDescriptor.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = null;

            if (value != null && value is FormatString)
            {
                FormatString formatString = (FormatString)value;

                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }

                if (destinationType == typeof(string))
                {
                    // Produces "Mode, format" with the culture's separator followed by a space.
                    // ConvertFrom skips that space when reading the text back.
                    result = string.Format(CultureInfo.InvariantCulture, "{0}{1} {2}", formatString.Mode, culture.TextInfo.ListSeparator, formatString.Format);
                }
                else if (destinationType == typeof(InstanceDescriptor))
                {
                    ConstructorInfo constructor = typeof(FormatString).GetConstructor(new Type[] { typeof(FormatStringMode), typeof(string) });
                    // Generated code calls the (FormatStringMode, string) constructor. The
                    // descriptor is complete, so no property assignments follow it.
                    result = new InstanceDescriptor(constructor, new object[] { formatString.Mode, formatString.Format }, true);
                }
                else
                {
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            else
            {
                result = base.ConvertTo(context, culture, value, destinationType);
            }

            return result;
        }
        #endregion
    }
}
