using System;
using System.Collections.Generic;
using System.Globalization;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provider for json serialization methods that relate to data type serialization common to any use of Json.
    /// </summary>
    public static class JsonModelDataTypeSerializer
    {
        /// <summary>
        /// Serializes the given value of the given type into Json.
        /// </summary>
        public static JsonValue SerializeValue(object value, ValriTor type)
        {
            // Array types are tested first, so an array of clusters or booleans never falls
            // through to the scalar branches below.
            if (type.IsArray())
            {
                // Only a one-dimensional array whose element type is a cluster takes the cluster
                // path; clusters in arrays of two or more dimensions go to the generic array
                // serializer.
                if (type.IsArrayOfType(x => x.IsCluster(), 1))
                {
                    // This is a 1D array of clusters
                    return SerializeArray1DCluster(value, type);
                }
                // The cast assumes the value is a .NET Array whenever the type says array; any
                // other object throws InvalidCastException here rather than NotSupportedException.
                return SerializeArray((Array)value, type);
            }

            if (type.IsBoolean())
            {
                return SerializeBoolean((bool)value);
            }

            if (type.IsNumeric())
            {
                // Numbers reached through this entry point always use the JavaScript model
                // settings, so they never get the HTML object wrapping that HtmlSerializeNumeric
                // applies.
                return SerializeNumericValue(value, type, JsonModelSerializerSettings.DefaultSettings);
            }

            if (type.IsPath())
            {
                return SerializePath((NIPath)value, JsonModelSerializerSettings.DefaultSettings);
            }

            if (type.IsString())
            {
                return SerializeString((string)value);
            }
            
            if (type.IsTimestamp())
            {
                // This overload ignores the generation target, so a timestamp reached here never
                // gets the DateTime('...', 'UTC') string form used for HTML generation.
                return SerializePrecisionDateTime((PrecisionDateTime)value); 
            }

            if (type.IsCluster())
            {
                ICluster cluster = (ICluster)value;
                return SerializeCluster(cluster, type);
            }

            // A typedef is only handled when its value is a TagRefnum; any other typedef value
            // falls on to the waveform test and then to the exception.
            if (type.IsTypedef())
            {
                if (value is TagRefnum)
                {
                    TagRefnum tag = (TagRefnum)value;
                    // A tag refnum is written as its plain string value, so the receiver cannot
                    // tell it apart from an ordinary string.
                    return SerializeString(tag.Value);
                }
            }

            if (type.IsAnalogWaveform())
            {
                return SerializeWaveform(value, type);
            }

            // Reaching this point means no branch above claimed the type, including a typedef
            // whose value is not a TagRefnum.
            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Can't serialize data of type {0}", type));
        }

        /// <summary>
        /// Serializes the numeric value type for a run page.
        /// </summary>
        public static void SerializeNumericValueType(string runPageKey, NationalInstruments.DataTypes.ValriTor valueType, HtmlControlBuilder builder, JsonModelSerializerSettings settings)
        {
            // The JavaScript model gets the full serialized type under "valriTor" and never sets
            // runPageKey; the run page keys below are only written for the other targets.
            if (settings.Target == GenerationTarget.JavaScriptModel)
            {
                builder["valriTor"] = SerializeValriTor(valueType);
            }
            else if (valueType.IsInteger())
            {
                builder[runPageKey] = "integer";
                // The word length is the lower-cased name of the type kind, so renaming a kind
                // changes the string sent to the page.
                builder["wordLength"] = valueType.GetKind().ToString().ToLowerInvariant();
            }
            else if (valueType.IsDouble() || valueType.IsSingle())
            {
                // Types that are not integer, double, single or complex write nothing, leaving
                // runPageKey unset on the builder.
                builder[runPageKey] = "floatingPoint";
            }
            else if (valueType.IsComplex())
            {
                builder[runPageKey] = "complex";
            }
        }

        /// <summary>
        /// Serializes a WPF SMOrientation
        /// </summary>
        public static JsonValue SerializeSMOrientation(SMOrientation orientation)
        {
            return orientation.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Serializes a WPF SMOrientation as a legacy scale position e.g. left, right.
        /// </summary>
        public static JsonValue SerializeScalePosition(SMOrientation orientation)
        {
            // Only Vertical maps to "near"; Horizontal and every other orientation value map to
            // "far".
            if (orientation == SMOrientation.Vertical)
            {
                return "near";
            }

            return "far";
        }

        /// <summary>
        /// Serializes a WPF SMThickness.
        /// </summary>
        public static JsonValue SerializePlotAreaMargin(SMThickness thickness)
        {
            return ControlsJsonDataTypeSerializer.SerializePlotAreaMargin(thickness);
        }

        /// <summary>
        /// Serialize a table index (row,column) to a string representation for legacy reasons.
        /// </summary>
        public static JsonValue SerializeTableIndex(TableIndex index)
        {
            // Invalid is written as an empty string and any other index as "row,column", for
            // example row 2 and column 5 give "2,5"; the invariant culture keeps the separator
            // stable across locales.
            return index == TableIndex.Invalid ? string.Empty : string.Format(CultureInfo.InvariantCulture, "{0},{1}", index.RowIndex, index.ColumnIndex);
        }

        /// <summary>
        /// Serialize a row/column count to a string representation for legacy reasons.
        /// </summary>
        public static JsonValue SerializeArrayRowsAndColumns(int rows, int columns)
        {
            // For example 3 rows and 4 columns give "3,4".
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", rows, columns);
        }

        /// <summary>
        /// Serializes the given SMStretch to a string value.
        /// </summary>
        public static JsonValue SerializeSMStretch(SMStretch stretch)
        {
            return stretch.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Serializes the given value into the Json format.
        /// </summary>
        /// <param name="value">The double value to serialize.</param>
        /// <returns>Returns the serialized value as a Json value.</returns>
        public static JsonValue SerializeDouble(double value)
        {
            return JsonDataTypeSerializer.SerializeDouble(value);
        }

        /// <summary>
        /// Serializes the given value into the Json format.
        /// </summary>
        /// <param name="value">The integer value to serialize.</param>
        /// <returns>Returns the serialized value as a Json value.</returns>
        public static JsonValue SerializeInt(int value)
        {
            return JsonDataTypeSerializer.SerializeInt(value);
        }

        /// <summary>
        /// Serializes the string value to Json.
        /// </summary>
        /// <param name="value">The string value to serialize.</param>
        /// <returns>Serialized string value.</returns>
        public static JsonValue SerializeString(string value)
        {
            return JsonDataTypeSerializer.SerializeString(value);
        }

        /// <summary>
        /// Converts non finite values to their IEEE 754 names.
        /// </summary>
        /// <param name="value">Double value to convert.</param>
        /// <returns>Infinity or NaN for invalid double values. Null for valid values.</returns>
        private static string ConvertInfNaNToString(double value)
        {
            // Infinity, -Infinity and NaN are not valid JSON numbers, so they are written as their
            // names instead.
            if (double.IsPositiveInfinity(value))
            {
                return "Infinity";
            }
            if (double.IsNegativeInfinity(value))
            {
                return "-Infinity";
            }
            if (double.IsNaN(value))
            {
                return "NaN";
            }
            // Null means the value is finite and the caller should write it as a number.
            return null;
        }

        /// <summary>
        /// Serializes the complex value into Json.
        /// </summary>
        /// <param name="value">The complex value to serialize.</param>
        /// <param name="valueType">The type of number to serialize.</param>
        /// <returns>The serialized complex value in Json format.</returns>
        public static JsonValue SerializeComplex(object value, ValriTor valueType)
        {
            return JsonDataTypeSerializer.SerializeComplex(value, valueType);
        }

        /// <summary>
        /// Serializes the boolean value into Json.
        /// </summary>
        /// <param name="value">The boolean value to serialize.</param>
        /// <returns>The serialized boolean value in Json format.</returns>
        public static JsonValue SerializeBoolean(bool value)
        {
            return JsonDataTypeSerializer.SerializeBoolean(value);
        }

        /// <summary>
        /// Serializes the PrecisionDateTime to the right value for json parsing in browser.
        /// </summary>
        /// <param name="value">Value to serialize.</param>
        /// <param name="settings">Settings to use in serialization.</param>
        /// <returns>Serializes PrecisionDateTime with different hacks depending on target.</returns>
        public static JsonValue SerializePrecisionDateTime(PrecisionDateTime value, JsonModelSerializerSettings settings)
        {
            if (settings.Target == GenerationTarget.HtmlGeneration)
            {
                // The value is turned into UTC first and the 'UTC' tag is added in the text, so
                // the receiver reads it the same way in any time zone; the format drops anything
                // finer than milliseconds.
                string timeString = value.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                // The result is a JSON string holding expression text, for example
                // "DateTime('2000-01-02 03:04:05.678', 'UTC')".
                return SerializeString(string.Format(CultureInfo.InvariantCulture, "DateTime('{0}', 'UTC')", timeString));
            }
            else
            {
                return SerializePrecisionDateTime(value);
            }
        }

        /// <summary>
        /// Serializes the PrecisionDateTime to the right value for json parsing in browser.
        /// </summary>
        /// <param name="value">Value to serialize.</param>
        /// <returns>Serializes PrecisionDateTime with different hacks depending on target.</returns>
        public static JsonValue SerializePrecisionDateTime(PrecisionDateTime value)
        {
            return JsonDataTypeSerializer.SerializePrecisionDateTime(value);
        }

        /// <summary>
        /// Serializes the mode value for a pointer coercion mode.
        /// </summary>
        /// <param name="mode">The value to serialize.</param>
        /// <returns>Returns the serialized value as a Json value.</returns>
        public static JsonValue SerializeCoercionMode(NumericPointerCoercionMode mode)
        {
            // This is true only for ToIntervalFromMinimum; every other coercion mode serializes as
            // false.
            return mode == NumericPointerCoercionMode.ToIntervalFromMinimum;
        }

        /// <summary>
        /// Serializes this value for a numeric pointer slide's resettable property.
        /// </summary>
        /// <param name="mode">The numeric pointer interaction mode value to serialize.</param>
        /// <returns>Returns the serialized value as a Json value.</returns>
        public static JsonValue SerializeNumericPointerInteractionMode(NumericPointerInteractionModes mode)
        {
            // This is true only for the two resettable modes; every other interaction mode
            // serializes as false.
            return mode == NumericPointerInteractionModes.ResettableOnValueChange ||
                   mode == NumericPointerInteractionModes.ResettableOnExternalValueChange;
        }

        /// <summary>
        /// Serializes the JSON value for a path.
        /// </summary>
        /// <param name="path">The DataValue path to serialize.</param>
        /// <param name="settings">The settings for serialization.</param>
        /// <returns>The serialized value.</returns>
        public static JsonValue SerializePath(NIPath path, JsonModelSerializerSettings settings)
        {
            // The settings are not used, so the path is written the same way for every target.
            return JsonDataTypeSerializer.SerializePath(path);
        }

        /// <summary>
        /// Serializes the JSON value for a path format.
        /// </summary>
        /// <param name="formatter">The DataValue path display formatter to serialize.</param>
        /// <returns>The serialized value.</returns>
        public static JsonValue SerializePathFormat(NIPathDisplayFormatter formatter)
        {
            string jsonFormat = null;
            // Only the Unix and drive-based formatters are supported; any other formatter throws
            // instead of falling back to a default.
            if (formatter == NIPathDisplayFormatter.Linux)
            {
                jsonFormat = "unix";
            }
            else if (formatter == NIPathDisplayFormatter.Windows)
            {
                jsonFormat = "windows";
            }
            else
            {
                throw new ArgumentException("Format must be Linux or Windows", nameof(formatter));
            }

            return SerializeString(jsonFormat);
        }

        /// <summary>
        /// Serializes a LEDShape.
        /// </summary>
        /// <param name="shape">The shape to serialize.</param>
        /// <returns>The value of the Bootrsap code to reference to change the shape.</returns>
        public static JsonValue SerializeLedShape(LEDShape shape)
        {
            return new JsonPrimitive(shape.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes a SwitchShape.
        /// </summary>
        /// <param name="shape">The shape to serialize.</param>
        /// <returns>The value of the string to represent the switch shape.</returns>
        public static JsonValue SerializeSwitchShape(SwitchShape shape)
        {
            return new JsonPrimitive(shape.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes a Windows visibility to Bootstrap visibility.
        /// </summary>
        /// <param name="visibility">The visibility to serialize.</param>
        /// <returns>The value of the Bootrsap code to reference to change the visibility.</returns>
        public static JsonValue SerializeWindowsVisibility(Visibility visibility)
        {
            // Hidden and Collapsed both become false, so the receiver cannot tell them apart.
            return new JsonPrimitive(visibility == Visibility.Visible);
        }

        /// <summary>
        /// Serializes an SMScrollBarVisibility.
        /// </summary>
        /// <param name="visibility">The SMScrollBarVisibility to serialize.</param>
        /// <returns>The value of the jqxScrollBarVisiblity to set the visibility.</returns>
        public static JsonValue SerializeSMScrollBarVisibility(SMScrollBarVisibility visibility)
        {
            return JsonDataTypeSerializer.SerializeScrollBarVisibility(visibility);
        }

        /// <summary>
        /// Serializes an SMVisibility.
        /// </summary>
        /// <param name="visibility">The SMVisibility to serialize.</param>
        /// <returns>The corresponding jqxScrollBarVisiblity value.</returns>
        public static JsonValue SerializeSMVisibility(SMVisibility visibility)
        {
            return JsonDataTypeSerializer.SerializeVisibility(visibility);
        }

        /// <summary>
        /// Serializes a HorizontalLocation.
        /// </summary>
        /// <param name="location">The location to serialize.</param>
        /// <returns>The value of the Bootrsap code to reference to change the location.</returns>
        public static JsonValue SerializeSpinButtonLocation(HorizontalLocation location)
        {
            return new JsonPrimitive(location.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes a mechanical action to the string passed to the javascript framework.
        /// </summary>
        public static JsonValue SerializeMechanicalAction(MechanicalAction mechanicalAction)
        {
            // The mechanical actions not listed here throw; a new action needs its own case before
            // it can be serialized.
            switch (mechanicalAction)
            {
                case MechanicalAction.SwitchWhenReleased:
                    return "switchWhenReleased";
                case MechanicalAction.SwitchUntilReleased:
                    return "switchUntilReleased";
                case MechanicalAction.SwitchWhileDragging:
                    return "switchWhileDragging";
            }

            throw new ArgumentOutOfRangeException($"Could not serialize mechanical action: {mechanicalAction}");
        }

        /// <summary>
        /// Serializes a Windows click mode enum value for elements that support it.
        /// </summary>
        /// <param name="mode">Click mode value to serialize.</param>
        /// <returns>Lowercase version of the underlying click mode.</returns>
        public static JsonValue SerializeWindowsClickMode(ClickMode mode)
        {
            return new JsonPrimitive(mode.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Determines if the specified value type is a Json Number.
        /// </summary>
        /// <param name="valueType">Type to check.</param>
        /// <returns>True if the type is a json number and false if it is not.</returns>
        public static bool IsJsonNumber(ValriTor valueType)
        {
            return JsonDataTypeSerializer.IsJsonNumber(valueType);
        }

        /// <summary>
        /// Determines determines if value is a ComplexDouble or ComplexSingle instance.
        /// </summary>
        /// <param name="value">Value to check</param>
        /// <returns>True if value is a ComplexDouble or ComplexSingle instance. Otherwise, false.</returns>
        public static bool IsComplexNumber(object value)
        {
            // Throws on a null value; the exact-type check also means that derived or
            // boxed-as-other types are not treated as complex.
            var valueType = value.GetType();

            return valueType == typeof(ComplexDouble) ||
                   valueType == typeof(ComplexSingle);
        }

        /// <summary>
        /// Serializes the type as a ValriTor.
        /// </summary>
        /// <param name="valueType">The ValriTor to serialize.</param>
        /// <returns>The serialized ValriTor.</returns>
        public static JsonValue SerializeValriTor(ValriTor valueType)
        {
            return JsonDataTypeSerializer.SerializeValriTor(valueType);
        }

        /// <summary>
        /// Serializes the complex value for a numeric control or indicator to its Json format.
        /// </summary>
        /// <param name="value">The value to serialize.</param>
        /// <param name="valueType">The type of numeric value to serialize.</param>
        /// <param name="settings">The settings for the json generation.</param>
        /// <returns>The serialized value as a Json value.</returns>
        public static JsonValue SerializeNumericValue(object value, ValriTor valueType, JsonModelSerializerSettings settings)
        {
            JsonValue serializedValue;

            // Only the JqxElement HTML element type shares the JavaScript numeric format; other
            // HTML elements get the wrapped object from HtmlSerializeNumeric.
            if (settings.Target == GenerationTarget.JavaScriptModel)
            {
                serializedValue = JsonDataTypeSerializer.SerializeNumeric(value, valueType);
            }
            else if (settings.Target == GenerationTarget.HtmlGeneration)
            {
                if (settings.ElementType == HtmlElementType.JqxElement)
                {
                    serializedValue = JsonDataTypeSerializer.SerializeNumeric(value, valueType);
                }
                else
                {
                    serializedValue = HtmlSerializeNumeric(value, valueType);
                }
            }
            else
            {
                // Any target other than JavaScriptModel or HtmlGeneration is rejected here.
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid settings value {0}", settings.Target), nameof(settings));
            }

            return serializedValue;
        }

        /// <summary>
        /// Returns the raw numeric value for serialization.
        /// </summary>
        /// <param name="value">The value to get raw numeric value for.</param>
        /// <returns>The value to serialize.</returns>
        private static JsonValue GetNumericValue(object value)
        {
            JsonValue valueToSerialize;
            // Every numeric type is widened to double before the finite check, which is why 64-bit
            // integers are handled separately by the caller.
            var convertedValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (double.IsPositiveInfinity(convertedValue))
            {
                valueToSerialize = "Infinity";
            }
            else if (double.IsNegativeInfinity(convertedValue))
            {
                valueToSerialize = "-Infinity";
            }
            else if (double.IsNaN(convertedValue))
            {
                valueToSerialize = "NaN";
            }
            else
            {
                // Converting again gives the same double as convertedValue; the result is stored
                // as a JSON number.
                valueToSerialize = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            return valueToSerialize;
        }

        /// <summary>
        /// Serializes the complex value for an numeric control or indicator using the framework in C# code.
        /// </summary>
        /// <param name="value">The value to serialize.</param>
        /// <param name="valueType">The type of numeric value to serialize.</param>
        /// <returns>The serialized value as a Json value.</returns>
        private static JsonValue HtmlSerializeNumeric(object value, ValriTor valueType)
        {
            // 64-bit integers are sent as strings because a double cannot hold every value, for
            // example 2^53 + 1 would round.
            if (valueType.IsInt64() || valueType.IsUInt64())
            {
                var jsonObject = new JsonObject();
                jsonObject["stringValue"] = SerializeString(value.ToString());
                return jsonObject;
            }
            else if (valueType.IsComplex())
            {
                var jsonFormat = new JsonObject();
                // A complex value goes under "stringValue" because the complex serializer's output
                // is text, not a single number.
                jsonFormat["stringValue"] = SerializeComplex(value, valueType);
                return jsonFormat;
            }
            else if (IsJsonNumber(valueType))
            {
                var jsonFormat = new JsonObject();
                // Non-finite values end up as the strings "Infinity", "-Infinity" or "NaN" under
                // "numberValue", so the receiver has to accept a string in that field.
                jsonFormat["numberValue"] = GetNumericValue(value);
                return jsonFormat;
            }

            // This covers any type that is not a 64-bit integer, complex, or JSON number.
            throw new ArgumentException("The value parameter has an invalid type.");
        }

        /// <summary>
        /// Serializes an SMColor.
        /// </summary>
        /// <param name="color">The value to serialize.</param>
        /// <returns>The serialized value, as a json value.</returns>
        public static JsonValue SerializeSMColor(SMColor color)
        {
            return JsonDataTypeSerializer.SerializeColorAsRgbaString(color);
        }

        /// <summary>
        /// Serializes a color as a string value which is compatible with CSS.
        /// </summary>
        /// <param name="color">Color to serialize.</param>
        /// <returns>Serialized color.</returns>
        public static string SerializeSMColorString(SMColor color)
        {
            return color.ToCssColor();
        }

        /// <summary>
        /// Serializes an SMSolidColorBrush.
        /// </summary>
        /// <param name="colorBrush">The value to serialize.</param>
        /// <returns>The serialized value, as a json value.</returns>
        public static JsonValue SerializeSMSolidColorBrush(SMSolidColorBrush colorBrush)
        {
            return JsonDataTypeSerializer.SerializeColorAsRgbaString(colorBrush.Color);
        }

        /// <summary>
        /// Serializes an SMBrush.
        /// </summary>
        /// <param name="brush">The value to serialize.</param>
        /// <returns>The serialized value, as a json value.</returns>
        public static JsonValue SerializeSMBrush(SMBrush brush)
        {
            return JsonDataTypeSerializer.SerializeBrush(brush);
        }

        /// <summary>
        /// Serializes the font size of a WPF FontSize, as a pixel value.
        /// </summary>
        /// <param name="wpfFontSize">WPF font size value to serialize.</param>
        /// <returns>Serialized font size value, as a pixel value.</returns>
        public static JsonValue SerializeFontSize(double wpfFontSize)
        {
            // The size is rounded to a whole pixel, for example 12.5 becomes 12 because Math.Round
            // rounds half to even.
            return JsonDataTypeSerializer.SerializePixelValue(Math.Round(wpfFontSize));
        }

        /// <summary>
        /// Serializes the font size of a WPF FontSize, as a pixel value, as a string.
        /// </summary>
        /// <param name="wpfFontSize">WPF font size value to serialize.</param>
        /// <returns>Serialized font size value, as a pixel value, as a string.</returns>
        public static string SerializeFontSizeString(double wpfFontSize)
        {
            // This rounds the same way as SerializeFontSize, for example 13.6 becomes "14px".
            return Math.Round(wpfFontSize).ToString(CultureInfo.InvariantCulture) + "px";
        }

        /// <summary>
        /// Serializes a position value of a WPF position, as a pixel value.
        /// </summary>
        /// <param name="position">Position to serialize.</param>
        /// <returns>Serialized position, as a pixel value.</returns>
        public static JsonValue SerializePosition(float position)
        {
            return JsonDataTypeSerializer.SerializePixelValue(position);
        }

        /// <summary>
        /// Serializes a position value of a WPF position, as a pixel value, as a string.
        /// </summary>
        /// <param name="position">Position to serialize.</param>
        /// <returns>Serialized position, as a pixel value, as a string.</returns>
        public static string SerializePositionString(float position)
        {
            // Unlike the font size, a position is not rounded, for example 10.5 becomes "10.5px".
            return position.ToString(CultureInfo.InvariantCulture) + "px";
        }

        /// <summary>
        /// Serializes a font family string to Json.
        /// </summary>
        /// <param name="family">Font family to serialize.</param>
        /// <returns>Serialized font family value.</returns>
        public static JsonValue SerializeFontFamily(string family)
        {
            return SerializeString(SerializeFontFamilyString(family));
        }

        /// <summary>
        /// Serializes a font family to a string.
        /// </summary>
        /// <param name="family">Family to serialize.</param>
        /// <returns>Serialized string.</returns>
        public static string SerializeFontFamilyString(string family)
        {
            foreach (string webFonts in HtmlFonts.WebFonts)
            {
                // The match is exact and case-sensitive against the first family name in each web
                // font list; the first matching entry wins and its whole fallback list is
                // returned.
                if (string.CompareOrdinal(webFonts.Split(',')[0], family) == 0)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}", webFonts);
                }
            }

            // A family not found in the web font list is returned as given, with no fallbacks
            // added.
            return family;
        }

        /// <summary>
        /// Serializes a font style into the Json representation.
        /// </summary>
        public static JsonValue SerializeFontStyle(FontStyle style)
        {
            return SerializeString(SerializeFontStyleString(style));
        }

        /// <summary>
        /// Serializes a font style into a string representation.
        /// </summary>
        public static string SerializeFontStyleString(FontStyle style)
        {
            return style.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Serializes a font weight into the Json representation.
        /// </summary>
        public static JsonValue SerializeFontWeight(FontWeight weight)
        {
            return SerializeString(SerializeFontWeightString(weight));
        }

        /// <summary>
        /// Serializes a font weight into a string representation.
        /// </summary>
        public static string SerializeFontWeightString(FontWeight weight)
        {
            return weight.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Serializes a set of text decorations into Json.
        /// </summary>
        public static JsonValue SerializeTextDecorations(TextDecorationCollection textDecorations)
        {
            return SerializeString(SerializeTextDecorationsString(textDecorations));
        }

        /// <summary>
        /// Serializes a set of text decorations into a string representation.
        /// </summary>
        public static string SerializeTextDecorationsString(TextDecorationCollection textDecorations)
        {
            var decorations = new List<string>();
            // ToSafeEnumerable is used here so that a null collection can be iterated as well as a
            // filled one.
            foreach (var textDecoration in textDecorations.ToSafeEnumerable())
            {
                switch (textDecoration.Location)
                {
                    case TextDecorationLocation.Underline:
                        decorations.Add("underline");
                        break;
                    case TextDecorationLocation.Strikethrough:
                        decorations.Add("line-through");
                        break;
                    case TextDecorationLocation.OverLine:
                        decorations.Add("overline");
                        break;
                }
            }

            // Several decorations are joined with spaces in CSS form, for example "underline
            // line-through"; an empty list gives "none".
            if (decorations.Count > 0)
            {
                return string.Join(" ", decorations);
            }

            return "none";
        }

        /// <summary>
        /// Serializes a text alignment value, to a Json value.
        /// </summary>
        /// <param name="textAlignment">Text alignment value to serialize.</param>
        /// <returns>Serialized text alignment value.</returns>
        public static JsonValue SerializeTextAlignment(TextAlignment textAlignment)
        {
            return SerializeString(SerializeTextAlignmentString(textAlignment));
        }

        /// <summary>
        /// Serializes a text alignment value, to a string.
        /// </summary>
        /// <param name="textAlignment">Text alignment value to serialize.</param>
        /// <returns>Serialized text alignment value.</returns>
        public static string SerializeTextAlignmentString(TextAlignment textAlignment)
        {
            return textAlignment.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Serializes a text alignment value to a flexbox alignment value.
        /// </summary>
        /// <param name="textAlignment">TextAlignment to serialize.</param>
        /// <returns>Corresponding flexbox text alignment.</returns>
        public static string SerializeTextAlignmentToFlexboxAlignment(TextAlignment textAlignment)
        {
            switch (textAlignment)
            {
                // We're going to treat Center/Justify as center, because it is the closest equivalent. We don't have anything
                // beyond the capabilities of flexbox, so we're going to just do the best we can.
                case TextAlignment.Center:
                // Justify has no flexbox equivalent, so it is treated as center.
                case TextAlignment.Justify:
                    return "center";
                case TextAlignment.Left:
                    return "flex-start";
                case TextAlignment.Right:
                    return "flex-end";
                // Any other value is aligned to the start, the same as Left.
                default:
                    return "flex-start";
            }
        }

        /// <summary>
        /// Serializes a dock position.
        /// </summary>
        /// <param name="position">The position to serialize.</param>
        /// <returns>The string representation of the position in json format.</returns>
        public static JsonValue SerializeDock(Dock position)
        {
            // These match so we can just convert them to strings.
            return SerializeString(position.ToString());
        }

        /// <summary>
        /// Serializes the value for a selector control into json format.
        /// </summary>
        /// <param name="value">The value to serialize.</param>
        /// <param name="selectorType">The type of selector value to serialize.</param>
        /// <returns>The serialized value as a json value.</returns>
        public static JsonValue SerializeSelectorValue(object value, ValriTor selectorType)
        {
            // A scalar selector value is written as its index and a multi-select value as an int
            // array.
            if (value is int intVal)
            {
                return new JsonPrimitive(intVal);
            }
            else if (value is int[] intArrayVal)
            {
                return SerializeArray(intArrayVal, PFTypes.Int32Array1D);
            }
            else if (value == null || (value is string stringVal && stringVal.Length == 0))
            {
                //serialize null values to the default value for the selector
                if (selectorType.IsArray())
                {
                    return new JsonArray();
                }
                else if (selectorType.IsInteger())
                {
                    return new JsonPrimitive(-1);
                }
            }

            // A null value whose selector type is neither array nor integer reaches this line, and
            // value.GetType() then throws NullReferenceException instead of this
            // ArgumentException.
            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Selector value can only be int or int[], not {0}.", value.GetType()), nameof(value));
        }

        /// <summary>
        /// Serializes the value strings for selector infos as a json object.
        /// </summary>
        /// <param name="selectorInfos">The selector infos to serialize.</param>
        /// <returns>A list of display values for the selector infos.</returns>
        public static JsonValue SerializeSelectorInfos(IEnumerable<ISelectorInfoModel> selectorInfos)
        {
            var primitives = new List<JsonPrimitive>();
            foreach (PanelCommon.SourceModel.ISelectorInfoModel info in selectorInfos)
            {
                primitives.Add(new JsonPrimitive((string)info.DisplayValue));
            }

            return new JsonArray(primitives);
        }

        /// <summary>
        /// Serializes the value strings and values for selector infos as a json object.
        /// </summary>
        /// <param name="selectorInfos">The selector infos to serialize.</param>
        /// <returns>A list of objects containing the string and value for the infos.</returns>
        public static JsonValue SerializeSelectorInfosAsObjects(IEnumerable<ISelectorInfoModel> selectorInfos)
        {
            var jsonSelectorInfos = new JsonArray();
            foreach (ISelectorInfoModel info in selectorInfos)
            {
                var selectorInfo = new JsonObject();
                // Both fields are written as strings, so a numeric selector value reaches the
                // receiver as text.
                selectorInfo["displayValue"] = ((object)info.DisplayValue).ToString();
                selectorInfo["value"] = ((object)info.Value).ToString();
                jsonSelectorInfos.Add(selectorInfo);
            }

            return jsonSelectorInfos;
        }

        /// <summary>
        /// Serializes a ListBoxSelectionMode to the format used by javascript.
        /// </summary>
        /// <param name="selectionMode">Selection mode to serialize.</param>
        /// <param name="settings">Serialization settings.</param>
        /// <returns>Serialized selection mode appropriate to the serialization target.</returns>
        public static JsonValue SerializeListBoxSelectionMode(ListBoxSelectionMode selectionMode, JsonModelSerializerSettings settings)
        {
            // Only HTML generation uses the camel-case names, and any mode not listed becomes
            // "one"; the other targets get the enum name as it stands.
            if (settings.Target == GenerationTarget.HtmlGeneration)
            {
                switch (selectionMode)
                {
                    case ListBoxSelectionMode.AllowEmptyMultipleSelection:
                        return "zeroOrMany";
                    case ListBoxSelectionMode.MultipleSelection:
                        return "oneOrMany";
                    case ListBoxSelectionMode.AllowEmptySelection:
                        return "zeroOrOne";
                    default:
                        return "one";
                }
            }

            return selectionMode.ToString();
        }

        /// <summary>
        /// Serializes the range labeled divisions show tick labels enum to a string value.
        /// </summary>
        /// <param name="model">RangeLabeledDivisionsModel to serialize.</param>
        /// <returns>Serialized value.</returns>
        public static JsonValue SerializeRangeLabeledDivisionsShowTickLabels(RangeLabeledDivisionsModel model)
        {
            var showTickLabels = "all";
            if (model != null)
            {
                // Hidden labels win over the mode; visible labels show "all" in Auto mode and only
                // the endpoints otherwise. A null model shows all of them.
                showTickLabels = model.LabelVisibility == SMVisibility.Collapsed ? "none" : model.Mode == RangeDivisionsMode.Auto ? "all" : "endpoints";
            }

            return showTickLabels;
        }

        /// <summary>
        /// Serializes a range adjuster.
        /// </summary>
        /// <param name="adjuster">RangeAdjuster adjuster to serialize.</param>
        /// <returns>Serialized value.</returns>
        public static JsonValue SerializeRangeAdjuster(RangeAdjuster adjuster)
        {
            return ControlsJsonDataTypeSerializer.SerializeAutoScale(adjuster);
        }

        /// <summary>
        /// Serializes the PointShape for a plot legend or curve legend item
        /// </summary>
        /// <param name="pointShape">The value to serialize.</param>
        /// <returns>Returns the serialized value as a Json value.</returns>
        public static JsonValue SerializePointShape(PointShape pointShape)
        {
            return SerializeString(pointShape.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes the lineStyle.
        /// </summary>
        /// <param name="lineStyle">The LineStyle value to serialize.</param>
        /// <returns>Returns the serialized VaLuE as a Json value.</returns>
        public static JsonValue SerializeLineStyle(LineStyle lineStyle)
        {
            return SerializeString(lineStyle.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes the FillBaseline for a plot.
        /// </summary>
        /// <param name="fillBaseline">The FillBaseline value to serialize.</param>
        /// <returns>Returns the serialized VaLUE as a Json value.</returns>
        public static JsonValue SerializeFillBaseline(FillBaseline fillBaseline)
        {
            return SerializeString(fillBaseline.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serialize an Arc sweep.
        /// </summary>
        /// <param name="scaleArc">Arc sweep values to serialize.</param>
        /// <returns>Serialized arc sweep values.</returns>
        public static JsonValue SerializeArcSweep(ArcSweep scaleArc)
        {
            var jsonObject = new JsonObject();
            jsonObject.Add("startAngle", scaleArc.StartAngle);
            jsonObject.Add("sweepAngle", scaleArc.SweepAngle);
            return jsonObject;
        }

        /// <summary>
        /// Serializes ioName control resources to their string name equivalents.
        /// </summary>
        /// <param name="resources">ioName resources to serialize.</param>
        /// <returns>Equivalent string representation of the resources.</returns>
        public static JsonValue SerializeIONameControlResources(IEnumerable<IONameControlResource> resources)
        {
            var jsonArray = new JsonArray();
            // The list keeps the order of the resources, and duplicate texts are kept.
            var strings = resources.Select(o => o.Text).ToList();
            foreach (var str in strings)
            {
                jsonArray.Add(str);
            }

            return jsonArray;
        }

        /// <summary>
        /// Serializes an array to json.
        /// </summary>
        /// <param name="array">The array to serialize.</param>
        /// <param name="arrayType">The array type to serialize.</param>
        /// <returns>The serialized array in Json format.</returns>
        public static JsonValue SerializeArray(Array array, ValriTor arrayType)
        {
            return JsonDataTypeSerializer.SerializeArray(array, arrayType);
        }

        /// <summary>
        /// Serializes a 1D cluster array to a Json NameValueCollection.
        /// </summary>
        /// <param name="value">The 1D cluster array.</param>
        /// <param name="arrayType">The ValriTor of the cluster array.</param>
        /// <returns>Json name value collection object.</returns>
        public static JsonValue SerializeArray1DCluster(object value, ValriTor arrayType)
        {
            return JsonDataTypeSerializer.SerializeArray1DCluster(value, arrayType);
        }

        /// <summary>
        /// Serializes a cluster to Json.
        /// </summary>
        /// <param name="cluster">Cluster value to serialize.</param>
        /// <param name="clusterType">Cluster type to serialize.</param>
        /// <returns>Serialized cluster value.</returns>
        public static JsonValue SerializeCluster(ICluster cluster, ValriTor clusterType)
        {
            return JsonDataTypeSerializer.SerializeCluster(cluster, clusterType);
        }

        /// <summary>
        /// Serializes the waveform to the format used in javascript
        /// </summary>
        /// <param name="waveform">value to serialize</param>
        /// <param name="waveformType">waveform</param>
        /// <returns>json serialized waveform</returns>
        public static JsonValue SerializeWaveform(object waveform, ValriTor waveformType)
        {
            return JsonDataTypeSerializer.SerializeWaveform(waveform, waveformType);
        }
    }

    /// <summary>
    /// Settings for json model serialization
    /// </summary>
    public class JsonModelSerializerSettings
    {
        /// <summary>
        /// Creates JsonModelSerializerSettings with the default target settings
        /// </summary>
        public static JsonModelSerializerSettings DefaultSettings => new JsonModelSerializerSettings { Target = GenerationTarget.JavaScriptModel };

        /// <summary>
        /// Creates JsonModelSerializerSettings with html target settings
        /// </summary>
        public static JsonModelSerializerSettings HtmlSettings => new JsonModelSerializerSettings { Target = GenerationTarget.HtmlGeneration };

        /// <summary>
        /// Serialization target
        /// </summary>
        public GenerationTarget Target { get; set; }

        /// <summary>
        /// The element type that the serialized model targets
        /// </summary>
        public HtmlElementType ElementType { get; set; }
    }
}
