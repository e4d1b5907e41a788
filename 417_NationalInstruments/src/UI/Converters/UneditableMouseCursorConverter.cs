namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    using NationalInstruments.Restricted;

    /// <summary>
    /// Passes cursor names through as plain strings without parsing them.
    /// </summary>
    internal class UneditableMouseCursorConverter : TypeConverter
    {
        /// <summary>
        /// Returns true if the type in question can be converted from its managed type
        /// to an enumeration.
        /// </summary>
        /// <param name="context">The type descriptor context indicating where we are coming from.</param>
        /// <param name="sourceType">The type we are converting from.</param>
        /// <returns>True if the conversion is possible; false otherwise.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are accepted only when no context is given. With a context, such as a
            // property grid supplies, this returns false and the value cannot be typed in.
            if (context == null && sourceType == typeof(string))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts the "string" from an enumeration to a managed value.
        /// </summary>
        /// <param name="context">The type descriptor context indicating where we are coming from.</param>
        /// <param name="culture">The culture of the thread.</param>
        /// <param name="value">The type to convert.</param>
        /// <returns>The value in managed code.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (context == null && value is string)
            {
                // The string itself is returned; no cursor is looked up.
                return value;
            }

            // Any other input, and any string that arrives with a context, throws.
            throw this.GetConvertFromException(value);
        }

        /// <summary>
        /// Returns true if the type in question can be converted to its string type.
        /// </summary>
        /// <param name="context">The type descritpor context indicating where we are coming from.</param>
        /// <param name="destinationType">The type that we attempting to convert to.</param>
        /// <returns>True if the conversion is possible, false otherwise.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only string is reported as a target, so no InstanceDescriptor is offered for
            // generated code.
            if (destinationType == typeof(string))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts the value from its managed representation to an enumeration string.
        /// </summary>
        /// <param name="context">The type descriptor context indicating where we are coming from.</param>
        /// <param name="culture">The culture of the thread.</param>
        /// <param name="value">The managed object to convert.</param>
        /// <param name="destinationType">The type we are converting from.</param>
        /// <returns>The enumeration value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                ExceptionBuilderBase.ArgumentNull("destinationType");
            }

            if (destinationType == typeof(string))
            {
                // For legacy objects that were created with just cursor instance.
                if (value is string)
                {
                    return value;
                }

                // For controls upgraded to the .NET formwork, we want to preserve the cursor instance so 
                // they will not break.  Any new mouse cursor control will NOT set the UneditableMouseCursorConverter
                // so this should not complicate things.
                if (value is Cursor)
                {
                    // Cursor instances get MouseCursorConverter's naming: a property name,
                    // "(Custom)" when a context is present, or the base text when it is not.
                    TypeConverter convertor = new MouseCursorConverter();
                    return convertor.ConvertTo(context, culture, value, destinationType);
                }
            }

            // Values that are neither strings nor cursors, and destinations other than string, end
            // here with an exception.
            throw this.GetConvertToException(value, destinationType);
        }
    }
}
