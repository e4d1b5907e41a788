using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {

            /// <summary>
            /// Sends a query to the server for ReadRawDataWidth, causing the server to store the query results on the client.
            /// </summary>
            public void AddReadRawDataWidthRequest()
            {
                // Queues the raw data width query. The answer is a byte count per multiplexed
                // sample.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ReadRawDataWidth, "");
            }

            /// <summary>
            /// Returns the total number of bytes per sample required to read a multiplexed sample. Each sample may consist of multiple bytes that result from a task that consists uses multiple interleaved AI channels with different sizes of data.
            /// </summary>
            public void GetReadRawDataWidth(out uint data)
            {
                // The width is in bytes. For example, two interleaved channels of 2 bytes each
                // give 4. Size raw read buffers from this value, not from the channel count.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.ReadRawDataWidth, "");
            }
            
            /// <summary>
            /// Specifies the total number of bytes per sample required to read a multiplexed sample. Each sample may consist of multiple bytes that result from a task that consists uses multiple interleaved AI channels with different sizes of data.
            /// </summary>
            public void SetReadRawDataWidth(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.ReadRawDataWidth, value);
                // Read-back is queued so that the width the driver reports replaces any assumption
                // made by the caller.
                AddReadRawDataWidthRequest();
            }
            
            /// <summary>
            /// Specifies the total number of bytes per sample required to read a multiplexed sample. Each sample may consist of multiple bytes that result from a task that consists uses multiple interleaved AI channels with different sizes of data.
            /// </summary>
            public void ResetReadRawDataWidth()
            {
                
                // Removes the staged width. The reported width still depends on the task's
                // channels.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadRawDataWidth);
                
                
            }
        }
    }
}
