using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteOverloadedChans, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteOverloadedChansRequest()
            {
                // Queues the overloaded channel list query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteOverloadedChans, "");
            }

            /// <summary>
            /// Indicates an array of physical channel names corresponding to the channels specified in the task that are experiencing overload fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void GetWriteOverloadedChans(out string [] data)
            {
                // The names follow the channel creation names. Pair this with the matching flag to
                // know whether to expect entries.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.WriteOverloadedChans, "");
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing overload fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void SetWriteOverloadedChans(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.WriteOverloadedChans, value);
                // Stages the array and then queues its read-back.
                AddWriteOverloadedChansRequest();
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing overload fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void ResetWriteOverloadedChans()
            {
                
                // Removes only the staged list.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteOverloadedChans);
                
                
            }
        }
    }
}
