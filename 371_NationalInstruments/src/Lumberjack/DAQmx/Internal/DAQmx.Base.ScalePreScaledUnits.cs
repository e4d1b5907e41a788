using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ScaleAttributes
        {
            /// <summary>
            /// Sends a query to the server for ScalePreScaledUnits, causing the server to store the query results on the client.
            /// </summary>
            public void AddScalePreScaledUnitsRequest(string scaleName = "") 
            {
                // Queues the pre-scaled units query keyed by scale name. The default argument
                // issues the request with that default as the key.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ScalePreScaledUnits, scaleName);
            }
        }
    }
}
