using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class BufferAttributes
        {

            /// <summary>
            /// Sends a query to the server for BufOutputOnbrdBufSize, causing the server to store the query results on the client.
            /// </summary>
            public void AddBufOutputOnbrdBufSizeRequest()
            {
                // Queues the onboard output buffer size query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.BufOutputOnbrdBufSize, "");
            }

            /// <summary>
            /// Indicates the number of samples the onboard output buffer holds for each channel in the task.
            /// </summary>
            public void GetBufOutputOnbrdBufSize(out uint data)
            {
                // Samples per channel held on the device, separate from the host output buffer.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.BufOutputOnbrdBufSize, "");
            }
            
            /// <summary>
            /// Specifies the number of samples the onboard output buffer holds for each channel in the task.
            /// </summary>
            public void SetBufOutputOnbrdBufSize(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.BufOutputOnbrdBufSize, value, isAppToDll: true);
                // Staged with isAppToDll: true and then queued for read-back.
                AddBufOutputOnbrdBufSizeRequest();
            }
            
            /// <summary>
            /// Specifies the number of samples the onboard output buffer holds for each channel in the task.
            /// </summary>
            public void ResetBufOutputOnbrdBufSize()
            {
                
                // Removes only the staged onboard size.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.BufOutputOnbrdBufSize);
                
                
            }
        }
    }
}
