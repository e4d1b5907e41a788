using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class BufferAttributes
        {

            /// <summary>
            /// Sends a query to the server for BufInputOnbrdBufSize, causing the server to store the query results on the client.
            /// </summary>
            public void AddBufInputOnbrdBufSizeRequest()
            {
                // Queues the onboard input buffer size query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.BufInputOnbrdBufSize, "");
            }

            /// <summary>
            /// Indicates the number of samples the onboard input buffer holds for each channel in the task.
            /// </summary>
            public void GetBufInputOnbrdBufSize(out uint data)
            {
                // Samples per channel held on the device, separate from the host buffer size
                // above.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.BufInputOnbrdBufSize, "");
            }
            
            /// <summary>
            /// Specifies the number of samples the onboard input buffer holds for each channel in the task.
            /// </summary>
            public void SetBufInputOnbrdBufSize(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.BufInputOnbrdBufSize, value);
                // Staged without isAppToDll, unlike the host buffer size, and then queued for
                // read-back.
                AddBufInputOnbrdBufSizeRequest();
            }
            
            /// <summary>
            /// Specifies the number of samples the onboard input buffer holds for each channel in the task.
            /// </summary>
            public void ResetBufInputOnbrdBufSize()
            {
                
                // Removes only the staged value.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.BufInputOnbrdBufSize);
                
                
            }
        }
    }
}
