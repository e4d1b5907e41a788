using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.UI.Converters;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts properties that should not be written to the designer file to and from strings.
    /// </summary>
    /// <remarks>
    /// This converter prevents string properties (such as Names) from being written to the designer file.
    /// </remarks>
    internal class UneditableConverter : TypeConverter
    {
        #region Public methods

		/// <summary>
		/// Checks whether this type converter can convert an object of the given type to an UneditableConverter object.
		/// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are accepted, because the grid hands back edited text; any other source
            // type is refused.
            if (sourceType == typeof(string)) return true;
            return false;
        }

		/// <summary>
		/// Converts the given object to an UneditableConverter object.
		/// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Whatever text the user typed is ignored and the property's current value is
            // returned, so an edit in the grid never changes the value. Without a context and an
            // instance there is no current value to return, so the conversion fails.
            if ((value is string) && context != null && context.Instance != null)
            {
                return context.PropertyDescriptor.GetValue(context.Instance);
            }

            throw GetConvertFromException(value);
        }

		/// <summary>
		/// Checks whether this type converter can convert an UneditableConverter object to an object of the
		/// specified type.
		/// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only string output is offered, so the grid shows text and nothing else can be
            // produced from this converter.
            if (destinationType == typeof(string)) return true;
            return false;
        }

		/// <summary>
		/// Converts the given UneditableConverter object to an object of the specified type.
		/// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null destination type is rejected first so it is reported as a missing argument
            // rather than as an unsupported conversion.
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }

            if (destinationType == typeof(string))
            {
                // The value is always shown as an empty string, so its real content never appears
                // as text in the grid.
                return string.Empty;
            }

            throw GetConvertToException(value, destinationType);
        }

        #endregion
    }
}
