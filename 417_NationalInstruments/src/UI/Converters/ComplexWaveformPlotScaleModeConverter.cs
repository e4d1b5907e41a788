using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts the two static instances, Scaled and Raw, to and from their Name text and to
    /// references to their static properties.
    /// </summary>
    internal class ComplexWaveformPlotScaleModeConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter provides a way to convert from this type to another type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">Type that this converter can convert to.</param>
        /// <returns><b>True</b> if the conversion is possible; otherwise <b>False</b>.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Returns whether this converter provides a way to convert an object to this type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">Type to be converted from.</param>
        /// <returns><b>True</b> if the conversion is possible; otherwise <b>False</b>.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

		/// <summary>
		/// Converts the given object to a <see cref="ComplexWaveformPlotScaleMode"/> object.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="culture">A <see cref="CultureInfo"/> that provides locale specific culture information.</param>
		/// <param name="value">The object to convert.</param>
		/// <returns>An object that holds the converted value.</returns>
		/// <seealso cref="ComplexWaveformPlotScaleMode"/>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            // Only exact strings are parsed; null and other types go to the base.
            if (value != null && value.GetType() == typeof(string))
            {
                string inputString = ((string)value).Trim();
                if (0 == inputString.Length)
                {
                    return GetConvertFromException(inputString);
                }
                if (null == culture)
                {
                    culture = CultureInfo.CurrentCulture;
                }
                // Both sides are upper-cased with the same culture, so text that differs from
                // Scaled.Name or Raw.Name only in letter case is accepted.
                inputString = inputString.ToUpper(culture);
                if (inputString.Equals(ComplexWaveformPlotScaleMode.Scaled.Name.ToUpper(culture)))
                {
                    result = ComplexWaveformPlotScaleMode.Scaled;
                }
                else if (inputString.Equals(ComplexWaveformPlotScaleMode.Raw.Name.ToUpper(culture)))
                {
                    result = ComplexWaveformPlotScaleMode.Raw;
                }
                else
                {
                    // Any other non-empty text is reported as a format error.
                    throw ExceptionBuilderBase.Format("Invalid value for ScaleMode");
                }
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }

		/// <summary>
		/// Converts the given value object to the specified type.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="culture">A <see cref="CultureInfo"/> that provides locale specific culture information.</param>
		/// <param name="value">The object to be converted.</param>
		/// <param name="destinationType">The type to convert to.</param>
		/// <returns>The converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = null;
            if (value != null)
            {
                ComplexWaveformPlotScaleMode scaleMode = value as ComplexWaveformPlotScaleMode;
                // A non-null value of another type yields null.
                if (scaleMode != null)
                {
                    if (null == culture)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }
                    string valueString;
                    // Any instance other than Scaled, compared with ==, is written as Raw.
                    if (scaleMode == ComplexWaveformPlotScaleMode.Scaled)
                    {
                        valueString = ComplexWaveformPlotScaleMode.Scaled.Name;
                    }
                    else
                    {
                        valueString = ComplexWaveformPlotScaleMode.Raw.Name;
                    }
                    if (destinationType == typeof(string))
                    {
                        result = String.Format(culture, "{0}", valueString);
                    }
                    else if (destinationType == typeof(InstanceDescriptor))
                    {
                        // Generated code references the public property whose name equals the
                        // instance Name, so the Name and the property name must stay identical.
                        PropertyInfo[] pts = typeof(ComplexWaveformPlotScaleMode).GetProperties();
                        foreach (PropertyInfo pt in pts)
                        {
                            if (pt.Name.Equals(valueString))
                            {
                                result = new InstanceDescriptor(pt, null);
                            }
                        }
                        // No property matched; the base then raises the standard
                        // NotSupportedException for InstanceDescriptor.
                        if(result == null)
                        {
                            result = base.ConvertTo(context, culture, value, destinationType);
                        }
                    }

                    else
                    {
                        result = base.ConvertTo(context, culture, value, destinationType);
                    }
                }
            }
            else
            {
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            return result;
        }
    }
}
