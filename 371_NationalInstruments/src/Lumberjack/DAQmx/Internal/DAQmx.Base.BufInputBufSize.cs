using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class BufferAttributes
        {

            /// <summary>
            /// Sends a query to the server for BufInputBufSize, causing the server to store the query results on the client.
            /// </summary>
            public void AddBufInputBufSizeRequest()
            {
                // Queues the input buffer size query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.BufInputBufSize, "");
            }

            /// <summary>
            /// Gets the number of samples the input buffer can hold for each channel in the task.
            /// </summary>
            public void GetBufInputBufSize(out uint data)
            {
                // The size is in samples per channel, not bytes. For example, 1000 with 4 channels
                // holds 4000 samples in total.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.BufInputBufSize, "");
            }
            
            /// <summary>
            /// Sets the number of samples the input buffer can hold for each channel in the task.
            /// </summary>
            public void SetBufInputBufSize(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.BufInputBufSize, value, isAppToDll: true);
                // Staged with isAppToDll: true and then read back, so any size adjusted by the
                // driver is what gets reported.
                AddBufInputBufSizeRequest();
            }
            
            /// <summary>
            /// Sets the number of samples the input buffer can hold for each channel in the task.
            /// </summary>
            public void ResetBufInputBufSize()
            {
                
                // Removes the staged size so that the driver chooses the buffer size.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.BufInputBufSize);
                
                
            }
        }
    }
}
