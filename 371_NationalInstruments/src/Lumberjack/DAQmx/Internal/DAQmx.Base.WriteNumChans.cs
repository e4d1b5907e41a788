using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteNumChans, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteNumChansRequest()
            {
                // Queues the write channel count query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteNumChans, "");
            }

            /// <summary>
            /// Indicates the number of channels in the task.
            /// </summary>
            public void GetWriteNumChans(out uint data)
            {
                // A uint count; zero means the task has no output channels.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.WriteNumChans, "");
            }
            
            /// <summary>
            /// Specifies the number of channels in the task.
            /// </summary>
            public void SetWriteNumChans(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.WriteNumChans, value);
                // Staged and then read back; the driver's count is reported.
                AddWriteNumChansRequest();
            }
            
            /// <summary>
            /// Specifies the number of channels in the task.
            /// </summary>
            public void ResetWriteNumChans()
            {
                
                // Removes only the staged count.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteNumChans);
                
                
            }
        }
    }
}
