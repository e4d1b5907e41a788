using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts the <see cref="AnalogWaveformPlotScaleMode"/> type to and from other representations.
    /// </summary>
    /// <seealso cref="System.ComponentModel.TypeConverter"/>
    internal class AnalogWaveformPlotScaleModeConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string) ||
                destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>An Object that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object converted = null;

            if ((value != null) && (value.GetType() == typeof(string)))
            {
                var stringValue = ((string)value).Trim();

                if (stringValue.Length == 0)
                {
                    // GetConvertFromException throws NotSupportedException, so this return is
                    // never reached.
                    return GetConvertFromException(stringValue);
                }
                stringValue = stringValue.ToLower(culture ?? CultureInfo.CurrentCulture);

                // Only the Name of Scaled or Raw is accepted, in any casing and with surrounding
                // spaces. Anything else raises FormatException.
                if (stringValue.Equals(AnalogWaveformPlotScaleMode.Scaled.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    converted = AnalogWaveformPlotScaleMode.Scaled;
                }
                else if (stringValue.Equals(AnalogWaveformPlotScaleMode.Raw.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    converted = AnalogWaveformPlotScaleMode.Raw;
                }
                else
                {
                    throw new FormatException("Invalid value for ScaleMode");
                }
            }
            else
            {
                converted = base.ConvertFrom(context, culture, value);
            }

            return converted;
        }

        /// <summary>
        /// Converts the specified value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">An instance of the CultureInfo. If null is passed, 
        /// the culture is assumed to be the same as the thread's current culture.</param>
        /// <param name="value">The AnalogWaveformPlotScaleMode object to convert.</param>
        /// <param name="destinationType">The Type to which you want to convert the value. 
        /// This is commonly a string or InstanceDescriptor 
        /// as used by the serialization code system, but it can also be any other type that 
        /// has a class declaration. However, this method can only convert to a string or 
        /// instance descriptor.</param>
        /// <returns>The converted value. When converting to a string, the returned value 
        /// is the list item name. When converting to an instance descriptor, the returned value 
        /// is a call to the AnalogWaveformPlotScaleMode property.</returns>
        /// <exception cref="System.NotSupportedException">You attempt to convert the specified object to a type 
        /// that is outside the range of the specified type or you attempt to use a null reference. This exception 
        /// is thrown if you attempt to convert to a destinationType that is something other than a string, 
        /// InstanceDescriptor, or a type that has a class declaration.</exception>
        public override object ConvertTo(
            ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object converted = null;
            string scaleModeValueString;

            var scaleMode = value as AnalogWaveformPlotScaleMode;
            if (value != null && scaleMode != default(AnalogWaveformPlotScaleMode))
            {
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }

                // Any value other than Scaled is written as Raw.
                if (scaleMode == AnalogWaveformPlotScaleMode.Scaled)
                {
                    scaleModeValueString = AnalogWaveformPlotScaleMode.Scaled.Name;
                }
                else
                {
                    scaleModeValueString = AnalogWaveformPlotScaleMode.Raw.Name;
                }

                if (destinationType == typeof(string))
                {
                    // The text is just the Name, which is the form ConvertFrom accepts back.
                    converted = string.Format(CultureInfo.CurrentCulture, "{0}", scaleModeValueString);
                }
                else if (destinationType == typeof(InstanceDescriptor))
                {
                    // Code generation references the public static property whose name equals the
                    // mode's Name, using an ordinal, case-sensitive match. If Name and property
                    // name differ, no descriptor is found and the base conversion is used.
                    var properties = typeof(AnalogWaveformPlotScaleMode).GetProperties();

                    foreach (var property in properties)
                    {
                        if (property.Name.Equals(scaleModeValueString))
                        {
                            // The property is static, so no target instance is needed. isComplete
                            // is true.
                            converted = new InstanceDescriptor(property, null, true);
                        }
                    }

                    if (converted == null)
                    {
                        converted = base.ConvertTo(context, culture, value, destinationType);
                    }
                }
                else
                {
                    converted = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            else
            {
                converted = base.ConvertTo(context, culture, value, destinationType);
            }

            return converted;
        }
    }
}
