namespace NationalInstruments.Controls.Runtime
{
    using System;
    using System.Json;
    using System.Linq;
    using NationalInstruments.Controls.Runtime;
    using NationalInstruments.DataValues;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PackedData;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// Central location for static/helper methods that maintain a shared implementation
    /// amongst the three different runtime scenarios - WebRTE, JavaRTE, and DesktopRTE
    /// </summary>
    internal static partial class TreeControlRuntimeHelpers
    {
        /// <summary>
        /// JSON representation of row data needs to be converted to a DynamicClusterArray or DynamicCluster since
        /// TreeItemData does not except JsonValue.
        /// </summary>
        /// <param name="jsonRowData">Row data that was emitted with a TreeControl's TreeFoldingChanged event.</param>
        /// <returns>JsonValue as a new data type</returns>
        public static object ConvertJsonRowDataToClusterData(JsonValue jsonRowData)
        {
            // Single-dem row data (Tree w/o attached data)
            if (jsonRowData is JsonArray rows)
            {
                // One slot is allocated per JSON row, so the loop below fills exactly rows.Count
                // clusters.
                ClusterFieldCollection clusterItemData = new ClusterFieldCollection(rows.Count);

                for (int index = 0; index < clusterItemData.ClusterCapacity; index++)
                {
                    // Each row must be a JSON object; any other element throws
                    // InvalidCastException.
                    var jsonCluster = (JsonObject)rows[index];
                    // Every field value is cast to string, so a row with a number or a nested
                    // object throws.
                    DynamicCluster cluster = new DynamicCluster(
                        jsonCluster.Keys,
                        jsonCluster.Values.Select(v => (string)v));

                    clusterItemData.SetCluster(index, cluster);
                }

                return clusterItemData;
            }

            // Cluster-dem row data (Tree w/ attached data)
            else
            {
                // A null value or a value that is neither an array nor an object fails this cast.
                JsonObject jsonCluster = (JsonObject)jsonRowData;
                DynamicCluster cluster = new DynamicCluster(
                    jsonCluster.Keys,
                    jsonCluster.Values.Select(v => (string)v));

                return cluster;
            }
        }
    }
}
