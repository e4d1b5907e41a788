using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WritePowerSupplyFaultChans, causing the server to store the query results on the client.
            /// </summary>
            public void AddWritePowerSupplyFaultChansRequest()
            {
                // Queues the power supply fault channel list query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WritePowerSupplyFaultChans, "");
            }

            /// <summary>
            /// Indicates an array of physical channel names representing the channels specified in the task experiencing power supply fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void GetWritePowerSupplyFaultChans(out string [] data)
            {
                // The names match those given at channel creation. An empty result means no
                // channel reports a supply fault.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.WritePowerSupplyFaultChans, "");
            }
            
            /// <summary>
            /// Specifies an array of physical channel names representing the channels specified in the task experiencing power supply fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void SetWritePowerSupplyFaultChans(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.WritePowerSupplyFaultChans, value);
                // Stages the array, then asks for its read-back.
                AddWritePowerSupplyFaultChansRequest();
            }
            
            /// <summary>
            /// Specifies an array of physical channel names representing the channels specified in the task experiencing power supply fault conditions. These are the same channel names specified in the *channels to write* input of DAQmxCreateAOVoltageChan.
            /// </summary>
            public void ResetWritePowerSupplyFaultChans()
            {
                
                // Removes only the staged list.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WritePowerSupplyFaultChans);
                
                
            }
        }
    }
}
