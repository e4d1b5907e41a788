using System;
using System.Collections;
using System.Globalization;
using System.Json;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Serializes data values and the panel models' property values to JSON, the form the generated HTML panels read.
    /// All these methods are stateless.
    /// </summary>
    public static class JsonDataTypeSerializer
    {
        /// <summary>
        /// Serializes a double as a JSON number; NaN and the infinities, which JSON has no number for, as the strings
        /// "NaN", "Infinity" and "-Infinity".
        /// </summary>
        public static JsonValue SerializeDouble(double value)
        {
            if (double.IsNaN(value))
            {
                return "NaN";
            }
            if (double.IsPositiveInfinity(value))
            {
                return "Infinity";
            }
            if (double.IsNegativeInfinity(value))
            {
                return "-Infinity";
            }
            return new JsonPrimitive(value);
        }

        /// <summary>Serializes an int as a JSON number.</summary>
        public static JsonValue SerializeInt(int value)
        {
            return new JsonPrimitive(value);
        }

        /// <summary>Serializes a string as a JSON string (null as the empty string).</summary>
        public static JsonValue SerializeString(string value)
        {
            return new JsonPrimitive(value ?? string.Empty);
        }

        /// <summary>Serializes a boolean as a JSON boolean.</summary>
        public static JsonValue SerializeBoolean(bool value)
        {
            return new JsonPrimitive(value);
        }

        /// <summary>
        /// Serializes a time stamp as a JSON string: its whole seconds and fractional second ticks (2^-64 s) since the
        /// LabVIEW epoch (1 January 1904), separated by a colon.
        /// </summary>
        public static JsonValue SerializePrecisionDateTime(PrecisionDateTime value)
        {
            long wholeSeconds;
            ulong fractionalSecondTicks;
            value.ToLabViewTime(out wholeSeconds, out fractionalSecondTicks);
            return SerializeString(string.Format(CultureInfo.InvariantCulture, "{0}:{1}", wholeSeconds, fractionalSecondTicks));
        }

        /// <summary>
        /// Serializes a complex value (a <see cref="ComplexDouble"/> or <see cref="ComplexSingle"/>) as a JSON string,
        /// the real and imaginary parts formatted in the invariant culture.
        /// </summary>
        public static JsonValue SerializeComplex(object value, ValriTor valueType)
        {
            var formattable = value as IFormattable;
            return SerializeString(formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Serializes a path as a JSON object: its components and its type (absolute, relative, ...).
        /// </summary>
        public static JsonValue SerializePath(NIPath path)
        {
            var result = new JsonObject();
            result["components"] = new JsonArray(path.Components.Select(component => (JsonValue)new JsonPrimitive(component)));
            result["type"] = path.PathType.ToString().ToLowerInvariant();
            return result;
        }

        /// <summary>Serializes a control resize mode as a JSON string (its name in lower case).</summary>
        public static JsonValue SerializeControlResizeMode(ControlResizeMode resizeMode)
        {
            return SerializeString(resizeMode.ToString().ToLowerInvariant());
        }

        /// <summary>Serializes a scroll bar visibility as a JSON string (its name in lower case).</summary>
        public static JsonValue SerializeScrollBarVisibility(SMScrollBarVisibility visibility)
        {
            return SerializeString(visibility.ToString().ToLowerInvariant());
        }

        /// <summary>Serializes a visibility as a JSON string (its name in lower case).</summary>
        public static JsonValue SerializeVisibility(SMVisibility visibility)
        {
            return SerializeString(visibility.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Checks whether the serializer produces a JSON number for values of a numeric type: 64-bit integers (which a
        /// double can't hold exactly) and complex values are written as strings.
        /// </summary>
        public static bool IsJsonNumber(ValriTor valueType)
        {
            return valueType.IsNumeric() && !valueType.IsInt64() && !valueType.IsUInt64() && !valueType.IsComplex();
        }

        /// <summary>
        /// Serializes a data type as a JSON description: an array as its rank and element type, a cluster as its
        /// fields' names and types, a type definition as its name and underlying type, any other type as its name.
        /// </summary>
        public static JsonValue SerializeValriTor(ValriTor valueType)
        {
            var result = new JsonObject();
            if (valueType.IsTypedef())
            {
                result["typedef"] = valueType.GetName();
                result["type"] = SerializeValriTor(valueType.GetModifiedType());
            }
            else if (valueType.IsArray())
            {
                result["array"] = SerializeValriTor(valueType.GetElementType());
                result["rank"] = valueType.GetRank();
            }
            else if (valueType.IsCluster())
            {
                var fields = new JsonArray();
                foreach (var field in valueType.GetFields())
                {
                    var fieldObject = new JsonObject();
                    fieldObject["name"] = field.GetName();
                    fieldObject["type"] = SerializeValriTor(field.GetDataType());
                    fields.Add(fieldObject);
                }
                result["cluster"] = fields;
            }
            else
            {
                result["name"] = valueType.IsUnset() ? string.Empty : valueType.GetName();
            }
            return result;
        }

        /// <summary>
        /// Serializes a numeric value: a JSON number where <see cref="IsJsonNumber"/> says so (NaN and the infinities
        /// as strings), else a string (64-bit integers in full, complex values).
        /// </summary>
        public static JsonValue SerializeNumeric(object value, ValriTor valueType)
        {
            if (valueType.IsComplex())
            {
                return SerializeComplex(value, valueType);
            }
            if (valueType.IsInt64() || valueType.IsUInt64())
            {
                return SerializeString(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            return SerializeDouble(Convert.ToDouble(value, CultureInfo.InvariantCulture));
        }

        /// <summary>Serializes a color as a CSS rgba string.</summary>
        public static JsonValue SerializeColorAsRgbaString(SMColor color)
        {
            return SerializeString(color.ToCssColor());
        }

        /// <summary>
        /// Serializes a brush as a CSS value: a solid brush as its rgba color, a linear gradient as a linear-gradient()
        /// with its stops; no brush as the empty string.
        /// </summary>
        public static JsonValue SerializeBrush(SMBrush brush)
        {
            var solid = brush as SMSolidColorBrush;
            if (solid != null)
            {
                return SerializeColorAsRgbaString(solid.Color);
            }
            var gradient = brush as SMLinearGradientBrush;
            if (gradient != null)
            {
                var stops = gradient.GradientStops.Select(stop => string.Format(CultureInfo.InvariantCulture, "{0} {1:0.####}%", stop.Color.ToCssColor(), stop.Offset * 100));
                return SerializeString("linear-gradient(" + string.Join(",", stops) + ")");
            }
            return SerializeString(string.Empty);
        }

        /// <summary>Serializes a length in pixels as a CSS string, such as "12px".</summary>
        public static JsonValue SerializePixelValue(object value)
        {
            return SerializeString(Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + "px");
        }

        /// <summary>
        /// Serializes an array as nested JSON arrays (one level a dimension), each element by its element type.
        /// </summary>
        public static JsonValue SerializeArray(Array array, ValriTor arrayType)
        {
            var elementType = arrayType.GetElementType();
            if (array == null)
            {
                return new JsonArray();
            }
            return SerializeDimension(array, elementType, 0, new int[array.Rank]);
        }

        /// <summary>
        /// Serializes a one-dimensional array of clusters (a sequence of cluster values) as a JSON array of objects.
        /// </summary>
        public static JsonValue SerializeArray1DCluster(object value, ValriTor arrayType)
        {
            var elementType = arrayType.GetElementType();
            var result = new JsonArray();
            foreach (var element in (value as IEnumerable) ?? Enumerable.Empty<object>())
            {
                result.Add(SerializeCluster((ICluster)element, elementType));
            }
            return result;
        }

        /// <summary>
        /// Serializes a cluster as a JSON object: each field's value under the field's name, in order.
        /// </summary>
        public static JsonValue SerializeCluster(ICluster cluster, ValriTor clusterType)
        {
            var result = new JsonObject();
            var fields = clusterType.GetFields().ToList();
            var index = 0;
            foreach (var fieldValue in cluster)
            {
                if (index >= fields.Count)
                {
                    break;
                }
                var field = fields[index++];
                result[field.GetName()] = SerializeElement(fieldValue, field.GetDataType());
            }
            return result;
        }

        /// <summary>
        /// Serializes an analog waveform (or a history buffer of the same form) as a JSON object: its start time
        /// ("t0", a time stamp string), sample interval in seconds ("dt") and samples ("Y").
        /// </summary>
        public static JsonValue SerializeWaveform(object waveform, ValriTor waveformType)
        {
            var result = new JsonObject();
            var timing = waveform?.GetType().GetProperty("Timing")?.GetValue(waveform);
            var startTime = timing?.GetType().GetProperty("StartTime")?.GetValue(timing);
            var sampleInterval = timing?.GetType().GetProperty("SampleInterval")?.GetValue(timing);
            result["t0"] = startTime is DateTime start ? SerializePrecisionDateTime(new PrecisionDateTime(start)) : SerializeString(string.Empty);
            result["dt"] = sampleInterval is TimeSpan interval ? SerializeDouble(interval.TotalSeconds) : SerializeDouble(0);
            var samples = waveform?.GetType().GetMethod("GetRawData", Type.EmptyTypes)?.Invoke(waveform, null) as Array;
            var samplesArray = new JsonArray();
            if (samples != null)
            {
                foreach (var sample in samples)
                {
                    samplesArray.Add(SerializeDouble(Convert.ToDouble(sample, CultureInfo.InvariantCulture)));
                }
            }
            result["Y"] = samplesArray;
            return result;
        }

        /// <summary>
        /// Serializes a data value of the given type, as the elements of arrays and the fields of clusters are (the form
        /// 362's chart history serializer calls).
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="valueType">Its data type.</param>
        /// <returns>The JSON form of the value.</returns>
        public static JsonValue SerializeValue(object value, ValriTor valueType)
        {
            return SerializeElement(value, valueType);
        }

        /// <summary>
        /// Serializes a thickness (a plot area's margin) as the array of its left, top, right and bottom edges; the tree
        /// gives no other form.
        /// </summary>
        /// <param name="thickness">The thickness.</param>
        /// <returns>The JSON array of the four edges.</returns>
        public static JsonValue SerializeThickness(SMThickness thickness)
        {
            return new JsonArray(SerializeDouble(thickness.Left), SerializeDouble(thickness.Top), SerializeDouble(thickness.Right), SerializeDouble(thickness.Bottom));
        }

        private static JsonValue SerializeDimension(Array array, ValriTor elementType, int dimension, int[] indices)
        {
            var result = new JsonArray();
            for (var i = 0; i < array.GetLength(dimension); ++i)
            {
                indices[dimension] = i;
                result.Add(dimension == array.Rank - 1
                    ? SerializeElement(array.GetValue(indices), elementType)
                    : SerializeDimension(array, elementType, dimension + 1, indices));
            }
            return result;
        }

        private static JsonValue SerializeElement(object value, ValriTor type)
        {
            if (type.IsArray())
            {
                return SerializeArray(value as Array, type);
            }
            if (type.IsBoolean())
            {
                return SerializeBoolean((bool)value);
            }
            if (type.IsNumeric())
            {
                return SerializeNumeric(value, type);
            }
            if (type.IsString())
            {
                return SerializeString((string)value);
            }
            if (type.IsTimestamp())
            {
                return SerializePrecisionDateTime((PrecisionDateTime)value);
            }
            if (value is NIPath path)
            {
                return SerializePath(path);
            }
            if (type.IsCluster() && value is ICluster cluster)
            {
                return SerializeCluster(cluster, type);
            }
            if (type.IsAnalogWaveform())
            {
                return SerializeWaveform(value, type);
            }
            return SerializeString(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
