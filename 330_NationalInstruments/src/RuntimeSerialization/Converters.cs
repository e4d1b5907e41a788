/*
 * Provides the converters that turn UI property values into strings and back, one class per value
 * type, each tagged with ExportTypeConverter naming the type it handles and, for most, a string
 * name. Most classes specialize a generic base by overriding StringToType for parsing and, in the
 * TwoWaySerializer subclasses, TypeToString for formatting; the enum converters add no members,
 * and two plain TypeConverter subclasses wrap a string inside an image object. A few converters
 * also carry static helpers that map the SM enums onto their WPF counterparts. Only the two
 * Precision serializers keep state: a TypeConverter looked up once and then reused. The geometry
 * and collection converters always parse and format with the invariant culture, while the sbyte,
 * complex and precision converters use the culture they are handed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using Foundation;
using System.Windows.Media.TextFormatting;
using NationalInstruments.Core;
using NationalInstruments.Controls;

namespace NationalInstruments.RuntimeSerialization
{
    /// <summary>
    /// Only the parse direction is overridden here; sbyte.Parse throws OverflowException for text
    /// outside -128 to 127 and FormatException for text that is not a number.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SByte), "sbyte")]
    public class SByteConverter : ToStringSerializer<sbyte>
    {
        protected override sbyte StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // The culture acts as the IFormatProvider, so the sign symbols and the allowed
            // whitespace follow that culture.
            return sbyte.Parse(input, culture);
        }
    }

    /// <summary>
    /// Parses with bool.Parse, which ignores case and surrounding whitespace, so " true " and
    /// "TRUE" both give true; the culture argument is not used.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(Boolean), "bool")]
    public class BooleanConverter : ToStringSerializer<bool>
    {   
        protected override bool StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // Any text other than a form of True or False throws FormatException.
            return bool.Parse(input);
        }
    }

    /// <summary>
    /// Parsing is left entirely to SMPoint.Parse, which receives neither the context nor the
    /// culture.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMPoint), "SMPoint")]
    public class SMPointConverter : ToStringSerializer<SMPoint>
    {   
        protected override SMPoint StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            return SMPoint.Parse(input);
        }
    }

    /// <summary>
    /// As with SMPoint, the text goes to SMSize.Parse without the culture.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMSize), "SMSize")]
    public class SMSizeConverter : ToStringSerializer<SMSize>
    {
        protected override SMSize StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            return SMSize.Parse(input);
        }
    }

    /// <summary>
    /// Both directions build a new parser or generator on every call, so no state is shared between
    /// conversions.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMPathGeometry), "PathGeometry")]
    public class PathGeometryConverter : TwoWaySerializer<SMPathGeometry>
    {   
        protected override SMPathGeometry StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            return new PathDescriptionParser().ParsePathGeometry(input);
        }

        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, SMPathGeometry input)
        {
            return new PathDescriptionGenerator().GeneratePathDescription(input);
        }
    }

    /// <summary>
    /// This and the other empty EnumSerializer subclasses add nothing of their own; the attribute
    /// alone ties the generic base to the enum type named in it.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(HorizontalAlignment), "HorizontalAlignment")]
    public class HorizontalAlignmentConverter : EnumSerializer<HorizontalAlignment>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(VerticalAlignment), "VerticalAlignment")]
    public class VerticalAlignmentConverter : EnumSerializer<VerticalAlignment>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMHorizontalAlignment), "SMHorizontalAlignment")]
    public class SMHorizontalAlignmentConverter : EnumSerializer<SMHorizontalAlignment>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMVerticalAlignment), "SMVerticalAlignment")]
    public class SMVerticalAlignmentConverter : EnumSerializer<SMVerticalAlignment>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(TextWrapping), "TextWrapping")]
    public class TextWrappingConverter : EnumSerializer<TextWrapping>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(Stretch), "Stretch")]
    public class StretchConverter : EnumSerializer<Stretch>
    {
    }

    /// <summary>
    /// Beyond the enum conversion, ToStretch maps SMStretch onto the WPF Stretch member with the
    /// same name.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMStretch), "SMStretch")]
    public class SMStretchConverter : EnumSerializer<SMStretch>
    {
        /// <summary>
        /// Each of the four named SMStretch values has its own case; a value outside them, such as
        /// one cast from an integer, reaches the fallback below.
        /// </summary>
        public static Stretch ToStretch(SMStretch value)
        {
            switch(value)
            {
                case SMStretch.None: return Stretch.None;
                case SMStretch.Uniform: return Stretch.Uniform;
                case SMStretch.UniformToFill: return Stretch.UniformToFill;
                case SMStretch.Fill: return Stretch.Fill;
            }
            // Values matched by no case become Stretch.None, so no input makes this method throw.
            return Stretch.None;
        }
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMStretchDirection), "SMStretchDirection")]
    public class SMStretchDirectionConverter : EnumSerializer<SMStretchDirection>
    {
        /// <summary>
        /// Maps the three named SMStretchDirection values onto the WPF StretchDirection members
        /// with the same names.
        /// </summary>
        public static StretchDirection ToStretchDirection(SMStretchDirection value)
        {
            switch (value)
            {
                case SMStretchDirection.UpOnly: return StretchDirection.UpOnly;
                case SMStretchDirection.DownOnly: return StretchDirection.DownOnly;
                case SMStretchDirection.Both: return StretchDirection.Both;
            }
            // Unmatched values become StretchDirection.Both, unlike ToStretch, which falls back to
            // None.
            return StretchDirection.Both;
        }
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMTextDisplayMode), "SMTextDisplayMode")]
    public class SMTextDisplayModeConverter : EnumSerializer<SMTextDisplayMode>
    {
    }

    /// <summary>
    /// Only strings are supported in both directions: reading wraps the string in a new
    /// EmbeddedDrawingImage, and writing returns its ImageData.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(EmbeddedDrawingImage), "EmbeddedDrawingImage")]
    public class EmbeddedDrawingImageConverter : TypeConverter
    {
        // Overrides the CanConvertFrom method of TypeConverter.
        // The ITypeDescriptorContext interface provides the context for the
        // conversion. Typically, this interface is used at design time to 
        // provide information about the design-time container.
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        // Overrides the CanConvertTo method of TypeConverter.
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        // Overrides the ConvertFrom method of TypeConverter.
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // The whole string goes to the constructor unchanged; no validation happens at
                // this point.
                return new EmbeddedDrawingImage((string)value);
            }
            return base.ConvertFrom(context, culture, value);
        }

        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is EmbeddedDrawingImage)
            {
                // The instance check comes before the cast, so a value of another type falls
                // through to the base implementation instead of throwing InvalidCastException.
                return ((EmbeddedDrawingImage)value).ImageData;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Has the same shape as EmbeddedDrawingImageConverter but creates SMEmbeddedImageSource and
    /// reads its ImageData.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMEmbeddedImageSource), "SMEmbeddedImageSource")]
    public class SMEmbeddedImageSourceConverter : TypeConverter
    {
        // Overrides the CanConvertFrom method of TypeConverter.
        // The ITypeDescriptorContext interface provides the context for the
        // conversion. Typically, this interface is used at design time to 
        // provide information about the design-time container.
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        // Overrides the CanConvertTo method of TypeConverter.
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        // Overrides the ConvertFrom method of TypeConverter.
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Any string, including an empty one, goes straight to the SMEmbeddedImageSource
                // constructor.
                return new SMEmbeddedImageSource((string)value);
            }
            return base.ConvertFrom(context, culture, value);
        }

        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is SMEmbeddedImageSource)
            {
                return ((SMEmbeddedImageSource)value).ImageData;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Converts SMScrollBarVisibility even though its exported name is "ScrollBarVisibility".
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMScrollBarVisibility), "ScrollBarVisibility")]
    public class ScrollBarVisibilityConverter : EnumSerializer<SMScrollBarVisibility>
    {
    }


    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(LineStyle), "LineStyle")]
    public class LineStyleConverter : EnumSerializer<LineStyle>
    {
    }

    /// <summary>
    /// Expects text of the form "TypeName;AssemblyName", for example "MyNs.Widget;MyAssembly";
    /// anything after a second ';' is ignored.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(Type), "SystemType")]
    public class SystemTypeSerializer : ToStringSerializer<Type>
    {
        protected override Type StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {            
            Type retval = null;
            // The input must contain at least one ';', because index 1 is read on the next line.
            string[] splitStr = input.Split(new char[] { ';' });
            // Assembly.Load resolves the assembly by name and throws if it cannot be found.
            Assembly type = Assembly.Load(splitStr[1]);
            if (type != null)
            {
                // Assembly.GetType returns null for a name it does not know, so the method can
                // return null without an error.
                retval = type.GetType(splitStr[0]);
            }

            return retval;
        }
    }

    /// <summary>
    /// Despite its class name, this converts GuidelineItemSizeMode, the type named in the
    /// attribute.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(GuidelineItemSizeMode), "GuidelineItemSizeMode")]
    public class TabStopItemSizeModeConverter : EnumSerializer<GuidelineItemSizeMode>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(GuidelineItemPositionMode), "GuidelineItemPositionMode")]
    public class GuidelineItemPositionModeConverter : EnumSerializer<GuidelineItemPositionMode>
    {
    }

    /// <summary>
    /// Converts a dictionary from a string in the format "key"="value","key"="value","key"="value" to a Dictionary of keys and values.
    /// </summary>
    [global::Foundation.Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(Dictionary<string, string>), "Dictionary<string, string>")]
    public class DictionaryOfStringConverter : TwoWaySerializer<Dictionary<string, string>>
    {
        /// <summary>
        /// Walks the input with one shared index: read a quoted key, require '=', read a quoted
        /// value, then require ',' if any text is left. An empty input skips the loop and gives an
        /// empty dictionary.
        /// </summary>
        protected override Dictionary<string, string> StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
        {
            var dictionary = new Dictionary<string, string>();
            
            var index = 0;

            // Each pass consumes exactly one key="value" pair. ReadNextString leaves the index
            // just past the closing quote of what it read.
            while (index < input.Length)
            {
                var key = ReadNextString(input, ref index);
                
                // making sure the equal sign is attached to the key
                if (input[index] != '=')
                {
                    throw new System.NotSupportedException(string.Format(CultureInfo.InvariantCulture,
                        "Error reading string dictionary: The key {0} is followed by '{1}' instead of '='", key, input[index]));
                }
                // Steps over the '=' so that the value read next starts on its opening quote.
                index++;

                var value = ReadNextString(input, ref index);
                // The indexer is used rather than Add, so a key that appears twice keeps its last
                // value instead of throwing.
                dictionary[key] = value;
                
                // The comma is checked only while text remains, so the last pair needs no trailing
                // separator.
                if (index < input.Length)
                {
                    // reading the separating comma between the current value and the next key
                    if (input[index] != ',')
                    {
                        throw new System.NotSupportedException(string.Format(CultureInfo.InvariantCulture,
                            "Error reading string dictionary: The value {0} is followed by '{1} instead of ','", value, input[index]));
                    }
                    index++;
                }

            }

            return dictionary;
        }
        
        /// <summary>
        /// Reads one quoted string that starts at index, where a doubled quote stands for a literal
        /// quote. It returns the unescaped content and moves index past the closing quote. Example:
        /// for "a""b" starting at 0, the quote at 2 is followed by another, so the search resumes
        /// after it; the quote at 5 ends the string, giving length 4, content a""b and result a"b.
        /// </summary>
        private string ReadNextString(string input, ref int index)
        {
            var start = index;
            var length = 0;
            
            if (input[index] != '\"')
            {
                throw new System.NotSupportedException(string.Format(CultureInfo.InvariantCulture,
                    "Error reading string dictionary: String at index {0} should start with quote but starts with '{1}' instead", index, input[index]));
            }
            var terminate = false;

            // so input is something like "abc""abc=abc"=""abc""

            do
            {
                // The search starts one past index, so the opening quote, or the second quote of a
                // pair just skipped, is never found again.
                var temp = input.IndexOf('\"', index + 1);
            
                if (temp == -1)
                {
                    throw new System.NotSupportedException(string.Format(CultureInfo.InvariantCulture,
                        "Error reading string dictionary: String at index {0} doesn't end with a quote", index));
                }

                // ""abc""abc=abc""abc""
                if (input.Length - 1 == temp || input[temp + 1] != '\"')
                {
                    // Length counts only the characters between the opening and closing quotes,
                    // leaving out both quotes.
                    length = temp - start - 1;
                    terminate = true; // we got a single quote, so we reached the end of the string.
                }
                else
                {
                    // Moves index onto the second quote of the pair, so the next search starts
                    // after the pair and skips it as escaped content.
                    index = temp + 1;
                }
            } while (!terminate);

            // The slice still holds its doubled quotes; they are collapsed only by UnEscapeString.
            var str = input.Substring(start + 1, length);
            
            // The 2 accounts for the opening and closing quotes. For "ab" at start 0, length is 2
            // and index becomes 4, the character after the closing quote.
            index = start + length + 2; // setting the index past the closing quote of the current str so the continue parsing will work.
            
            // Every quote in the slice is part of a doubled pair, because a single quote would
            // have ended the scan, so this replacement restores the original text exactly.
            return UnEscapeString(str);
        }

        /// <summary>
        /// Writes each entry as "key"="value" with its quotes doubled, joined by commas, which is
        /// the format StringToType reads. Entries come out in the dictionary's key enumeration
        /// order.
        /// </summary>
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, Dictionary<string, string> input)
        {
            // The early return matters because the comma removal below would otherwise act on an
            // empty builder; an empty string parses back into an empty dictionary.
            if (!input.Any())
            {
                return string.Empty;
            }
            
            var sb = new StringBuilder();

            // Every entry is followed by a comma, and only the last one is removed after the loop.
            foreach (var key in input.Keys)
            {
                sb.Append('\"');
                sb.Append(EscapeString(key));
                sb.Append('\"');
                sb.Append('=');
                sb.Append('\"');
                sb.Append(EscapeString(input[key]));
                sb.Append('\"');
                sb.Append(',');
            }

            // Removes the suffix comma
            sb.Remove(sb.Length - 1, 1);

            // Example: one entry a -> x"y gives "a"="x""y".
            return sb.ToString();
        }
        
        /// <summary>
        /// Must stay the exact inverse of UnEscapeString, because StringToType relies on doubled
        /// quotes to tell content from the closing quote.
        /// </summary>
        private string EscapeString(string input)
        {
            return input.Replace("\"", "\"\""); // Takes a string like abc"abd"asd"a"sd"asd and make it abc""abd""asd""a""sd""asd
        }

        /// <summary>
        /// Applied only to the content between the quotes, after ReadNextString has found the
        /// string's end.
        /// </summary>
        private string UnEscapeString(string input)
        {
            return input.Replace("\"\"", "\""); // Takes a string like abc""abd""asd""a""sd""asd and make it abc"abd"asd"a"sd"asd
        }
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SizingDirections), "SizingDirections")]
    public class SizingDirectionsConverter : EnumSerializer<SizingDirections>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(WindowTitleOption), "WindowTitleOption")]
    public class WindowTitleOptionConverter : EnumSerializer<WindowTitleOption>
    {
    }

    /// <summary>
    /// Converts SMTextAlignment under the exported name "TextAlignment" and also offers static
    /// mappings to and from WPF TextAlignment.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMTextAlignment), "TextAlignment")]
    public class SMTextAlignmentConverter : EnumSerializer<SMTextAlignment>
    {
        /// <summary>
        /// Each of the four named values maps to the WPF member of the same name, and any other
        /// value becomes Left.
        /// </summary>
        public static TextAlignment ToTextAlignment(SMTextAlignment value)
        {
            switch (value)
            {
                case SMTextAlignment.Left: return TextAlignment.Left;
                case SMTextAlignment.Right: return TextAlignment.Right;
                case SMTextAlignment.Center: return TextAlignment.Center;
                case SMTextAlignment.Justify: return TextAlignment.Justify;                
                default: return TextAlignment.Left;
            }            
        }
        
        /// <summary>
        /// This is the inverse of ToTextAlignment for the four named values, and it also falls back
        /// to Left.
        /// </summary>
        public static SMTextAlignment FromTextAlignment(TextAlignment value)
        {
            switch (value)
            {
                case TextAlignment.Left: return SMTextAlignment.Left;
                case TextAlignment.Right: return SMTextAlignment.Right;
                case TextAlignment.Center: return SMTextAlignment.Center;
                case TextAlignment.Justify: return SMTextAlignment.Justify;                
                default: return SMTextAlignment.Left;
            }            
        }
    }
    
    /// <summary>
    /// Parsing goes through whatever TypeConverter TypeDescriptor reports for PrecisionDateTime,
    /// while formatting uses the "O" format with the given culture.
    /// </summary>
    [ExportTypeConverter(typeof(PrecisionDateTime), "PrecisionDateTime")]
    public class PrecisionDateTimeSerializer : TwoWaySerializer<PrecisionDateTime> 
    {
        /// <summary>
        /// Filled on the first parse and then reused by later calls on the same instance.
        /// </summary>
        private TypeConverter _commonPrecisionDateTimeConverter = null;
        
        protected override PrecisionDateTime StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // The null-coalescing assignment queries TypeDescriptor only while the field is still
            // null.
            _commonPrecisionDateTimeConverter = _commonPrecisionDateTimeConverter ?? TypeDescriptor.GetConverter(typeof(PrecisionDateTime));
            if (_commonPrecisionDateTimeConverter != null)
            {
                return (PrecisionDateTime)_commonPrecisionDateTimeConverter.ConvertFromString(context, culture, input);
            }
            throw new InvalidOperationException("Unable to find a TypeConverter for PrecisionDateTime.");
        }
        
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, PrecisionDateTime input)
        {
            // The same culture should be used for reading back, because it is also passed to
            // ConvertFromString.
            return input.ToString("O", culture);
        }
    }
    
    /// <summary>
    /// Mirrors PrecisionDateTimeSerializer, but for PrecisionTimeSpan and with the "g" format.
    /// </summary>
    [ExportTypeConverter(typeof(PrecisionTimeSpan), "PrecisionTimeSpan")]
    public class PrecisionTimeSpanSerializer : TwoWaySerializer<PrecisionTimeSpan> 
    {
        private TypeConverter _commonPrecisionTimeSpanConverter = null;
        
        protected override PrecisionTimeSpan StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // The converter is looked up once and then reused, in the same way as in the date-time
            // serializer.
            _commonPrecisionTimeSpanConverter = _commonPrecisionTimeSpanConverter ?? TypeDescriptor.GetConverter(typeof(PrecisionTimeSpan));
            if (_commonPrecisionTimeSpanConverter != null)
            {
                return (PrecisionTimeSpan)_commonPrecisionTimeSpanConverter.ConvertFromString(context, culture, input);
            }
            throw new InvalidOperationException("Unable to find a TypeConverter for PrecisionTimeSpan.");
        }
        
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, PrecisionTimeSpan input)
        {
            // The "g" format string and the culture are passed straight to
            // PrecisionTimeSpan.ToString.
            return input.ToString("g", culture);
        }
    }
    
    /// <summary>
    /// Both directions use the supplied culture, so text written under one culture must be read
    /// back with the same one.
    /// </summary>
    [ExportTypeConverter(typeof(ComplexSingle), "ComplexSingle")]
    public class ComplexSingleSerializer : TwoWaySerializer<ComplexSingle> 
    {
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, ComplexSingle input)
        {
            return input.ToString("r", culture);
        }

        protected override ComplexSingle StringToType(ITypeDescriptorContext context, CultureInfo culture,string input)
        { 
            return ComplexSingle.Parse(input, culture);
        }
    }
    
    /// <summary>
    /// Same pattern as ComplexSingleSerializer: format with "r", and parse with the same culture.
    /// </summary>
    [ExportTypeConverter(typeof(ComplexDouble), "ComplexDouble")]
    public class ComplexDoubleSerializer : TwoWaySerializer<ComplexDouble> 
    {
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, ComplexDouble input)
        {
            return input.ToString("r", culture);
        }

        protected override ComplexDouble StringToType(ITypeDescriptorContext context, CultureInfo culture,string input)
        { 
            return ComplexDouble.Parse(input, culture);
        }
    }

    /// <summary>
    /// Two forms are accepted: text starting with '#' is read as a hex color, and any other text is
    /// treated as the name of a static property on Brushes.
    /// </summary>
    [ExportTypeConverter(typeof(Brush), "Brush")]
    public class BrushConverter : Deserializer<Brush>
    {
        protected override Brush StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            string fillStr = input;
            // The ordinal comparison keeps the '#' test independent of the current culture.
            if (fillStr.StartsWith("#", StringComparison.Ordinal))
            {
                // Relies on ColorRegex putting each hex byte in its own capture of group 2.
                Match m = SolidColorBrushConverter.ColorRegex.Match(fillStr);
                if (m.Success)
                {
                    // The array size follows the number of captures, so the count decides between
                    // RGB and ARGB below.
                    Byte[] rgba = new Byte[m.Groups[2].Captures.Count];
                    SolidColorBrush retValue = null;
                    for (int i = 0; i < m.Groups[2].Captures.Count; ++i)
                    {
                        // Parses each two-digit capture as hex; for example "80" becomes 128 and
                        // "FF" becomes 255.
                        rgba[i] = Byte.Parse(m.Groups[2].Captures[i].Value, NumberStyles.HexNumber, culture);
                    }

                    // Three bytes give an opaque color with alpha 255; for example captures FF,
                    // 00, 00 give opaque red.
                    if (rgba.Length == 3)  // RGB
                    {
                        retValue = new SolidColorBrush(Color.FromArgb(255, rgba[0], rgba[1], rgba[2]));
                    }
                    else if (rgba.Length == 4) // ARGB
                    {
                        retValue = new SolidColorBrush(Color.FromArgb(rgba[0], rgba[1], rgba[2], rgba[3]));
                    }
                    // With four bytes the first one is alpha, so 80, FF, 00, 00 gives
                    // half-transparent red; any other capture count leaves retValue null.
                    return retValue;
                }
                // A '#' string that the regex does not match gives null rather than an exception.
                return null;
            }
            // The helper looks the text up among the public static properties of Brushes, and its
            // result is cast to Brush.
            return (Brush)NationalInstruments.Core.ReflectionHelpers.MatchPublicStaticProperty(typeof(Brushes), fillStr);
        }
    }
    
    /// <summary>
    /// Converter for the ImageSource type. We need to support two string input formats:
    /// 1. {imageURI}
    /// 2. {imageKey},,,{imageURI}
    /// </summary>
    [ExportTypeConverter(typeof(ImageSource))]
    public class ImageSourceConverter : Deserializer<ImageSource>
    {
        /// <summary>
        /// Only the URI part is used: in "logo,,,Images/logo.png" the split gives two parts and
        /// "Images/logo.png" is loaded; text with no ",,," is used whole.
        /// </summary>
        protected override ImageSource StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // StringSplitOptions.None keeps empty parts, so ",,,x" still puts the URI at index 1;
            // parts after index 1 are ignored.
            string[] fillStr = input.Split(new string[] {",,,"}, StringSplitOptions.None);
           
            BitmapImage retValue = new BitmapImage();
            // BitmapImage needs its UriSource set between BeginInit and EndInit; EndInit then
            // starts loading from that URI.
            retValue.BeginInit();
            // UriKind.Relative makes the Uri constructor throw UriFormatException for an absolute
            // URI string.
            retValue.UriSource = new Uri(fillStr.Length > 1 ? fillStr[1] : fillStr[0], UriKind.Relative);
            retValue.EndInit();
            return retValue;
        }
    }

    /// <summary>
    /// Values may be separated by spaces, commas or both, and they are always written back as
    /// comma-space lists.
    /// </summary>
    [ExportTypeConverter(typeof(DoubleCollection))]
    public class DoubleCollectionConverter : TwoWaySerializer<DoubleCollection>
    {
        protected override DoubleCollection StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // RemoveEmptyEntries collapses runs of separators, so "1, 2  3" gives 1, 2 and 3, and
            // an empty input gives an empty collection.
            string[] doubleValues = input.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            DoubleCollection retVal = new DoubleCollection();
            foreach(string doubleStr in doubleValues)
            {
                // The invariant culture is used rather than the culture argument, so '.' is always
                // the decimal point.
                double newDouble = double.Parse(doubleStr, CultureInfo.InvariantCulture);
                retVal.Add(newDouble);
            }

            return retVal;
        }

        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, DoubleCollection input)
        {
            // The ", " separator is one that StringToType splits on, so the output parses back
            // into the same values.
            return string.Join(", ", input.Select(n => n.ToString(CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>
    /// Reads and writes "X, Y" using the invariant culture.
    /// </summary>
    [ExportTypeConverter(typeof(Point))]
    public class PointConverter : TwoWaySerializer<Point>
    {
        protected override Point StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // Only a comma separates the parts, so "1.5, 2" gives "1.5" and " 2"; double.Parse
            // accepts the leading space by default.
            string[] splitStr = input.Split(',');
            if (splitStr.Length == 2)
            {
                return new Point(double.Parse(splitStr[0], CultureInfo.InvariantCulture), double.Parse(splitStr[1], CultureInfo.InvariantCulture));
            }
            // Any part count other than two gives the default point (0,0) without an error.
            return new Point();
        }

        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, Point input)
        {
            // Writes the same "X, Y" format that StringToType reads.
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", input.X, input.Y);
        }
    }

    /// <summary>
    /// Reads and writes "X, Y, Width, Height"; a negative width or height makes the Rect
    /// constructor throw.
    /// </summary>
    [ExportTypeConverter(typeof(Rect))]
    public class RectConverter : TwoWaySerializer<Rect>
    {
        protected override Rect StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            string[] splitStr = input.Split(',');
            if (splitStr.Length == 4)
            {
                return new Rect(double.Parse(splitStr[0], CultureInfo.InvariantCulture), double.Parse(splitStr[1], CultureInfo.InvariantCulture), double.Parse(splitStr[2], CultureInfo.InvariantCulture), double.Parse(splitStr[3], CultureInfo.InvariantCulture));
            }
            // Any part count other than four gives the default Rect without an error.
            return new Rect();
        }

        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, Rect input)
        {
            return string.Format(CultureInfo.InvariantCulture,
                "{0}, {1}, {2}, {3}", input.X, input.Y, input.Width, input.Height);
        }
    }

    /// <summary>
    /// Reads and writes "Width, Height"; a negative value makes the Size constructor throw
    /// ArgumentException.
    /// </summary>
    [ExportTypeConverter(typeof(Size))]
    public class SizeConverter : TwoWaySerializer<Size>
    {
        protected override Size StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            string[] splitStr = input.Split(',');
            // Any part count other than two gives a 0 by 0 Size.
            if (splitStr.Length == 2)
            {
                return new Size(double.Parse(splitStr[0], CultureInfo.InvariantCulture), double.Parse(splitStr[1], CultureInfo.InvariantCulture));
            }
            return new Size();
        }

        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, Size input)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", input.Width, input.Height);
        }
    }

    /// <summary>
    /// Looks only among the installed system font families, comparing Source exactly and with case
    /// sensitivity.
    /// </summary>
    [ExportTypeConverter(typeof(FontFamily))]
    public class FontFamilySerializer : ToStringSerializer<FontFamily>
    {
        protected override FontFamily StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // First throws InvalidOperationException when no installed family's Source equals the
            // input.
            return Fonts.SystemFontFamilies.First(family => family.Source == input);
        }
    }

    /// <summary>
    /// Resolves names such as "Bold" through the public static properties of FontWeights, using the
    /// shared reflection helper.
    /// </summary>
    [ExportTypeConverter(typeof(FontWeight))]
    public class FontWeightSerializer : ToStringSerializer<FontWeight>
    {
        protected override FontWeight StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // Casting the helper's result unboxes it into FontWeight, so a null result would throw
            // NullReferenceException.
            return (FontWeight)NationalInstruments.Core.ReflectionHelpers.MatchPublicStaticProperty(typeof(FontWeights), input);
        }
    }

    /// <summary>
    /// Same lookup as FontWeightSerializer, but on FontStyles, with the same unboxing cast.
    /// </summary>
    [ExportTypeConverter(typeof(FontStyle))]
    public class FontStyleSerializer : ToStringSerializer<FontStyle>
    {
        protected override FontStyle StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            return (FontStyle)NationalInstruments.Core.ReflectionHelpers.MatchPublicStaticProperty(typeof(FontStyles), input);
        }
    }

    /// <summary>
    /// Same lookup on FontStretches, with the same cast of the helper's result.
    /// </summary>
    [ExportTypeConverter(typeof(FontStretch))]
    public class FontStretchSerializer : ToStringSerializer<FontStretch>
    {
        protected override FontStretch StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            return (FontStretch)NationalInstruments.Core.ReflectionHelpers.MatchPublicStaticProperty(typeof(FontStretches), input);
        }
    }
}
