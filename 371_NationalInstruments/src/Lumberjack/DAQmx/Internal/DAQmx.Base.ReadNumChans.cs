using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {

            /// <summary>
            /// Sends a query to the server for ReadNumChans, causing the server to store the query results on the client.
            /// </summary>
            public void AddReadNumChansRequest()
            {
                // Queues the channel count query for the read side of the task.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ReadNumChans, "");
            }

            /// <summary>
            /// Indicates the number of channels associated with the task.
            /// </summary>
            public void GetReadNumChans(out uint data)
            {
                // A uint count; zero is possible for a task that has no read channels.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.ReadNumChans, "");
            }
            
            /// <summary>
            /// Specifies the number of channels associated with the task.
            /// </summary>
            public void SetReadNumChans(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.ReadNumChans, value);
                // The value is staged and then read back, and the driver's count is what gets
                // reported.
                AddReadNumChansRequest();
            }
            
            /// <summary>
            /// Specifies the number of channels associated with the task.
            /// </summary>
            public void ResetReadNumChans()
            {
                
                // Removes only the staged count.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadNumChans);
                
                
            }
        }
    }
}
