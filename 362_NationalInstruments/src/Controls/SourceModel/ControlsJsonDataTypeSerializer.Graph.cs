using System.Json;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (the graph models' HTML and JSON generators call it; declared nowhere): a graph's data in its JSON
    /// form, typed by the graph's data source type: a chart's history buffer as its buffered data, any other value as
    /// a value of that type.
    /// </summary>
    public static partial class ControlsJsonDataTypeSerializer
    {
        /// <summary>
        /// Converts a graph's data value to the expected JSON value.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="symbol">The graph's data property.</param>
        /// <param name="value">The data.</param>
        /// <returns>A JSON-compatible representation of the data.</returns>
        public static JsonValue SerializeGraphValue(GraphBaseModel graph, PropertySymbol symbol, object value)
        {
            var historyBuffer = value as IHistoryBuffer;
            return historyBuffer != null
                ? SerializeHistoryBuffer(historyBuffer, graph.DataSourceType)
                : JsonDataTypeSerializer.SerializeValue(value, graph.DataSourceType);
        }
    }
}
