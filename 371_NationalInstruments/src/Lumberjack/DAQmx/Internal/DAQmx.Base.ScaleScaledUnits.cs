using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ScaleAttributes
        {
            /// <summary>
            /// Sends a query to the server for ScaleScaledUnits, causing the server to store the query results on the client.
            /// </summary>
            public void AddScaleScaledUnitsRequest(string scaleName = "") 
            {
                // One request per scale name. The default argument issues the request with that
                // default as the key.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ScaleScaledUnits, scaleName);
            }

            /// <summary>
            /// Gets the units of the scaled data. Set this attribute when using linear or map scaling.
            /// </summary>
            /// <param name="scaleName">The name of the scale to be queried in the JSON output.</param>
            public void GetScaleScaledUnits(string scaleName, out string data)
            {
                // The scale name must match the one used in the request, or no matching result is
                // found.
                data = jsonTaskQueryManager.GetAttributeValue<string>((uint)NiDAQmxAttributes.ScaleScaledUnits, scaleName);
            }

            /// <summary>
            /// Sends a query to the server for ScaleScaledUnits for all of the given scales.
            /// </summary>
            /// <param name="scaleName">An IEnumerable of scales to be queried in the JSON output.</param>
            public void AddScaleScaledUnitsRequest(System.Collections.Generic.IEnumerable<string> scaleName)
            {
                // One request per element, in order. Duplicates repeat the request, an empty
                // sequence queues nothing, and a null sequence throws.
                foreach(string s in scaleName)
                {
                    // Resolves to the single-string overload, not a recursive call to this one.
                    AddScaleScaledUnitsRequest(s);
                }
            }

            /// <summary>
            /// Gets the units of the scaled data for each scale in the Server's response.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> GetAllScaleScaledUnits()
            {
                // Maps scale name to units for every scale answered. Scales never queried are
                // absent.
                return jsonTaskQueryManager.GetAttributeValues<string>((uint)NiDAQmxAttributes.ScaleScaledUnits);
            }

            /// <summary>
            /// Sets the units of the scaled data. Set this attribute when using linear or map scaling.
            /// </summary>
            /// <param name="scaleName">The name of the scale to be queried in the JSON output.</param>
            public void SetScaleScaledUnits(string scaleName, string value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddScaleAttribute<string>((uint)NiDAQmxAttributes.ScaleScaledUnits, value, isAppToDll: true, scaleName);
            }
            
            /// <summary>
            /// Removes the units of the scaled data. Set this attribute when using linear or map scaling.
            /// </summary>
            /// <param name="scaleName">The name of the scale to be queried in the JSON output.</param>
            public void ResetScaleScaledUnits(string scaleName)
            {
                // Removes the staged units for this scale only.
                jsonTaskConfigurationBuilder.RemoveScaleAttribute((uint)NiDAQmxAttributes.ScaleScaledUnits, scaleName);
            }
        }
    }
}
