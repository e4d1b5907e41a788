using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class BufferAttributes
        {

            /// <summary>
            /// Sends a query to the server for BufOutputBufSize, causing the server to store the query results on the client.
            /// </summary>
            public void AddBufOutputBufSizeRequest()
            {
                // Queues the output buffer size query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.BufOutputBufSize, "");
            }

            /// <summary>
            /// Gets the number of samples the output buffer can hold for each channel in the task.
            /// </summary>
            public void GetBufOutputBufSize(out uint data)
            {
                // The size is in samples per channel. For example, 500 with 2 channels holds 1000
                // samples in total.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.BufOutputBufSize, "");
            }
            
            /// <summary>
            /// Sets the number of samples the output buffer can hold for each channel in the task.
            /// </summary>
            public void SetBufOutputBufSize(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.BufOutputBufSize, value, isAppToDll: true);
                // Staged with isAppToDll: true and then read back to report the size the driver
                // accepted.
                AddBufOutputBufSizeRequest();
            }
            
            /// <summary>
            /// Sets the number of samples the output buffer can hold for each channel in the task.
            /// </summary>
            public void ResetBufOutputBufSize()
            {
                
                // Removes the staged size so that the driver chooses the buffer size.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.BufOutputBufSize);
                
                
            }
        }
    }
}
