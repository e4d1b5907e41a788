using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteExternalOvervoltageChans, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteExternalOvervoltageChansRequest()
            {
                // Queues the external overvoltage channel list query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteExternalOvervoltageChans, "");
            }

            /// <summary>
            /// Indicates an array of physical channel names corresponding to the channels specified in the task that are experiencing external overvoltage fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void GetWriteExternalOvervoltageChans(out string [] data)
            {
                // The names follow the channel creation names. An empty array means no faulted
                // channel.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.WriteExternalOvervoltageChans, "");
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing external overvoltage fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void SetWriteExternalOvervoltageChans(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.WriteExternalOvervoltageChans, value);
                // The array is staged before its read-back is queued. Both go out together.
                AddWriteExternalOvervoltageChansRequest();
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing external overvoltage fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void ResetWriteExternalOvervoltageChans()
            {
                
                // Removes the staged list only; results already fetched remain.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteExternalOvervoltageChans);
                
                
            }
        }
    }
}
