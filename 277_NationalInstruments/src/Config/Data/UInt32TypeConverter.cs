using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.Config.Data
{
    /// <summary>
    /// Converts the text written in markup for a uint property into its value.
    /// </summary>
    public class UInt32TypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            uint result;
            if (!TryParseUInt(text, out result))
            {
                throw new FormatException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a valid UInt32 value.", text));
            }

            return result;
        }

        /// <summary>
        /// Parses decimal text, without regard to the current culture. Text that is not a uint gives false and 0.
        /// </summary>
        public static bool TryParseUInt(string text, out uint value)
        {
            return uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }
    }
}
