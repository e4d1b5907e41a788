using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// The text form is "&lt;display mode&gt;&lt;sep&gt; &lt;scale mode&gt;&lt;sep&gt; &lt;data
    /// part&gt;", where sep is the culture's list separator, for example "&lt;mode&gt;, Scaled,
    /// &lt;part&gt;".
    /// </summary>
    internal class ComplexWaveformPlotOptionsConverter : TypeConverter
    {
        private const string ComplexWaveformPlotDisplayModeKey = "ComplexWaveformPlotDisplayMode";
        private const string ComplexWaveformPlotScaleModeKey = "ComplexWaveformPlotScaleMode";
        private const string ComplexDataPartKey = "ComplexDataPart";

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
        /// Converts the given object to an <see cref="ComplexWaveformPlotOptions"/> object.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that provides locale specific culture information.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>An object that holds the converted value.</returns>
        /// <seealso cref="ComplexWaveformPlotOptions"/>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            // An exact string type check; every other value, including null, goes to the base.
            if (value != null && value.GetType() == typeof(string))
            {
                string inputString = ((string)value).Trim();
                if (0 == inputString.Length)
                {
                    return GetConvertFromException(inputString);
                }
                // Falls back to the current culture so the separator matches the one ConvertTo
                // writes by default.
                if (null == culture)
                {
                    culture = CultureInfo.CurrentCulture;
                }
                // The separator is escaped so a single-character separator such as "," or ";" is
                // taken literally. The first two fields must be non-empty and contain no
                // separator; the third takes the rest. Whitespace after each separator is allowed.
                Regex pattern = new Regex(String.Format(culture, @"^(?<{0}>[^\{2}]+)\{2}\s*(?<{1}>[^\{2}]+)\{2}\s*(?<{3}>.*)$",
                                                        ComplexWaveformPlotDisplayModeKey,
                                                        ComplexWaveformPlotScaleModeKey,
                                                        culture.TextInfo.ListSeparator,
                                                        ComplexDataPartKey));
                Match m = pattern.Match(inputString);

                if (m.Success)
                {
                    ComplexWaveformPlotDisplayMode displayMode;
                    ComplexWaveformPlotScaleMode scaleMode;
                    ComplexDataPart dataToPlot;
                    
                    try
                    {
                        // Display mode and data part are plain enums parsed without regard to
                        // case. Scale mode is an object type, so it goes through the TypeConverter
                        // registered for its type.
                        displayMode = (ComplexWaveformPlotDisplayMode)Enum.Parse(typeof(ComplexWaveformPlotDisplayMode), m.Groups[ComplexWaveformPlotDisplayModeKey].Value, true);
                        scaleMode = (ComplexWaveformPlotScaleMode)TypeDescriptor.GetConverter(typeof(ComplexWaveformPlotScaleMode)).ConvertFrom(m.Groups[ComplexWaveformPlotScaleModeKey].Value);
                        dataToPlot = (ComplexDataPart)Enum.Parse(typeof(ComplexDataPart), m.Groups[ComplexDataPartKey].Value, true);
                    }
                    catch
                    {
                        // Any failure in the three parses becomes one invalid-argument error, and
                        // the original exception is dropped.
                        throw ExceptionBuilderBase.InvalidArgument("value", String.Format("{0} is invalid.", "value"));
                    }

                    result = new ComplexWaveformPlotOptions(displayMode, scaleMode, dataToPlot);
                }
                else
                {
                    return GetConvertFromException(inputString);
                }
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }

        /// <summary>
        /// Converts the given value object to the specified destination type.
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
                ComplexWaveformPlotOptions plotOptions = value as ComplexWaveformPlotOptions;
                // A non-null value of another type yields null rather than reaching the base.
                if (plotOptions != null)
                {
                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }
                    // The Name is written because that is the text the scale mode converter
                    // accepts when parsing.
                    string scaleMode = plotOptions.ScaleMode.Name;
                    if (destinationType == typeof(string))
                    {
                        // With list separator ",", this writes "<display mode>, Scaled, <data
                        // part>", which the pattern in ConvertFrom parses back.
                        result = String.Format(culture, "{0}{1} {2}{1} {3}", plotOptions.DisplayMode, culture.TextInfo.ListSeparator, scaleMode, plotOptions.DataToPlot);
                    }
                    else if (destinationType == typeof(InstanceDescriptor))
                    {
                        // The parameter types must match the constructor exactly, otherwise
                        // GetConstructor returns null.
                        ConstructorInfo ci = typeof(ComplexWaveformPlotOptions).GetConstructor(new Type[] { typeof(ComplexWaveformPlotDisplayMode), typeof(ComplexWaveformPlotScaleMode), typeof(ComplexDataPart) });
                        result = new InstanceDescriptor(ci, new object[] { plotOptions.DisplayMode, plotOptions.ScaleMode, plotOptions.DataToPlot });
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
