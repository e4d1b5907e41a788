using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteSpaceAvail, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteSpaceAvailRequest()
            {
                // Queues the available buffer space query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteSpaceAvail, "");
            }

            /// <summary>
            /// Indicates the space currently available in the buffer for writing more samples.
            /// </summary>
            public void GetWriteSpaceAvail(out uint data)
            {
                // A uint in samples per channel. It changes with every write and generation, so it
                // is only valid at the time of the query.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.WriteSpaceAvail, "");
            }
            
            /// <summary>
            /// Specifies the space currently available in the buffer for writing more samples.
            /// </summary>
            public void SetWriteSpaceAvail(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.WriteSpaceAvail, value);
                // The value is staged and then read back; the driver's figure is what the read
                // reports.
                AddWriteSpaceAvailRequest();
            }
            
            /// <summary>
            /// Specifies the space currently available in the buffer for writing more samples.
            /// </summary>
            public void ResetWriteSpaceAvail()
            {
                
                // Removes only the staged value.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteSpaceAvail);
                
                
            }
        }
    }
}
