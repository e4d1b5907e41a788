using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts the <see cref="AnalogWaveformPlotOptions"/> type to and from other representations.
    /// </summary>
    /// <seealso cref="System.ComponentModel.TypeConverter"/>
    internal class AnalogWaveformPlotOptionsConverter : TypeConverter
    {
        private const string AnalogWaveformPlotDisplayModeKey = "AnalogWaveformPlotDisplayMode";
        private const string AnalogWaveformPlotScaleModeKey = "AnalogWaveformPlotScaleMode";
        private const string AnalogWaveformPlotTimingModeKey = "AnalogWaveformPlotTimingMode";

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        /// <seealso cref="System.ComponentModel.TypeConverter.CanConvertFrom(ITypeDescriptorContext, Type)"/>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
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
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>An Object that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object converted = null;

            // Only an exact string type takes this path; everything else goes to the base
            // conversion.
            if ((value != null) && (value.GetType() == typeof(string)))
            {
                var stringValue = ((string)value).Trim();

                if (stringValue.Length == 0)
                {
                    // GetConvertFromException throws NotSupportedException itself, so this return
                    // is never reached.
                    return GetConvertFromException(stringValue);
                }

                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }

                AnalogWaveformPlotDisplayMode displayMode;
                AnalogWaveformPlotScaleMode scaleMode;

                // Matches display mode, separator, scale mode, then an optional separator and
                // timing mode. With "," as separator, "A, Raw" fills the first two groups and
                // leaves the timing group empty. The separator comes from culture, so the text
                // must use that culture's list separator.
                var re = new Regex(string.Format(culture, "^(?<{0}>[^\\{1}]+)\\{1}\\s*(?<{2}>[^\\{1}]+)(\\{1}\\s*(?<{3}>.+))?$", AnalogWaveformPlotDisplayModeKey, culture.TextInfo.ListSeparator, AnalogWaveformPlotScaleModeKey, AnalogWaveformPlotTimingModeKey));

                var match = re.Match(stringValue);

                if (match.Success)
                {
                    try
                    {
                        // Enum.Parse trims surrounding whitespace and ignores case, so " name "
                        // parses. The scale mode is not an enum, so it goes through its own
                        // TypeConverter with the current culture.
                        displayMode = (AnalogWaveformPlotDisplayMode)Enum.Parse(typeof(AnalogWaveformPlotDisplayMode), match.Groups[AnalogWaveformPlotDisplayModeKey].Value, true);
						scaleMode =
							(AnalogWaveformPlotScaleMode)TypeDescriptor.GetConverter(typeof(AnalogWaveformPlotScaleMode))
								.ConvertFrom(
								match.Groups[AnalogWaveformPlotScaleModeKey].Value);

                        var timingModeValue = match.Groups[AnalogWaveformPlotTimingModeKey].Value;
						// Two-part text uses the two-argument constructor, leaving the timing mode
						// to that constructor's default.
						if (timingModeValue != null && timingModeValue.Trim().Length != 0)
                        {
                            var timingMode = (AnalogWaveformPlotTimingMode)Enum.Parse(typeof(AnalogWaveformPlotTimingMode), match.Groups[AnalogWaveformPlotTimingModeKey].Value, true);
                            converted = new AnalogWaveformPlotOptions(displayMode, scaleMode, timingMode);
                        }
                        else
                        {
                            converted = new AnalogWaveformPlotOptions(displayMode, scaleMode);
                        }
                    }
                    catch
                    {
                        // Any failure, whether an unknown enum name or the FormatException from
                        // the scale mode converter, is replaced by an invalid-argument exception
                        // for "value". The original exception is not kept.
                        throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("value", string.Format("{0} is invalid.", "value"));
                    }
                }
                else
                {
                    return GetConvertFromException(stringValue);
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
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">An instance of the <see cref="CultureInfo"/>. If null is passed, 
        /// the culture is assumed to be the same as the thread's current culture.</param>
        /// <param name="value">The AnalogWaveformPlotOptions object to convert.</param>
        /// <param name="destinationType">The Type to which you want to convert the value. 
        /// This is commonly a <see cref="string"/> or <see cref="InstanceDescriptor"/> 
        /// as used by the serialization code system, but it can also be any other type that 
        /// has a class declaration. However, this method can only convert to a string or 
        /// instance descriptor.</param>
        /// <returns>The converted value. When converting to a string, the returned value 
        /// is, in the invariant culture, a list of values separated by the list separator for 
        /// the specified culture. When converting to an instance descriptor, the returned value 
        /// is a call to the AnalogWaveformPlotOptions with its values passed in.</returns>
        /// <exception cref="System.NotSupportedException">You attempt to convert the specified object to a type 
        /// that is outside the range of the specified type or you attempt to use a null reference. This exception 
        /// is thrown if you attempt to convert to a destinationType that is something other than a <see cref="string"/>, 
        /// <see cref="InstanceDescriptor"/>, or a type that has a class declaration.</exception>
        public override object ConvertTo(
            ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object converted = null;
            string scaleModeValueString;

            var plotOption = value as AnalogWaveformPlotOptions;
            if (value != null && plotOption != default(AnalogWaveformPlotOptions))
            {
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }

                // Any scale mode other than Scaled is written as Raw.
                if (plotOption.ScaleMode == AnalogWaveformPlotScaleMode.Scaled)
                {
                    scaleModeValueString = AnalogWaveformPlotScaleMode.Scaled.Name;
                }
                else
                {
                    scaleModeValueString = AnalogWaveformPlotScaleMode.Raw.Name;
                }

                if (destinationType == typeof(string))
                {
                    // Always writes all three parts, e.g. "A, Scaled, B" in en-US. The enum names
                    // printed here are the ones Enum.Parse accepts on the way back. ConvertFrom
                    // splits on the same culture's list separator, so a round trip needs the same
                    // culture.
                    converted = string.Format(
                        CultureInfo.CurrentCulture,
                        "{0}{1} {2}{3} {4}", 
                        plotOption.DisplayMode,
                        culture.TextInfo.ListSeparator,
                        scaleModeValueString,
                        culture.TextInfo.ListSeparator,
                        plotOption.TimingMode);
                }
                else if (destinationType == typeof(InstanceDescriptor))
                {
                    // Code generation always uses the three-argument constructor, with isComplete
                    // true, so timing mode is written even when it was not given in text.
                    var displayModeConstructor = typeof(AnalogWaveformPlotOptions)
                        .GetConstructor(
                        new[] { 
                            typeof(AnalogWaveformPlotDisplayMode),
                            typeof(AnalogWaveformPlotScaleMode),
                            typeof(AnalogWaveformPlotTimingMode) });
                    converted = new InstanceDescriptor(
                        displayModeConstructor, new object[] { plotOption.DisplayMode, plotOption.ScaleMode, plotOption.TimingMode }, true);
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
