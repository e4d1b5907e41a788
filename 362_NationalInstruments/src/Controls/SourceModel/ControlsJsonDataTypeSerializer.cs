using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Json;
using System.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Serializes HTML Source Model data types to the JSON equivalent.
    /// </summary>
    public static partial class ControlsJsonDataTypeSerializer
    {
        private const string StartIndex = "startIndex";
        private const string DataName = "data";

        /// <summary>
        /// Converts a <see cref="RangeAdjuster"/> value
        /// to the expected value for HTML serialization.
        /// </summary>
        /// <param name="adjuster">
        /// Instance of the <see cref="RangeAdjuster"/> to serialize.
        /// </param>
        /// <returns>
        /// A JSON-compatible value of the autoScale
        /// value.
        /// </returns>
        public static JsonValue SerializeAutoScale(RangeAdjuster adjuster)
        {
            string autoScale = "auto";
            // Adjusters with no explicit match, including unrecognized ones, serialize as "auto".
            // Continuous and paged charts share "sliding-window", and the fit and fit-visible
            // variants share "loose" and "exact".
            if (RangeAdjuster.None.Equals(adjuster))
            {
                autoScale = "none";
            }
            else if (RangeAdjuster.ContinuousChart.Equals(adjuster) ||
                RangeAdjuster.PagedChart.Equals(adjuster))
            {
                autoScale = "sliding-window";
            }
            else if (RangeAdjuster.GrowLoosely.Equals(adjuster))
            {
                autoScale = "growloose";
            }
            else if (RangeAdjuster.GrowExactly.Equals(adjuster))
            {
                autoScale = "growexact";
            }
            else if (RangeAdjuster.FitLoosely.Equals(adjuster) ||
                RangeAdjuster.FitVisibleLoosely.Equals(adjuster))
            {
                autoScale = "loose";
            }
            else if (RangeAdjuster.FitExactly.Equals(adjuster) ||
                RangeAdjuster.FitVisibleExactly.Equals(adjuster))
            {
                autoScale = "exact";
            }

            return JsonDataTypeSerializer.SerializeString(autoScale);
        }

        /// <summary>
        /// Converts a <see cref="IHistoryBuffer"/> value to the expected
        /// JSON value.
        /// </summary>
        /// <param name="historyBuffer">
        /// Instance of the <see cref="IHistoryBuffer"/> to serialize.
        /// </param>
        /// <param name="dataType">
        /// Instance of the <see cref="ValriTor"/>  to serialize.
        /// </param>
        /// <returns>
        /// A JSON-compatible representation of the history buffer value.
        /// </returns>
        public static JsonValue SerializeHistoryBuffer(IHistoryBuffer historyBuffer, ValriTor dataType)
        {
            // Without an explicit capacity, a missing buffer is reported with a size of 1024.
            return SerializeHistoryBuffer(historyBuffer, dataType, 1024);
        }

        /// <summary>
        /// Converts a <see cref="IHistoryBuffer"/> value to the expected
        /// JSON value.
        /// </summary>
        /// <param name="historyBuffer">
        /// Instance of the <see cref="IHistoryBuffer"/> to serialize.
        /// </param>
        /// <param name="dataType">
        /// Instance of the <see cref="ValriTor"/>  to serialize.
        /// </param>
        /// <param name="capacity">
        /// The size to report when no history buffer is given.
        /// </param>
        /// <returns>
        /// A JSON-compatible representation of the history buffer value.
        /// </returns>
        public static JsonValue SerializeHistoryBuffer(IHistoryBuffer historyBuffer, ValriTor dataType, int capacity)
        {
            var jsonHistoryBuffer = new JsonObject();
            var dataArray = new JsonArray();

            I2DHistoryBuffer historyBuffer2D = historyBuffer as I2DHistoryBuffer;

            // Default values
            int historyBufferCapacity = capacity;
            int startIndex = 0;

            // Array types are reduced to their element type, so each buffered entry is serialized
            // as one element.
            ValriTor elementDataType = dataType.IsArray() ? dataType.GetElementType() : dataType;

            if (historyBuffer != null)
            {
                historyBufferCapacity = historyBuffer.Capacity;
                // The reported size is the buffer's own capacity. The capacity argument only
                // applies when historyBuffer is null, and in that case the data array is empty and
                // startIndex is 0.
                startIndex = ExtractStartIndex(historyBuffer);

                // Two-dimensional buffers produce an array of per-column arrays; all other buffers
                // produce a flat array.
                if (historyBuffer2D != null)
                {
                    dataArray = SerializeDataFromHistoryBuffer2D(historyBuffer2D, elementDataType);
                }
                else
                {
                    dataArray = SerializeDataFromHistoryBuffer1D(historyBuffer, elementDataType);
                }
            }

            jsonHistoryBuffer["valueType"] = "HistoryBuffer";
            jsonHistoryBuffer["size"] = historyBufferCapacity;
            jsonHistoryBuffer[ControlsJsonDataTypeSerializer.StartIndex] = startIndex;
            jsonHistoryBuffer[ControlsJsonDataTypeSerializer.DataName] = dataArray;

            return jsonHistoryBuffer;
        }

        /// <summary>
        /// Helper method to convert a <see cref="SMThickness"/>
        /// value to the expected JSON value.
        /// </summary>
        /// <param name="thickness">
        /// Instance of the <see cref="SMThickness"/> to serialize.
        /// </param>
        /// <returns>
        /// A JSON-compatible representation of the thickness value.
        /// </returns>
        public static JsonValue SerializePlotAreaMargin(SMThickness thickness)
        {
            return JsonDataTypeSerializer.SerializeString(JsonDataTypeSerializer.SerializeThickness(thickness)?.ToString());
        }

        /// <summary>
        /// Helper method to get a <see cref="RangeScaleKind"/> value
        /// to the expected JSON value for Html Serialization.
        /// </summary>
        /// <param name="rangeScaleKind">
        /// Instance of the <see cref="RangeScaleKind"/> to serialize.
        /// </param>
        /// <returns>
        /// A JSON-compatible representation of the range scale key value.
        /// </returns>
        public static JsonValue SerializeRangeScaleKind(RangeScaleKind rangeScaleKind)
        {
            // Any scale kind other than Linear serializes as true.
            return JsonDataTypeSerializer.SerializeBoolean(!rangeScaleKind.Equals(RangeScaleKind.Linear));
        }

        /// <summary>
        /// Method to control the text wrapping behavior for a text element 
        /// in HTML Serialization.
        /// </summary>
        /// <param name="shouldWrap">
        /// The boolean wrapping state.
        /// </param>
        /// <returns>
        /// A JSON-compatible representation of the wrap value.
        /// </returns>
        public static JsonValue SerializeTextWrap(bool shouldWrap)
        {
            return JsonDataTypeSerializer.SerializeString(shouldWrap ? "soft" : "off");
        }

        /// <summary>
        /// Method to control the enter key behavior behavior for a text element 
        /// in HTML Serialization.
        /// </summary>
        /// <param name="acceptsReturn">
        /// The boolean value indicating if the attributes sets a "\n".
        /// </param>
        /// <returns>
        /// A JSON-compatible representation of the enter key behavior.
        /// </returns>
        public static JsonValue SerializeEnterKeyBehavior(bool acceptsReturn)
        {
            return JsonDataTypeSerializer.SerializeString(acceptsReturn ? "newLine" : "submit");
        }

        /// <summary>
        /// Method to serialize SMValueFormatter to Json Value.
        /// </summary>
        /// <param name="valueFormatter">
        /// The value formatter.
        /// </param>
        /// <returns>
        /// A JSON-compatible representation of the valuue formatter.
        /// </returns>
        public static JsonValue SerializeValueFormatter(SMValueFormatter valueFormatter)
        {
            string fractionalSecondsFormat = GetFractionalSecondsStringFormatIfAvailable(valueFormatter);
            return JsonDataTypeSerializer.SerializeString(valueFormatter?.AsInvariantString + fractionalSecondsFormat ?? string.Empty);
        }

        private static int ExtractStartIndex(IHistoryBuffer? historyBuffer)
        {
            int startIndex = 0;
            if (historyBuffer != null)
            {
                int totalCount = historyBuffer.TotalCount;
                int historyBufferCapacity = historyBuffer.Capacity;
                // The start index counts the entries that have been pushed out of the buffer. For
                // example, with TotalCount 1500 and Capacity 1024 it is 476; while TotalCount is
                // at or below Capacity it is 0.
                startIndex = totalCount > historyBufferCapacity ? totalCount - historyBufferCapacity : 0;
            }

            return startIndex;
        }

        private static object GetDataValueFromHistoryBuffer(object? data)
        {
            // A cluster entry is reduced to its first field; any other value, including null, is
            // passed through unchanged.
            if (!(data is ICluster datasCluster))
            {
                return data;
            }

            return datasCluster[0];
        }

        private static string GetFractionalSecondsStringFormatIfAvailable(SMValueFormatter? formatter)
        {
            var timeFormatter = formatter as SMTimeValueFormatter;
            if (timeFormatter == null)
            {
                return string.Empty;
            }

            // The fractional seconds format uses one "S" per digit, so 3 fractional seconds
            // becomes ".SSS".
            return $".{new string('S', timeFormatter.FractionalSeconds)}";
        }

        private static JsonArray SerializeDataFromHistoryBuffer1D(IHistoryBuffer structHistoryBuffer, ValriTor dataType)
        {
            var serializedHistoryBuffer = new JsonArray();

            ValriTor fieldDataType = dataType;
            if (structHistoryBuffer != null)
            {
                if (dataType.IsCluster())
                {
                    // For cluster types only the first field's type is used, which matches
                    // GetDataValueFromHistoryBuffer taking field 0 of each entry. This assumes the
                    // cluster has at least one field, since First throws on an empty field list.
                    fieldDataType = dataType.GetFields().First().GetDataType();
                }

                foreach (var data in structHistoryBuffer)
                {
                    var dataValue = GetDataValueFromHistoryBuffer(data);
                    serializedHistoryBuffer.Add(
                        JsonDataTypeSerializer.SerializeValue(dataValue, fieldDataType));
                }
            }

            return serializedHistoryBuffer;
        }

        private static JsonArray SerializeDataFromHistoryBuffer2D(I2DHistoryBuffer historyBuffer2D, ValriTor dataType)
        {
            var serializedHistoryBuffer = new JsonArray();

            ValriTor fieldDataType = dataType;
            if (historyBuffer2D != null)
            {
                if (dataType.IsCluster())
                {
                    fieldDataType = dataType.GetFields().First().GetDataType();
                }

                // The output is grouped by column: there is one inner array for each of the Width
                // points, each holding Count entries read with GetValue(i, pntIndex).
                for (int pntIndex = 0; pntIndex < historyBuffer2D.Width; pntIndex++)
                {
                    var serializedPointHistory = new JsonArray();
                    for (int i = 0; i < historyBuffer2D.Count; i++) 
                    {
                        var dataValue = GetDataValueFromHistoryBuffer(historyBuffer2D.GetValue(i, pntIndex));
                        serializedPointHistory.Add(JsonDataTypeSerializer.SerializeValue(dataValue, fieldDataType));
                    }
                    serializedHistoryBuffer.Add(serializedPointHistory);
                }
            }
            return serializedHistoryBuffer;
        }
    }
}
