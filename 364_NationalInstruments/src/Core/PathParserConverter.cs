/*
 * Converts path parser objects to and from the strings "Windows" and "Linux" through the standard
 * TypeConverter hooks. ConvertFrom turns either name into a parser obtained from
 * PathParserFactory, and ConvertTo maps a WindowsPathParser or LinuxPathParser back to the same
 * name, so the text round-trips.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides a mechanism to convert to/from a string representation of a <see cref="IPathParser"/>.
    /// </summary>
    public class PathParserConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var str = value as string;
            if (str != null)
            {
                // The match is exact and case-sensitive, so "windows" falls through to the
                // exception below.
                if (str == "Windows")
                {
                    return PathParserFactory.CreateOrGetPathParser(DataValues.NIPathDisplayFormatter.Windows);
                }
                else if (str == "Linux")
                {
                    return PathParserFactory.CreateOrGetPathParser(DataValues.NIPathDisplayFormatter.Linux);
                }
                // An unrecognized string throws here instead of reaching the base converter, so
                // parsing never silently yields null.
                throw new ArgumentOutOfRangeException("value");
            }

            // Non-string values fall to the base TypeConverter, which rejects types it cannot
            // convert.
            return base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                var parser = value as IPathParser;
                if (parser != null)
                {
                    // Any other IPathParser type, or a null value, skips both branches and is
                    // handled by the base converter.
                    if (parser is WindowsPathParser)
                    {
                        return "Windows";
                    }
                    else if (parser is LinuxPathParser)
                    {
                        return "Linux";
                    }
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
