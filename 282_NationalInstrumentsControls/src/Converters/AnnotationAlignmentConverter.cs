/*
 * Turns a string into an AnnotationLabelAlignment by splitting it on the culture's list separator
 * and reading an alignment name, optionally followed by x and y offsets. Any other input goes to
 * the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Converters
{
    // Disable warning so we get type shadowing
    #pragma warning disable 0108
    internal class AnnotationAlignmentConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string stringValue = value as string;
            if (stringValue != null)
            {
                string seperator = ConversionUtility.GetListSeparator(culture);
                // RemoveEmptyEntries drops empty parts, so with a comma separator "Center,,5,5"
                // still gives three parts.
                string[] splitContent = stringValue.Split(new[] { seperator }, StringSplitOptions.RemoveEmptyEntries);

                BoundsAlignment alignment;
                double xOffset = 0;
                double yOffset = 0;
                // Only one part (offsets stay 0) or three parts are accepted. Two or four parts go
                // to the base TypeConverter, which throws NotSupportedException for a string.
                switch (splitContent.Length)
                {
                    case 1:
                        alignment = EnumObject.Parse(typeof(BoundsAlignment), splitContent[0]).AssertType<BoundsAlignment>();
                        break;
                    case 3:
                        alignment = EnumObject.Parse(typeof(BoundsAlignment), splitContent[0]).AssertType<BoundsAlignment>();
                        // Offsets are parsed with the same culture that chose the separator, so
                        // the separator and the decimal mark stay consistent.
                        xOffset = double.Parse(splitContent[1], culture);
                        yOffset = double.Parse(splitContent[2], culture);
                        break;
                    default:
                        return base.ConvertFrom(context, culture, value);
                }
                
                return new AnnotationLabelAlignment(alignment, xOffset, yOffset);
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
