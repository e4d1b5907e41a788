using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DataValues;

namespace NationalInstruments.RuntimeSerialization
{
    /// <summary>
    /// Implements two-way conversions between T and string without requiring new instances of the converter.
    /// </summary>
    /// <typeparam name="T">The convertible type.</typeparam>
    public abstract class TwoWaySerializer<T> : TypeConverter
    {
        /// <summary>
        /// Gets whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you wish to convert from.</param>
        /// <returns><see langword="true"/> if this converter can perform the conversion;
        /// otherwise, <see langword="false"/>.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepting T as well as string lets ConvertFrom return an existing T unchanged.
            return (sourceType == typeof(string) || sourceType == typeof(T));
        }

        /// <summary>
        /// Gets whether this converter can convert the object to the specified type.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
        /// <returns><see langword="true"/> if this type can convert to destinationType;
        /// otherwise, <see langword="false"/>.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reuses the source check, so the allowed targets are exactly string and T.
            return CanConvertFrom(context, destinationType);
        }

        /// <summary>
        /// Converts from the given value to the given destinationType.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="value">The Object to convert.</param>
        /// <returns>The converted object.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context,
            CultureInfo culture,
            object value)
        {
            // Exact type comparison, so a subclass of T is rejected; a null value throws on
            // GetType.
            if (value.GetType() == typeof(string))
            {
                return StringToType(context, culture, (string)value);
            }

            if (value.GetType() == typeof(T))
            {
                return value;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the given value to the given destinationType.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="value">The Object to convert.</param>
        /// <param name="destinationType">The Type to convert the value parameter to.</param>
        /// <returns>The converted object.</returns>
        [SuppressMessage("Gendarme.Rules.Correctness", "UseTryFormatWithSpanParametersRule", Justification = "Netstandard doesnt have that method")]
        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            if (value == null)
            {
                return null;
            }

            if ((value.GetType() == typeof(string))
                && (destinationType == typeof(T)))
            {
                return StringToType(context, culture, (string)value);
            }

            if ((value.GetType() == typeof(T))
                && (destinationType == typeof(string)))
            {
                return TypeToString(context, culture, (T)value);
            }

            if ((value.GetType() == typeof(T))
                && (destinationType == typeof(T)))
            {
                return value;
            }

            // Unsupported pairs return null rather than throwing, unlike ConvertFrom.
            return null;
        }

        /// <summary>
        /// Converts an instance of T to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">Value to convert.</param>
        /// <returns>The converted object.</returns>
        protected abstract string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            T input);

        /// <summary>
        /// Converts a string to an instance of T.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">Value to convert.</param>
        /// <returns>The converted object.</returns>
        protected abstract T StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input);
    }

    /// <summary>
    /// Implements two-way convertions between T and a string using a ToString implementation.
    /// </summary>
    /// <typeparam name="T">The convertible type.</typeparam>
    public abstract class ToStringSerializer<T> : TwoWaySerializer<T>
    {
        /// <summary>
        /// Converts an instance of T to a string using the ToString method.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The Object to convert.</param>
        /// <returns>The converted object.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            T input)
        {
            var formattable = input as IFormattable;
            // IFormattable values are formatted with the given culture, which TagValueConverter
            // passes as invariant; other types use their plain ToString.
            return (formattable != null) ? formattable.ToString(null as string, culture) : input.ToString();
        }
    }

    /// <summary>
    /// Serializes an Enum.
    /// </summary>
    /// <typeparam name="T">The enum to serialize.</typeparam>
    [StableApi]
    public class EnumSerializer<T> : ToStringSerializer<T>
    {
        /// <summary>
        /// Converts a string to an instance of T.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted object.</returns>
        protected override T StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            // Parsing is case-sensitive and ignores the culture.
            return (T)Enum.Parse(typeof(T), input);
        }
    }

    /// <summary>
    /// Implements one way serialization only.
    /// </summary>
    /// <typeparam name="T">The convertible type.</typeparam>
    public abstract class Deserializer<T> : TypeConverter
    {
        /// <summary>
        /// Gets whether this converter can convert from the given type.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you wish to convert from.</param>
        /// <returns><see langword="true"/> if this converter can perform the conversion;
        /// otherwise, <see langword="false"/>.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        /// <summary>
        /// Gets whether this converter can convert to the specified type.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
        /// <returns><see langword="true"/> if this type can convert to destinationType;
        /// otherwise, <see langword="false"/>.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(T);
        }

        /// <summary>
        /// Converts from the given value to an instance of T.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="value">The Object to convert.</param>
        /// <returns>The converted instance of T.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context,
            CultureInfo culture,
            object value)
        {
            if (value is string)
            {
                return StringToType(context, culture, value as string);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the given value to an string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object. If <see langword="null"/> is passed, the current culture is assumed.</param>
        /// <param name="value">The Object to convert.</param>
        /// <param name="destinationType">The Type to convert the value parameter to.</param>
        /// <returns>The converted object.</returns>
        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            // Returns null for anything but a string-to-T request; this converter never produces a
            // string.
            return ((value is string) && (destinationType == typeof(T))) ? StringToType(context, culture, value as string) : null;
        }

        /// <summary>
        /// Converts a string to an instance of T.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">Value to convert.</param>
        /// <returns>The converted object.</returns>
        protected abstract T StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input);
    }

    /// <summary>
    /// Implements one way serialization only.
    /// </summary>
    /// <typeparam name="T">The convertible type.</typeparam>
    public abstract class Serializer<T> : TypeConverter
    {
        /// <summary>
        /// Gets whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you wish to convert from.</param>
        /// <returns><see langword="true"/> if this converter can perform the conversion;
        /// otherwise, <see langword="false"/>.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(T);
        }

        /// <summary>
        /// Gets whether this converter can convert the object to the specified type.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
        /// <returns><see langword="true"/> if this type can convert to destinationType;
        /// otherwise, <see langword="false"/>.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        /// <summary>
        /// Converts the given value to an string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object. If <see langword="null"/> is passed, the current culture is assumed.</param>
        /// <param name="value">The Object to convert.</param>
        /// <returns>The converted object.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context,
            CultureInfo culture,
            object value)
        {
            // Despite the ConvertFrom name this turns a T into its string, and yields null for any
            // other input.
            return (value.GetType() == typeof(T)) ? TypeToString(context, culture, (T)value) : null;
        }

        /// <summary>
        /// Converts the given value to the given destinationType.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object. If <see langword="null"/> is passed, the current culture is assumed.</param>
        /// <param name="value">The Object to convert.</param>
        /// <param name="destinationType">The Type to convert the value parameter to.</param>
        /// <returns>The converted object.</returns>
        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            return ((value != null) && (value.GetType() == typeof(T)) && (destinationType == typeof(string))) ? TypeToString(context, culture, (T)value) : null;
        }

        /// <summary>
        /// Converts an instance of T to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object. If <see langword="null"/> is passed, the current culture is assumed.</param>
        /// <param name="input">Value to convert.</param>
        /// <returns>The converted object.</returns>
        protected abstract string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            T input);
    }

    /// <summary>
    /// Converts a Color to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(SolidColorBrush), "SolidColorBrush")]
    public class SolidColorBrushConverter : TwoWaySerializer<SolidColorBrush>
    {
        /// <summary>
        /// Matches '#' followed by 3 or 4 hex byte pairs; Groups[2] holds one capture per pair.
        /// Only two-digit pairs count, so short forms such as "#F00" do not match.
        /// </summary>
        internal static Regex ColorRegex = new Regex("#(([0-9a-fA-F]{2}){3,4})");

        /// <summary>
        /// Convert a Hex string to bytes. It supports both #ARGB and #RGB format.
        /// </summary>
        /// <param name="hex">The hex string</param>
        /// <param name="culture">The culture info used to parse hex string</param>
        /// <returns>Bytes array representing hex string</returns>
        public static byte[] HexStringToBytes(string hex, CultureInfo culture)
        {
            var match = ColorRegex.Match(hex);
            // "#FF102030" yields the bytes FF,10,20,30; no match gives null. The regex is not
            // anchored, so text around the colour is ignored.
            return match.Success
                ? match.Groups[2].Captures.Cast<Capture>().Select(capture => byte.Parse(capture.Value, NumberStyles.HexNumber, culture)).ToArray()
                : null;
        }

        /// <summary>
        /// Convert SolidColorBrush to a string, the format is "#AARRGGBB"
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The object to convert</param>
        /// <returns>The converted string</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            SolidColorBrush input)
        {
            // Color.ToString writes "#AARRGGBB", which HexStringToBytes reads back as 4 bytes.
            return input.Color.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Convert a string to color, it supports both "#ARGB" and "#RGB" format.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The input string to convert</param>
        /// <returns>The converted color</returns>
        protected override SolidColorBrush StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            var bytesArray = HexStringToBytes(input, culture);
            if (bytesArray != null)
            {
                SolidColorBrush theColor = null;
                if (bytesArray.Length == 3)
                {
                    // Three bytes are RGB with alpha forced to 255, so "#102030" is opaque.
                    theColor = new SolidColorBrush(Color.FromArgb(byte.MaxValue, bytesArray[0], bytesArray[1], bytesArray[2]));
                }
                else if (bytesArray.Length == 4)
                {
                    theColor = new SolidColorBrush(Color.FromArgb(bytesArray[0], bytesArray[1], bytesArray[2], bytesArray[3]));
                }

                // Stays null when the match has neither 3 nor 4 bytes.
                return theColor;
            }

            return null;
        }
    }

    /// <summary>
    /// Converts a TimeSpan to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(TimeSpan), "TimeSpan")]
    [Preserve(AllMembers = true)]
    public class TimeSpanSerializer : ToStringSerializer<TimeSpan>
    {
        /// <summary>
        /// Converts a string to a TimeSpan.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted TimeSpan.</returns>
        protected override TimeSpan StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            // Parsed with the current culture while TagValueConverter writes it with the invariant
            // one, so read-back relies on the two formats agreeing.
            return TimeSpan.Parse(input, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Converts a Number to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(Number), "Number")]
    [Preserve(AllMembers = true)]
    public class NumberSerializer : TwoWaySerializer<Number>
    {
        /// <summary>
        /// Converts a string to a Number.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted Number.</returns>
        protected override Number StringToType(ITypeDescriptorContext context,
                                               CultureInfo culture,
                                               string input)
        {
            Number number = Number.TryParse(input, culture);
            if (number == null)
            {
                // TryParse signals failure with null; this turns it into an exception so callers
                // never receive a null Number.
                throw new InvalidOperationException("Number failed to parse");
            }

            return number;
        }

        /// <summary>
        /// Converts a Number to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The Number to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            Number input)
        {
            // "R" is requested so the text parses back to the same value.
            return input.ToString("R", culture);
        }
    }

    /// <summary>
    /// Converts a ComplexNumber to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(ComplexNumber), "ComplexNumber")]
    [Preserve(AllMembers = true)]
    public class ComplexNumberSerializer : TwoWaySerializer<ComplexNumber>
    {
        /// <summary>
        /// Converts a string to a ComplexNumber.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted ComplexNumber.</returns>
        protected override ComplexNumber StringToType(ITypeDescriptorContext context,
                                               CultureInfo culture,
                                               string input)
        {
            ComplexNumber number = ComplexNumber.TryParse(input, culture);
            if (number == null)
            {
                throw new InvalidOperationException("Number failed to parse");
            }

            return number;
        }

        /// <summary>
        /// Converts a ComplexNumber to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The ComplexNumber to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            ComplexNumber input)
        {
            return input.ToString("R", culture);
        }
    }

    /// <summary>
    /// Converts a ControlDesignPair to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(ControlDesignPair), "ControlDesignPair")]
    [Preserve(AllMembers = true)]
    public class ControlDesignPairSerializer : TwoWaySerializer<ControlDesignPair>
    {
        /// <summary>
        /// Converts a string to a ControlDesignPair.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted ControlDesignPair.</returns>
        protected override ControlDesignPair StringToType(ITypeDescriptorContext context,
                                               CultureInfo culture,
                                               string input)
        {
            // Exactly one comma is required, so neither name may contain a comma.
            var componenets = input.Split(',');

            if (componenets.Length != 2)
            {
                throw new InvalidOperationException("ControlDesign Theme failed to parse");
            }

            return new ControlDesignPair(componenets[0], componenets[1]);
        }

        /// <summary>
        /// Converts a ControlDesignPair to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The ControlDesignPair to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            ControlDesignPair input)
        {
            // Written as "design,theme", the two-part form StringToType expects.
            return input.ControlDesignName + "," + input.ThemeVariationName;
        }
    }

    /// <summary>
    /// Converts a Guid to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(Guid), "Guid")]
    [Preserve(AllMembers = true)]
    public class GuidSerializer : ToStringSerializer<Guid>
    {
        /// <summary>
        /// Converts a string to a Guid.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted Guid.</returns>
        protected override Guid StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            return new Guid(input);
        }
    }

    /// <summary>
    /// Converts a SMFont to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(SMFont), "SMFont")]
    [Preserve(AllMembers = true)]
    public class SMFontConverter : TwoWaySerializer<SMFont>
    {
        /// <summary>
        /// Converts a string to a SMFont.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted SMFont.</returns>
        protected override SMFont StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            var props = input.Split(',');
            // Accepts "family,size" or "family,size,style"; a family name holding a comma breaks
            // the count.
            if (props.Length >= 2 && props.Length <= 3)
            {
                var family = props[0];
                // Size is always invariant, matching TypeToString.
                var size = float.Parse(props[1], CultureInfo.InvariantCulture);

                var style = SMFontStyles.Normal;

                if (props.Length == 3)
                {
                    var s = props[2];
                    // Style words are found by substring, so "Bold Italic" sets both flags and any
                    // other text leaves Normal.
                    if (s.Contains("Bold"))
                    {
                        style |= SMFontStyles.Bold;
                    }

                    if (s.Contains("Italic"))
                    {
                        style |= SMFontStyles.Italic;
                    }
                }

                return new SMFont(family, style, size);
            }

            throw new NotSupportedException("The input string does not match SMFont");
        }

        /// <summary>
        /// Converts the given value to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The SMFont to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            SMFont input)
        {
            StringBuilder result = new StringBuilder();
            // The family name is appended as literal text.
            result.Append(input.Family);
            // "Arial" at 12 gives "Arial,12," and the trailing comma stays even for Normal, so
            // the read-back has three parts with an empty style.
            result.AppendFormat(CultureInfo.InvariantCulture, ",{0},", input.Size);
            if (input.Style != SMFontStyles.Normal)
            {
                if ((input.Style & SMFontStyles.Bold) == SMFontStyles.Bold)
                {
                    result.AppendFormat(CultureInfo.InvariantCulture, "Bold");
                }

                // A space only when both flags are set, giving "Bold Italic".
                if ((input.Style & SMFontStyles.BoldItalic) == SMFontStyles.BoldItalic)
                {
                    result.AppendFormat(CultureInfo.InvariantCulture, " ");
                }

                if ((input.Style & SMFontStyles.Italic) == SMFontStyles.Italic)
                {
                    result.AppendFormat(CultureInfo.InvariantCulture, "Italic");
                }
            }

            return result.ToString();
        }
    }

    /// <summary>
    /// Converts a SMThickness to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(SMThickness), "SMThickness")]
    [Preserve(AllMembers = true)]
    public class SMThicknessConverter : TwoWaySerializer<SMThickness>
    {
        /// <summary>
        /// Converts a string to a SMThickness.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted SMThickness.</returns>
        protected override SMThickness StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            var props = input.Split(',');
            // The first value is parsed before the count is checked, so empty or invalid text
            // throws a FormatException rather than NotSupportedException.
            var left = float.Parse(props[0], CultureInfo.InvariantCulture);

            if (props.Length == 4)
            {
                var top = float.Parse(props[1], CultureInfo.InvariantCulture);
                var right = float.Parse(props[2], CultureInfo.InvariantCulture);
                var bottom = float.Parse(props[3], CultureInfo.InvariantCulture);

                return new SMThickness(left, top, right, bottom);
            }

            if (props.Length == 2)
            {
                var topAndBottom = float.Parse(props[1], CultureInfo.InvariantCulture);

                // Two values mean horizontal then vertical: "4,2" gives left 4, top 2, right 4,
                // bottom 2.
                return new SMThickness(left, topAndBottom, left, topAndBottom);
            }

            if (props.Length == 1)
            {
                return new SMThickness(left);
            }

            // Three values, or more than four, are rejected.
            throw new NotSupportedException("The input string does not match SMThickness");
        }

        /// <summary>
        /// Converts the given value to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The SMThickness to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            SMThickness input)
        {
            StringBuilder result = new StringBuilder();
            // Always writes all four sides, e.g. "1,2,3,4", so the read-back takes the four-value
            // path.
            result.AppendFormat(CultureInfo.InvariantCulture, "{0},", input.Left);
            result.AppendFormat(CultureInfo.InvariantCulture, "{0},", input.Top);
            result.AppendFormat(CultureInfo.InvariantCulture, "{0},", input.Right);
            result.AppendFormat(CultureInfo.InvariantCulture, "{0}", input.Bottom);
            return result.ToString();
        }
    }

    /// <summary>
    /// Converts a RemoteRefnum to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(Refnum), "NI_Core_DataValues_GenericClassRefnum")]
    [Preserve(AllMembers = true)]
    public class RefnumConverter : TwoWaySerializer<Refnum>
    {
        /// <summary>
        /// Converts a string to a RemoteRefnum.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted RemoteRefnum.</returns>
        protected override Refnum StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            // The input text is ignored; every parse yields a fresh Refnum.
            return new Refnum();
        }

        /// <summary>
        /// Converts a RemoteRefnum to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The RemoteRefnum to convert.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Gendarme.Rules.Correctness", "EnsureLocalDisposalRule", Justification = "Was like that originally")]
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            Refnum input)
        {
            // The text depends only on a new Refnum, never on the input value.
            var className = new Refnum().ToString();
            return className;
        }
    }

    /// <summary>
    /// Converts a TagRefnum to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(TagRefnum), "NI_Core_DataValues_TagRefnum")]
    [Preserve(AllMembers = true)]
    public class TagRefnumConverter : TwoWaySerializer<TagRefnum>
    {
        /// <summary>
        /// Converts a string to a TagRefnum.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted TagRefnum.</returns>
        protected override TagRefnum StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            // The whole payload becomes the value, commas and brackets included.
            return new TagRefnum { Value = input };
        }

        /// <summary>
        /// Converts a TagRefnum to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The TagRefnum to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            TagRefnum input)
        {
            return input.Value;
        }
    }

    /// <summary>
    /// Converts a string to/from a string.  This prevents some uneeded serialization binding overhead
    /// </summary>
    [ExportTypeConverter(typeof(string), "string")]
    [Preserve(AllMembers = true)]
    public class StringConverter : TwoWaySerializer<string>
    {
        /// <summary>
        /// Converts a string to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            return input;
        }

        /// <summary>
        /// Converts a string to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            return input;
        }
    }

    /// <summary>
    /// Converts a double to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(double), "double")]
    [Preserve(AllMembers = true)]
    public class DoubleConverter : TwoWaySerializer<double>
    {
        /// <summary>
        /// Converts a string to a double.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted double.</returns>
        protected override double StringToType(ITypeDescriptorContext context,
            CultureInfo culture,
            string input)
        {
            // "Auto" is read as NaN; writing NaN gives the invariant NaN text, not "Auto", yet
            // that still parses back to NaN.
            return (input == "Auto") ? double.NaN : double.Parse(input, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a double to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The double to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            double input)
        {
            // "r" keeps enough digits for the double to read back to the same value.
            return input.ToString("r", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Converts an int to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(int), "int")]
    [Preserve(AllMembers = true)]
    public class Int32Converter : ToStringSerializer<int>
    {
        /// <summary>
        /// Converts a string to an int.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted int.</returns>
        protected override int StringToType(ITypeDescriptorContext context,
                                            CultureInfo culture,
                                            string input)
        {
            // The integer converters parse with the given culture and write via IFormattable with
            // the same culture, which is invariant when called through TagValueConverter.
            return int.Parse(input, culture);
        }
    }

    /// <summary>
    /// Converts a single to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(float), "float")]
    [Preserve(AllMembers = true)]
    public class SingleConverter : TwoWaySerializer<float>
    {
        /// <summary>
        /// Converts a string to a single.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted single.</returns>
        protected override float StringToType(ITypeDescriptorContext context,
                                              CultureInfo culture,
                                              string input)
        {
            // Invariant on both sides, so '.' is always the decimal mark.
            return float.Parse(input, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a single to a string.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The single to convert.</param>
        /// <returns>The converted string.</returns>
        protected override string TypeToString(ITypeDescriptorContext context,
            CultureInfo culture,
            float input)
        {
            // "r" keeps enough digits for the float to read back to the same value.
            return input.ToString("r", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Converts a short to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(short), "short")]
    [Preserve(AllMembers = true)]
    public class Int16Converter : ToStringSerializer<short>
    {
        /// <summary>
        /// Converts a string to a short.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted short.</returns>
        protected override short StringToType(ITypeDescriptorContext context,
                                              CultureInfo culture,
                                              string input)
        {
            return short.Parse(input, culture);
        }
    }

    /// <summary>
    /// Converts a long to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(long), "long")]
    [Preserve(AllMembers = true)]
    public class Int64Converter : ToStringSerializer<long>
    {
        /// <summary>
        /// Converts a string to a long.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted long.</returns>
        protected override long StringToType(ITypeDescriptorContext context,
                                             CultureInfo culture,
                                             string input)
        {
            return long.Parse(input, culture);
        }
    }

    /// <summary>
    /// Converts a UInt32 to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(uint), "uint")]
    [Preserve(AllMembers = true)]
    public class UInt32Converter : ToStringSerializer<uint>
    {
        /// <summary>
        /// Converts a string to a UInt32.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted UInt32.</returns>
        protected override uint StringToType(ITypeDescriptorContext context,
                                             CultureInfo culture,
                                             string input)
        {
            return uint.Parse(input, culture);
        }
    }

    /// <summary>
    /// Converts a ushort to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(ushort), "ushort")]
    [Preserve(AllMembers = true)]
    public class UInt16Converter : ToStringSerializer<ushort>
    {
        /// <summary>
        /// Converts a string to a ushort.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted ushort.</returns>
        protected override ushort StringToType(ITypeDescriptorContext context,
                                               CultureInfo culture,
                                               string input)
        {
            return ushort.Parse(input, culture);
        }
    }

    /// <summary>
    /// Converts a UInt64 to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(ulong), "ulong")]
    [Preserve(AllMembers = true)]
    public class UInt64Converter : ToStringSerializer<ulong>
    {
        /// <summary>
        /// Converts a string to a UInt64.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted UInt64.</returns>
        protected override ulong StringToType(ITypeDescriptorContext context,
                                              CultureInfo culture,
                                              string input)
        {
            return ulong.Parse(input, culture);
        }
    }

    /// <summary>
    /// Converts a byte to/from a string.
    /// </summary>
    [ExportTypeConverter(typeof(byte), "byte")]
    [Preserve(AllMembers = true)]
    public class ByteConverter : ToStringSerializer<byte>
    {
        /// <summary>
        /// Converts a string to a byte.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>The converted byte.</returns>
        protected override byte StringToType(ITypeDescriptorContext context,
                                             CultureInfo culture,
                                             string input)
        {
            return byte.Parse(input, culture);
        }
    }
}
