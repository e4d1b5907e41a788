using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteRegenMode, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteRegenModeRequest()
            {
                // Queues the regeneration mode query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteRegenMode, "");
            }

            /// <summary>
            /// Specifies whether to allow the device to generate the same data multiple times.
            /// </summary>
            public void GetWriteRegenMode(out NationalInstruments.DAQmx.Api.Internal.RegenerationMode1 data)
            {
                // Returns the RegenerationMode1 enum as decoded.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.RegenerationMode1>((uint)NiDAQmxAttributes.WriteRegenMode, "");
            }
            
            /// <summary>
            /// Specifies whether to allow the device to generate the same data multiple times.
            /// </summary>
            public void SetWriteRegenMode(NationalInstruments.DAQmx.Api.Internal.RegenerationMode1 value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.RegenerationMode1>((uint)NiDAQmxAttributes.WriteRegenMode, value, isAppToDll: true);
                // The value is staged and then read back so the mode the driver accepted can be
                // confirmed.
                AddWriteRegenModeRequest();
            }
            
            /// <summary>
            /// Specifies whether to allow the device to generate the same data multiple times.
            /// </summary>
            public void ResetWriteRegenMode()
            {
                
                // Removes the staged mode.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteRegenMode);
                
                
            }
        }
    }
}
