using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.XPath;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Serializes literals to the Json model format.
    /// All these methods must be stateless.
    /// </summary>
    public static class JsonModelDataTypeSerializer
    {
        /// <summary>
        /// Serializes a value to its json representation given the value's type.
        /// </summary>
        /// <param name="value">The value to serialize.</param>
        /// <param name="type">The type of the value. If the value is a container (cluster, array, character set, etc) this must be a container type.</param>
        /// <returns>A json value.</returns>
        public static System.Json.JsonValue SerializeValue(object value, ValriTor type)
        {
            // Type checks run in this order and the first match wins; an unmatched type falls
            // through to the NotSupportedException below.
            if (type.IsArray())
            {
                // 1d arrays of clusters have to be serialized specially since the .NET Array class does not expose the shape of the array.
                if (type.IsArrayOfType(t => t.IsCluster(), 1))
                {
                    // The value is passed as an object rather than an Array, since this path does
                    // not cast it to Array.
                    return SerializeArray1DCluster(value, type);
                }
                else
                {
                    return SerializeArray((Array)value, type);
                }
            }
            else if (type.IsBoolean())
            {
                return SerializeBoolean((bool)value);
            }
            else if (type.IsNumeric())
            {
                // Top-level numerics and paths always use the JavaScript model settings, never the
                // HTML generation settings.
                return SerializeNumericValue(value, type, JsonModelSerializerSettings.DefaultSettings);
            }
            else if (SolvaNia.IsPath(type))
            {
                return SerializePath((NIPath)value, JsonModelSerializerSettings.DefaultSettings);
            }
            else if (type.IsString())
            {
                return SerializeString((string)value);
            }
            else if (type.IsTimestamp())
            {
                return SerializePrecisionDateTime((PrecisionDateTime)value);
            }
            else if (type.IsCluster())
            {
                return SerializeCluster((ICluster)value, type);
            }
            else if (type.IsTypedef() && value is TagRefnum)
            {
                return SerializeString(((TagRefnum)value).Value);
            }
            else if (type.IsAnalogWaveform())
            {
                return SerializeWaveform(value, type);
            }

            // Reached for any type not matched above, including a typedef whose value is not a
            // TagRefnum.
            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Can't serialize data of type {0}", type));
        }

        /// <summary>
        /// Serialize the value type of a numeric control
        /// </summary>
        /// <param name="runPageKey">Key to serialize value type under in the JSON object</param>
        /// <param name="valueType">Value type to serialize</param>
        /// <param name="builder">HTML control builder to add the value to</param>
        /// <param name="settings">transformation settings</param>
        public static void SerializeNumericValueType(string runPageKey, ValriTor valueType, HtmlControlBuilder builder, JsonModelSerializerSettings settings)
        {
            // classic: for transformation of element to JavaScript model, return valriTor
            if (settings.Target == GenerationTarget.JavaScriptModel)
            {
                // In JavaScript model output the key is fixed as "valriTor" and runPageKey is
                // ignored, so the assert only checks that callers pass "valueType".
                System.Diagnostics.Debug.Assert(string.Equals(runPageKey, "valueType"), "update role name to match run page value type expectation");
                builder["valriTor"] = SerializeValriTor(valueType);
            }
            else if (valueType.IsInteger())
            {
                builder[runPageKey] = "integer";
                builder["wordLength"] = valueType.GetKind().ToString().ToLowerInvariant();
            }
            else if (valueType.IsDouble() || valueType.IsSingle())
            {
                builder[runPageKey] = "floatingPoint";
            }
            else if (valueType.IsComplex())
            {
                builder[runPageKey] = "complex";
            }
        }

        /// <summary>
        /// Serializes a table index.
        /// </summary>
        public static System.Json.JsonValue SerializeTableIndex(TableIndex index)
        {
            // An invalid index becomes an empty string rather than a "row,column" pair, for
            // example row 2 column 5 gives "2,5".
            if (index == TableIndex.Invalid) { return string.Empty; }
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", index.RowIndex, index.ColumnIndex);
        }

        /// <summary>
        /// Serializes to the class representation of an array with rows and columns.
        /// </summary>
        public static System.Json.JsonValue SerializeArrayRowsAndColumns(int rows, int columns)
        {
            // The output is "rows,columns", for example 3 rows and 4 columns gives "3,4".
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", rows, columns);
        }

        /// <summary>
        /// Serializes an SMStretch value.
        /// </summary>
        public static System.Json.JsonValue SerializeSMStretch(SMStretch stretch)
        {
            return stretch.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Serializes a double value as a json number.
        /// </summary>
        public static System.Json.JsonValue SerializeDouble(double value)
        {
            return JsonDataTypeSerializer.SerializeDouble(value);
        }

        /// <summary>
        /// Serializes an int value as a json number.
        /// </summary>
        public static System.Json.JsonValue SerializeInt(int value)
        {
            return JsonDataTypeSerializer.SerializeInt(value);
        }

        /// <summary>
        /// Serializes a .NET string as a json string value.
        /// </summary>
        public static System.Json.JsonValue SerializeString(string value)
        {
            return JsonDataTypeSerializer.SerializeString(value);
        }

        /// <summary>
        /// Serializes a complex value as a json value.
        /// </summary>
        public static System.Json.JsonValue SerializeComplex(object value, ValriTor valueType)
        {
            return JsonDataTypeSerializer.SerializeComplex(value, valueType);
        }

        /// <summary>
        /// Serializes a boolean as a json value.
        /// </summary>
        public static System.Json.JsonValue SerializeBoolean(bool value)
        {
            return JsonDataTypeSerializer.SerializeBoolean(value);
        }

        /// <summary>
        /// Serializes a PrecisionDateTime as a json string value.
        /// </summary>
        public static System.Json.JsonValue SerializePrecisionDateTime(PrecisionDateTime value)
        {
            return JsonDataTypeSerializer.SerializePrecisionDateTime(value);
        }

        /// <summary>
        /// Serializes a coercion mode as a json value.
        /// </summary>
        public static System.Json.JsonValue SerializeCoercionMode(NumericPointerCoercionMode mode)
        {
            // Only ToIntervalFromMinimum maps to true; every other mode maps to false.
            return mode == NumericPointerCoercionMode.ToIntervalFromMinimum;
        }

        /// <summary>
        /// Serializes a path as a json value.
        /// </summary>
        public static System.Json.JsonValue SerializePath(NIPath path, JsonModelSerializerSettings settings)
        {
            // The settings argument is not used here, so every target gets the same path output.
            return JsonDataTypeSerializer.SerializePath(path); 
        }

        /// <summary>
        /// Serializes a path display style as a json value.
        /// </summary>
        public static System.Json.JsonValue SerializePathFormat(NIPathDisplayFormatter formatter)
        {
            string result = null;
            // Only these two formatters are accepted; any other value throws ArgumentException.
            if (formatter == NIPathDisplayFormatter.Linux) // Unix formatter
            {
                result = "unix";
            }
            else if (formatter == NIPathDisplayFormatter.Windows) // Windows formatter
            {
                result = "windows";
            }
            else
            {
                throw new ArgumentException("Format must be Linux or Windows", nameof(formatter));
            }

            return SerializeString(result);
        }

        /// <summary>
        /// Serializes an LED shape as a json value.
        /// </summary>
        public static System.Json.JsonValue SerializeLedShape(LEDShape shape)
        {
            return new System.Json.JsonPrimitive(shape.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes a switch shape as a json value.
        /// </summary>
        public static System.Json.JsonValue SerializeSwitchShape(SwitchShape shape)
        {
            return new System.Json.JsonPrimitive(shape.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes a windows visibility as a json boolean.
        /// </summary>
        public static System.Json.JsonValue SerializeWindowsVisibility(Visibility visibility)
        {
            return new System.Json.JsonPrimitive(visibility == Visibility.Visible);
        }

        /// <summary>
        /// Serializes a scrollbar visibility as a json text directive.
        /// </summary>
        public static System.Json.JsonValue SerializeSMScrollBarVisibility(SMScrollBarVisibility visibility)
        {
            return JsonDataTypeSerializer.SerializeScrollBarVisibility(visibility);
        }

        /// <summary>
        /// Serializes a scrollbar visibility policy as a json text directive.
        /// </summary>
        public static System.Json.JsonValue SerializeSMVisibility(SMVisibility visibility)
        {
            return JsonDataTypeSerializer.SerializeVisibility(visibility);
        }

        /// <summary>
        /// Serializes a spin button location as a json text directive.
        /// </summary>
        public static System.Json.JsonValue SerializeSpinButtonLocation(HorizontalLocation location)
        {
            return new System.Json.JsonPrimitive(location.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes a mechanical action as a json text directive.
        /// </summary>
        public static System.Json.JsonValue SerializeMechanicalAction(MechanicalAction mechanicalAction)
        {
            switch (mechanicalAction)
            {
                case MechanicalAction.SwitchWhenReleased:
                    return "switchWhenReleased";
                case MechanicalAction.SwitchUntilReleased:
                    return "switchUntilReleased";
                case MechanicalAction.SwitchWhileDragging:
                    return "switchWhileDragging";
                default:
                    // Any other action, including ones added later, throws instead of writing an
                    // unknown string.
                    throw new ArgumentOutOfRangeException($"Could not serialize mechanical action: {mechanicalAction}");
            }
        }

        /// <summary>
        /// Checks to determine if the Json serializer will produce a Json number for a particular NI Type.
        /// This makes it safe to concatenate serialized Json with the result of this method to form valid Javascript. 
        /// If this method returns false, the serializer may still produce a number, but it will be a formatted string.
        /// </summary>
        public static bool IsJsonNumber(ValriTor valueType)
        {
            return NationalInstruments.SourceModel.JsonDataTypeSerializer.IsJsonNumber(valueType);
        }

        /// <summary>
        /// Checks if the object is a complex number
        /// </summary>
        /// <param name="value">The object to check for being a complex.</param>
        /// <returns>True if the value is a ComplexSingle or a ComplexDouble and False otherwise</returns>
        public static bool IsComplexNumber(object value)
        {
            // Throws NullReferenceException when value is null. Only the exact types count, so a
            // boxed value of any other numeric type returns false.
            Type t = value.GetType();
            return  t == typeof(ComplexDouble) || t == typeof(ComplexSingle);
        }

        /// <summary>
        /// Serializes an ValriTor.
        /// </summary>
        public static System.Json.JsonValue SerializeValriTor(ValriTor valueType)
        {
            return NationalInstruments.SourceModel.JsonDataTypeSerializer.SerializeValriTor(valueType);
        }

        /// <summary>
        /// Serializes a numeric value.
        /// </summary>
        public static System.Json.JsonValue SerializeNumericValue(object value, ValriTor valueType, JsonModelSerializerSettings settings)
        {
            // The assert only runs in debug builds; release builds pass null through to the
            // serializers below.
            System.Diagnostics.Debug.Assert(value != null, "null cannot be serialized as a numeric; use null JsonValue explicitly.");

            // JavaScript model and jqx element output share the same serializer, and only ascii
            // controls take HtmlSerializeNumeric.
            if (settings.Target == GenerationTarget.JavaScriptModel)
            {
                return NationalInstruments.SourceModel.JsonDataTypeSerializer.SerializeNumeric(value, valueType);
            }
            else if (settings.Target == GenerationTarget.HtmlGeneration)
            {
                // asciiControls transformation that preserves jQWidget expectation about Int64s and UInt64s and that changes NaN & infinities
                if (settings.ElementType == HtmlElementType.JqxElement)
                {
                    return NationalInstruments.SourceModel.JsonDataTypeSerializer.SerializeNumeric(value, valueType);
                }
                else
                {
                    // ascii controls
                    return HtmlSerializeNumeric(value, valueType);
                }                
            }
            else
            {
                // Any target other than the two handled above is rejected.
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid settings value {0}", settings.Target), nameof(settings));
            }
        }

        private static System.Json.JsonValue GetNumericValue(object value)
        {
            System.Json.JsonValue numericValue;
            // JSON has no literal for infinities or NaN, so these values are written as the
            // strings "Infinity", "-Infinity" and "NaN" in place of numbers.
            double doubleValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            
            if (Double.IsPositiveInfinity(doubleValue))
            {
                numericValue = "Infinity";
            }
            else if (Double.IsNegativeInfinity(doubleValue))
            {
                numericValue = "-Infinity";
            }
            else if (Double.IsNaN(doubleValue))
            {
                numericValue = "NaN";
            }
            else
            {
                // Finite values become a JSON number through a second conversion of the original
                // value.
                numericValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }

            return numericValue;
        }

        private static System.Json.JsonValue HtmlSerializeNumeric(object value, ValriTor valueType)
        {
            // stringValue is the unformatted primitive value
            System.Json.JsonObject result = new System.Json.JsonObject();

            // 64-bit integers go in "stringValue" as text, because a double-backed number loses
            // precision above 2^53; for example 9007199254740993 would round to ...992.
            if (valueType.IsInt64() || valueType.IsUInt64())
            {
                result["stringValue"] = SerializeString(value.ToString());
            }
            else if (valueType.IsComplex())
            {
                // Complex values also go in "stringValue", through the complex serializer.
                result["stringValue"] = SerializeComplex(value, valueType);
            }
            else if (IsJsonNumber(valueType))
            {
                System.Json.JsonValue numericValue = GetNumericValue(value);
                result["numberValue"] = numericValue;
            }
            else
            {
                throw new ArgumentException("The value parameter has an invalid type.");
            }

            return result;
        }

        /// <summary>
        /// Serializes a color as a json rgba string.
        /// </summary>
        public static System.Json.JsonValue SerializeSMColor(SMColor color)
        {
            return JsonDataTypeSerializer.SerializeColorAsRgbaString(color);
        }

        /// <summary>
        /// Serializes a color as a css color string.
        /// </summary>
        public static string SerializeSMColorString(SMColor color)
        {
            return color.ToCssColor();
        }

        /// <summary>
        /// Serializes a solid color brush as a json rgba string.
        /// </summary>
        public static System.Json.JsonValue SerializeSMSolidColorBrush(SMSolidColorBrush colorBrush)
        {
            return JsonDataTypeSerializer.SerializeColorAsRgbaString(colorBrush.Color);
        }

        /// <summary>
        /// Serializes a brush as a json value.
        /// </summary>
        public static System.Json.JsonValue SerializeSMBrush(SMBrush brush)
        {
            return JsonDataTypeSerializer.SerializeBrush(brush);
        }

        /// <summary>
        /// Serializes a font size as a json string value with units.
        /// </summary>
        public static System.Json.JsonValue SerializeFontSize(double wpfFontSize)
        {
            // The size is rounded to a whole pixel; for example 12.5 rounds to 12 because
            // Math.Round rounds halves to even, and 13.5 rounds to 14.
            return JsonDataTypeSerializer.SerializePixelValue(Math.Round(wpfFontSize));
        }

        /// <summary>
        /// Serializes a font size as a string value with units.
        /// </summary>
        public static string SerializeFontSizeString(double wpfFontSize)
        {
            // This gives the same rounding as SerializeFontSize, for example 11.6 becomes "12px".
            return Math.Round(wpfFontSize).ToString(CultureInfo.InvariantCulture) + "px";
        }

        /// <summary>
        /// Serializes a position as a json string value with units.
        /// </summary>
        public static System.Json.JsonValue SerializePosition(float position)
        {
            return JsonDataTypeSerializer.SerializePixelValue(position);
        }

        /// <summary>
        /// Serializes a position as a string value with units.
        /// </summary>
        public static string SerializePositionString(float position)
        {
            // The position is not rounded, for example 10.5 becomes "10.5px".
            return position.ToString(CultureInfo.InvariantCulture) + "px";
        }

        /// <summary>
        /// Serializes a font family as a json string value.
        /// </summary>
        public static System.Json.JsonValue SerializeFontFamily(string family)
        {
            return SerializeString(SerializeFontFamilyString(family));
        }

        /// <summary>
        /// Serializes a font family as a string value.
        /// </summary>
        public static string SerializeFontFamilyString(string family)
        {
            foreach (var webFont in HtmlFonts.WebFonts)
            {
                // The match is exact and case-sensitive on the first family in each web font list;
                // on a match the whole fallback list is returned.
                if (string.CompareOrdinal(webFont.Split(',')[0], family) == 0)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}", webFont);
                }
            }  
            // A family with no matching web font is returned unchanged.
            return family;
        }

        /// <summary>
        /// Serializes a font style as a json string value.
        /// </summary>
        public static System.Json.JsonValue SerializeFontStyle(FontStyle style)
        {
            return SerializeString(SerializeFontStyleString(style));
        }

        /// <summary>
        /// Serializes a font style as a string value.
        /// </summary>
        public static string SerializeFontStyleString(FontStyle style)
        {
            return style.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Serializes a font weight as a json string value.
        /// </summary>
        public static System.Json.JsonValue SerializeFontWeight(FontWeight weight)
        {
            return SerializeString(SerializeFontWeightString(weight));
        }

        /// <summary>
        /// Serializes a font weight as a string value.
        /// </summary>
        public static string SerializeFontWeightString(FontWeight weight)
        {
            return weight.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Serializes a set of text decorations as a json string value.
        /// </summary>
        public static System.Json.JsonValue SerializeTextDecorations(TextDecorationCollection textDecorations)
        {
            return SerializeString(SerializeTextDecorationsString(textDecorations));
        }

        /// <summary>
        /// Serializes a set of text decorations as a string value.
        /// </summary>
        public static string SerializeTextDecorationsString(TextDecorationCollection textDecorations)
        {
            List<string> decorations = new List<string>();
            // Decorations with any other location are skipped. Repeated locations are written more
            // than once.
            foreach (TextDecoration decoration in textDecorations.ToSafeEnumerable())
            {
                switch (decoration.Location)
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

            if (decorations.Count > 0)
            {
                return string.Join(" ",decorations);
            }
            else
            {
                // An empty or unrecognized collection gives the CSS value "none".
                return "none";
            }
        }

        /// <summary>
        /// Serializes a dock position as a json string value.
        /// </summary>
        public static System.Json.JsonValue SerializeDock(Dock position)
        {
            return SerializeString(position.ToString());
        }

        /// <summary>
        /// Serializes a selector value (which may be an array of selected indices).
        /// </summary>
        public static System.Json.JsonValue SerializeSelectorValue(object value, ValriTor selectorType)
        {
            // Only a boxed int or an int[] is accepted as a real selection.
            if (value is int)
            {
                return new System.Json.JsonPrimitive((int)value);
            }
            else if (value is int[])
            {
                return JsonModelDataTypeSerializer.SerializeArray((int[])value, SolvaNia.Int32Array1D);
            }
            else if (value == null || (value is string && ((string)value).Length == 0))
            {
                if (selectorType.IsArray())
                {
                    return new System.Json.JsonArray();
                }
                else if (selectorType.IsInteger())
                {
                    return new System.Json.JsonPrimitive(-1);
                }
            }

            // Throws NullReferenceException instead when value is null and the selector type is
            // neither an array nor an integer.
            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Selector value can only be int or int[], not {0}.", value.GetType()), nameof(value));
        }

        /// <summary>
        /// Serializes a selector infos as a json array.
        /// </summary>
        public static System.Json.JsonValue SerializeSelectorInfos(IEnumerable<ISelectorInfoModel> selectorInfos)
        {
            var values = new List<System.Json.JsonPrimitive>();
            foreach (var si in selectorInfos)
            {
                // The cast throws InvalidCastException if a DisplayValue is not a string.
                values.Add(new System.Json.JsonPrimitive((string)si.DisplayValue));
            }
            return new System.Json.JsonArray(values);
        }

        /// <summary>
        /// Serializes a selector infos as a json array of objects with properties: displayValue and value.
        /// </summary>
        public static System.Json.JsonValue SerializeSelectorInfosAsObjects(IEnumerable<ISelectorInfoModel> selectorInfos)
        {
            var v = new System.Json.JsonArray();
            foreach (var si in selectorInfos)
            {
                System.Json.JsonObject o = new System.Json.JsonObject();
                // ToString is called on both fields, so a null DisplayValue or Value throws.
                o["displayValue"] = si.DisplayValue.ToString();
                o["value"] = si.Value.ToString();
                v.Add(o);
            }
            return v;
        }

        /// <summary>
        /// Serializes a stroke dash style.
        /// </summary>
        public static System.Json.JsonValue SerializeLineStyle(LineStyle lineStyle)
        {
            return SerializeString(lineStyle.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes a fill to baseline flag.
        /// </summary>
        public static System.Json.JsonValue SerializeFillBaseline(NationalInstruments.Controls.Rendering.FillBaseline fillBaseline)
        {
            return SerializeString(fillBaseline.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Serializes a scalearcstyle.
        /// </summary>
        public static System.Json.JsonValue SerializeArcSweep(ArcSweep scaleArc)
        {
            System.Json.JsonObject result = new System.Json.JsonObject();
            result["startAngle"] = scaleArc.StartAngle;
            result["sweepAngle"] = scaleArc.SweepAngle;
            return result;
        }

        /// <summary>
        /// Serializes a set of io names.
        /// </summary>
        public static System.Json.JsonValue SerializeIONameControlResources(IEnumerable<IONameControlResource> resources)
        {
            System.Json.JsonArray result = new System.Json.JsonArray();
            // Only each resource's Text is written, in the order it is enumerated.
            foreach (var textValue in resources.Select(o => o.Text).ToList())
            {
                result.Add(textValue);
            }
            return result;
        }

        /// <summary>
        /// Serializes a dynamic array.
        /// </summary>
        public static System.Json.JsonValue SerializeArray(Array array, ValriTor arrayType)
        {
            return JsonDataTypeSerializer.SerializeArray(array, arrayType);
        }

        /// <summary>
        /// Serializes a clustered 1d array.
        /// </summary>
        public static System.Json.JsonValue SerializeArray1DCluster(object value, ValriTor arrayType)
        {
            return JsonDataTypeSerializer.SerializeArray1DCluster(value, arrayType);
        }

        /// <summary>
        /// Serializes a cluster.
        /// </summary>
        public static System.Json.JsonValue SerializeCluster(ICluster cluster, ValriTor clusterType)
        {
            return JsonDataTypeSerializer.SerializeCluster(cluster, clusterType);
        }

        /// <summary>
        /// Serializes a waveform.
        /// WaveformHistoryBuffer json objects look the same as waveforms, so serialize them the same way.
        /// </summary>
        public static System.Json.JsonValue SerializeWaveform(object waveform, ValriTor waveformType)
        {
            return JsonDataTypeSerializer.SerializeWaveform(waveform, waveformType);
        }

        /// <summary>
        /// Serializes layout behavior
        /// </summary>
        public static System.Json.JsonValue SerializeLayoutBehavior(NationalInstruments.SourceModel.ILayoutBehavior layoutBehavior)
        {
            // Only absolute and flexible layouts are mapped; other layouts return null, so callers
            // must handle a missing value.
            if (layoutBehavior is NationalInstruments.SourceModel.AbsoluteLayoutBehavior)
            {
                return NationalInstruments.SourceModel.JsonDataTypeSerializer.SerializeString("absolute");
            }
            else if (layoutBehavior is NationalInstruments.SourceModel.FlexibleLayoutBehavior)
            {
                return NationalInstruments.SourceModel.JsonDataTypeSerializer.SerializeString("flexible");
            }
            else
            {
                // Remote control panels don't use this information, but if we ever need to serialize other Partlayout subtypes, we can do so here.
                return null;
            }
        }

        /// <summary>
        /// Serializes a BasicVirtualizingPanel item alignment
        /// </summary>
        public static System.Json.JsonValue SerializePartAlignment(NationalInstruments.SourceModel.PartAlignment partAlignment)
        {
            switch (partAlignment)
            {
                case NationalInstruments.SourceModel.PartAlignment.TopLeft:
                    return "top-left";
                case NationalInstruments.SourceModel.PartAlignment.TopCenter:
                    return "top-center";
                case NationalInstruments.SourceModel.PartAlignment.TopRight:
                    return "top-right";
                case NationalInstruments.SourceModel.PartAlignment.BottomLeft:
                    return "bottom-left";
                case NationalInstruments.SourceModel.PartAlignment.BottomCenter:
                    return "bottom-center";
                case NationalInstruments.SourceModel.PartAlignment.BottomRight:
                    return "bottom-right";
                case NationalInstruments.SourceModel.PartAlignment.LeftTop:
                    return "left-top";
                case NationalInstruments.SourceModel.PartAlignment.LeftCenter:
                    return "left-center";
                case NationalInstruments.SourceModel.PartAlignment.LeftBottom:
                    return "left-bottom";
                case NationalInstruments.SourceModel.PartAlignment.RightTop:
                    return "right-top";
                case NationalInstruments.SourceModel.PartAlignment.RightCenter:
                    return "right-center";
                case NationalInstruments.SourceModel.PartAlignment.RightBottom:
                    return "right-bottom";
                // Unmapped alignments return null rather than throwing.
                default:
                    // Remote control panels don't use this information, but if we ever need to serialize other alignments, we can do so here.
                    return null;
            }
        }
    }

}
