using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteOvertemperatureChans, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteOvertemperatureChansRequest()
            {
                // Queues the overtemperature channel list query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteOvertemperatureChans, "");
            }

            /// <summary>
            /// Indicates an array of physical channel names corresponding to the channels specified in the task that are experiencing overtemperature fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void GetWriteOvertemperatureChans(out string [] data)
            {
                // The physical channel names match those used to create the channels. Check the
                // matching flag first to avoid fetching an empty list.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.WriteOvertemperatureChans, "");
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing overtemperature fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void SetWriteOvertemperatureChans(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.WriteOvertemperatureChans, value);
                // Stages the array and then queues its read-back.
                AddWriteOvertemperatureChansRequest();
            }
            
            /// <summary>
            /// Specifies an array of physical channel names corresponding to the channels specified in the task that are experiencing overtemperature fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void ResetWriteOvertemperatureChans()
            {
                
                // Removes the staged list only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteOvertemperatureChans);
                
                
            }
        }
    }
}
