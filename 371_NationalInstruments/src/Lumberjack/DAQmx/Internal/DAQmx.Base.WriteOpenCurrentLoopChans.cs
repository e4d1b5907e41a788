using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteOpenCurrentLoopChans, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteOpenCurrentLoopChansRequest()
            {
                // Queues the open current loop channel list query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteOpenCurrentLoopChans, "");
            }

            /// <summary>
            /// Indicates an array of physical channel names corresponding to the channels specified in the task that are experiencing open-current-loop fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void GetWriteOpenCurrentLoopChans(out string [] data)
            {
                // The physical channel names match creation names. An empty array means no open
                // loop was reported.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.WriteOpenCurrentLoopChans, "");
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing open-current-loop fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void SetWriteOpenCurrentLoopChans(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.WriteOpenCurrentLoopChans, value);
                // Stages the array and then queues the read-back in the same exchange.
                AddWriteOpenCurrentLoopChansRequest();
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing open-current-loop fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void ResetWriteOpenCurrentLoopChans()
            {
                
                // Removes only the staged list.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteOpenCurrentLoopChans);
                
                
            }
        }
    }
}
