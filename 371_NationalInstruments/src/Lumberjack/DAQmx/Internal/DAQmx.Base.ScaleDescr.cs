using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ScaleAttributes
        {
            /// <summary>
            /// Sends a query to the server for ScaleDescription, causing the server to store the query results on the client.
            /// </summary>
            public void AddScaleDescrRequest(string scaleName = "") 
            {
                // The query is keyed by scale name, so each scale needs its own request. A default
                // argument issues the request with that default as the key.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ScaleDescr, scaleName);
            }

            /// <summary>
            /// Gets the plain-language description of the scale.
            /// </summary>
            /// <param name="scaleName">The name of the scale to be queried in the JSON output.</param>
            public void GetScaleDescr(string scaleName, out string data)
            {
                // The lookup must use the same scale name as the request, or no matching result is
                // found.
                data = jsonTaskQueryManager.GetAttributeValue<string>((uint)NiDAQmxAttributes.ScaleDescr, scaleName);
            }

            /// <summary>
            /// Sends a query to the server for ScaleDescription for all of the given scales.
            /// </summary>
            /// <param name="scaleName">An IEnumerable of scales to be queried in the JSON output.</param>
            public void AddScaleDescrRequest(System.Collections.Generic.IEnumerable<string> scaleName)
            {
                // Issues one request per name in enumeration order. A duplicate name is requested
                // twice, and an empty sequence queues nothing. A null sequence throws when
                // enumerated.
                foreach(string s in scaleName)
                {
                    // Calls the single-name overload; the string type chooses it over this
                    // IEnumerable overload.
                    AddScaleDescrRequest(s);
                }
            }

            /// <summary>
            /// Gets the plain-language description of each scale in the Server's response.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> GetAllScaleDescr()
            {
                // Returns every answered description keyed by scale name. Only scales queried
                // earlier appear in it.
                return jsonTaskQueryManager.GetAttributeValues<string>((uint)NiDAQmxAttributes.ScaleDescr);
            }

            /// <summary>
            /// Sets the plain-language description of the scale.
            /// </summary>
            /// <param name="scaleName">The name of the scale to be queried in the JSON output.</param>
            public void SetScaleDescr(string scaleName, string value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddScaleAttribute<string>((uint)NiDAQmxAttributes.ScaleDescr, value, isAppToDll: true, scaleName);
            }
            
            /// <summary>
            /// Removes the plain-language description of the scale.
            /// </summary>
            /// <param name="scaleName">The name of the scale to be queried in the JSON output.</param>
            public void ResetScaleDescr(string scaleName)
            {
                // Removes the staged description for this scale only; other scales keep theirs.
                jsonTaskConfigurationBuilder.RemoveScaleAttribute((uint)NiDAQmxAttributes.ScaleDescr, scaleName);
            }
        }
    }
}
