using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// A type converter for <see cref="ArcSweep"/> to and from 
    /// string representations, like XAML.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1604:ElementDocumentationMustHaveSummary",
        Justification = "Bug in rule")]
    public class ArcSweepConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to
        /// the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="Type"/> that represents the type you want to convert from.</param>
        /// <returns><see langword="true"/> if this converter can perform the conversion; otherwise, <see langword="false"/>.</returns>        
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) ||
                base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns><see langword="true"/> if this converter can perform the conversion; otherwise, <see langword="false"/>.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) ||
                base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and 
        /// culture information. 
        /// </summary>
        /// <returns>Returns an <see cref="object"/> that represents the converted value.</returns>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="object"/> to convert.</param>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var strValue = value as string;
            if (strValue != null)
            {
                ArcSweep arcSweep;
                if (ArcSweep.TryParse(strValue, culture, out arcSweep))
                {
                    // The parsed sweep is frozen when possible, so a value created from markup can
                    // be shared across threads and elements.
                    arcSweep.SafeFreeze();
                    return arcSweep;
                }
            }

            // Strings that fail to parse fall through to the base converter as well, which reports
            // the failure.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture 
        /// information.
        /// </summary>
        /// <returns>Returns an <see cref="object"/> that represents the converted value.</returns>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="object"/> to convert.</param>
        /// <param name="destinationType">
        /// The <see cref="Type"/> to convert the <paramref name="value"/> parameter to.
        /// </param>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var arcSweep = value as ArcSweep;
            if (arcSweep != null && destinationType == typeof(string))
            {
                // The "R" format is used for output so the text can be parsed back by ConvertFrom
                // with the same culture.
                return arcSweep.ToString("R".NotLocalized(), culture);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
