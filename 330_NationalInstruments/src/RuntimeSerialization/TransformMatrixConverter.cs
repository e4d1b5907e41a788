using System;
using System.ComponentModel;
using System.Globalization;
using Foundation;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization
{
    /// <summary>
    /// Converts a transform matrix to/from a string
    /// </summary>
    [ExportTypeConverter(typeof(PlatformTransform), "PlatformTransform")]
    [Preserve(AllMembers = true)]
    public class TransformMatrixConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you wish to convert from</param>
        /// <returns>true if this converter can perform the conversion</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
        /// <param name="destinationType">A Type that reperesents the type you want to convert to</param>
        /// <returns>true if this type can convert to destinationType</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts a display string of the format matrix([Tab.M11],[Tab.M12],[Tab.M21],[Tab.M22],[Tab.OffsetX],[Tab.OffsetY]) to a PlatformTransform
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
        /// <param name="culture">A CultureInfo object. If null is passed, the current culture is assumed</param>
        /// <param name="value">The Object to convert</param>
        /// <returns>The converted object</returns>
        public override object ConvertFrom(ITypeDescriptorContext context,
                               CultureInfo culture,
                               object value)
        {
            if (value is string text)
            {
                // The prefix match ignores case but the ')' must be the last character, so
                // trailing whitespace makes the text fall through to the base converter.
                if (text.StartsWith("matrix(", StringComparison.OrdinalIgnoreCase) && text.EndsWith(")", StringComparison.Ordinal))
                {
                    // Strips the 7-character "matrix(" and the closing ')', so the length taken is
                    // Length - 8; "matrix(1,0,0,1,5,6)" yields the six items
                    // "1","0","0","1","5","6".
                    var items = text.Substring(7, text.Length - 8).Split(',');
                    if (items.Length != 6)
                    {
                        // A wrong item count yields the identity transform instead of an error,
                        // but an unparsable number in a six-item list still throws.
                        return PlatformTransform.CreateMatrixTransform(System.Windows.Media.Matrix.Identity);
                    }

                    // Values are parsed as double with the invariant culture, so '.' is the decimal
                    // mark and ',' can only separate items.
                    double m11 = double.Parse(items[0], CultureInfo.InvariantCulture);
                    double m12 = double.Parse(items[1], CultureInfo.InvariantCulture);
                    double m21 = double.Parse(items[2], CultureInfo.InvariantCulture);
                    double m22 = double.Parse(items[3], CultureInfo.InvariantCulture);
                    double offsetX = double.Parse(items[4], CultureInfo.InvariantCulture);
                    double offsetY = double.Parse(items[5], CultureInfo.InvariantCulture);

                    return PlatformTransform.CreateMatrixTransform(
                        new System.Windows.Media.Matrix(m11, m12, m21, m22, offsetX, offsetY));
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts the given value to the givent type.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
        /// <param name="culture">A CultureInfo object. If null is passed, the current culture is assumed</param>
        /// <param name="value">The Object to convert</param>
        /// <param name="destinationType">The Type to convert the value parameter to</param>
        /// <returns>The converted object</returns>
        public override object ConvertTo(ITypeDescriptorContext context,
                                         CultureInfo culture,
                                         object value,
                                         Type destinationType)
        {
            // The cast runs before the destination type is checked, so a value that is not a
            // PlatformTransform throws even when the base converter could have handled it.
            var m = (System.Windows.Media.Matrix)(PlatformTransform)value;
            if (destinationType == typeof(string))
            {
                object[] serializationTag = { m.M11, m.M12, m.M21, m.M22, m.OffsetX, m.OffsetY };
                // Written with the invariant culture so the commas stay item separators and
                // ConvertFrom can read the text back.
                return string.Format(CultureInfo.InvariantCulture, "matrix({0},{1},{2},{3},{4},{5})", serializationTag);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
