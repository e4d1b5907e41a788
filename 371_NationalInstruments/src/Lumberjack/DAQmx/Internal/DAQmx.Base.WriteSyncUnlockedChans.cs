using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteSyncUnlockedChans, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteSyncUnlockedChansRequest()
            {
                // Queues the write side unlocked channel list query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteSyncUnlockedChans, "");
            }

            /// <summary>
             /// Indicates an array of channels out of clock, divisor, and trigger alignment which could not be aligned because they do not have timebases themselves.
            /// </summary>
            public void GetWriteSyncUnlockedChans(out string [] data)
            {
                // Lists channels that lack their own timebase and are out of alignment. An empty
                // array means all are aligned.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.WriteSyncUnlockedChans, "");
            }
            
            /// <summary>
             /// Specifies an array of channels out of clock, divisor, and trigger alignment which could not be aligned because they do not have timebases themselves.
            /// </summary>
            public void SetWriteSyncUnlockedChans(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.WriteSyncUnlockedChans, value);
                // Stages the array and then queues its read-back.
                AddWriteSyncUnlockedChansRequest();
            }
            
            /// <summary>
            /// Specifies an array of channels out of clock, divisor, and trigger alignment which could not be aligned because they do not have timebases themselves.
            /// </summary>
            public void ResetWriteSyncUnlockedChans()
            {
                
                // Removes only the staged list.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteSyncUnlockedChans);
                
                
            }
        }
    }
}
