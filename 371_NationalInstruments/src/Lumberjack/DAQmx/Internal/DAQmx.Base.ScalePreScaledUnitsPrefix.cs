using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ScaleAttributes
        {
            /// <summary>
            /// Sends a query to the server for ScalePreScaledUnitsPrefix, causing the server to store the query results on the client.
            /// </summary>
            public void AddScalePreScaledUnitsPrefixRequest(string scaleName = "") 
            {
                // Queues the prefix query keyed by scale name. The default argument issues the
                // request with that default as the key.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ScalePreScaledUnitsPrefix, scaleName);
            }

            /// <summary>
            /// Gets the prefix of the prescaled units of the channel.
            /// </summary>
            /// <param name="scaleName">The name of the scale to be queried in the JSON output.</param>
            public void GetScalePreScaledUnitsPrefix(string scaleName, out UnitPrefixes data)
            {
                // Decodes the result as the UnitPrefixes enum. The scale name must match the one
                // in the request.
                data = jsonTaskQueryManager.GetAttributeValue<UnitPrefixes>((uint)NiDAQmxAttributes.ScalePreScaledUnitsPrefix, scaleName);
            }

            /// <summary>
            /// Sends a query to the server for ScalePreScaledUnitsPrefix for all of the given scales.
            /// </summary>
            /// <param name="scaleName">An IEnumerable of scales to be queried in the JSON output.</param>
            public void AddScalePreScaledUnitsPrefixRequest(System.Collections.Generic.IEnumerable<string> scaleName)
            {
                // Queues one request per name in order. Duplicates repeat, an empty sequence does
                // nothing, and a null sequence throws.
                foreach(string s in scaleName)
                {
                    // Dispatches to the single-name overload.
                    AddScalePreScaledUnitsPrefixRequest(s);
                }
            }

            /// <summary>
            /// Gets the prefix of the prescaled units of the channel for each scale in the Server's response.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, UnitPrefixes> GetAllScalePreScaledUnitsPrefix()
            {
                // Returns the prefix of every answered scale keyed by scale name. Only scales
                // queried earlier are included.
                return jsonTaskQueryManager.GetAttributeValues<UnitPrefixes>((uint)NiDAQmxAttributes.ScalePreScaledUnitsPrefix);
            }

            /// <summary>
            /// Sets the prefix of the prescaled units of the channel.
            /// </summary>
            /// <param name="scaleName">The name of the scale to be queried in the JSON output.</param>
            public void SetScalePreScaledUnitsPrefix(string scaleName, UnitPrefixes value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddScaleAttribute<UnitPrefixes>((uint)NiDAQmxAttributes.ScalePreScaledUnitsPrefix, value, isAppToDll: true, scaleName);
            }
            
            /// <summary>
            /// Removes the prefix of the prescaled units of the channel.
            /// </summary>
            /// <param name="scaleName">The name of the scale to be queried in the JSON output.</param>
            public void ResetScalePreScaledUnitsPrefix(string scaleName)
            {
                // Removes this scale's staged prefix; other scales are not affected.
                jsonTaskConfigurationBuilder.RemoveScaleAttribute((uint)NiDAQmxAttributes.ScalePreScaledUnitsPrefix, scaleName);
            }
        }
    }
}
