using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteOvercurrentChans, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteOvercurrentChansRequest()
            {
                // Queues the overcurrent channel list query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteOvercurrentChans, "");
            }

            /// <summary>
            /// Indicates an array of physical channel names corresponding to the channels specified in the task that are experiencing overcurrent fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void GetWriteOvercurrentChans(out string [] data)
            {
                // The names match those used when the channels were created. An empty result means
                // no channel is faulted.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.WriteOvercurrentChans, "");
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing overcurrent fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void SetWriteOvercurrentChans(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.WriteOvercurrentChans, value);
                // Stages the array and queues its read-back in the same exchange.
                AddWriteOvercurrentChansRequest();
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing overcurrent fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void ResetWriteOvercurrentChans()
            {
                
                // Removes the staged list only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteOvercurrentChans);
                
                
            }
        }
    }
}
