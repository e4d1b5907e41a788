using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WritePowerSupplyFaultChansExist, causing the server to store the query results on the client.
            /// </summary>
            public void AddWritePowerSupplyFaultChansExistRequest()
            {
                // Queues the power supply fault flag query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WritePowerSupplyFaultChansExist, "");
            }

            /// <summary>
            /// Indicates whether power supply fault conditions exist on the channels in the task.
            /// </summary>
            public void GetWritePowerSupplyFaultChansExist(out int data)
            {
                // An int flag; a nonzero value means a supply fault on at least one channel.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.WritePowerSupplyFaultChansExist, "");
            }
            
            /// <summary>
            /// Specifies whether power supply fault conditions exist on the channels in the task.
            /// </summary>
            public void SetWritePowerSupplyFaultChansExist(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.WritePowerSupplyFaultChansExist, value);
                // The value is staged before the read-back request is queued.
                AddWritePowerSupplyFaultChansExistRequest();
            }
            
            /// <summary>
            /// Specifies whether power supply fault conditions exist on the channels in the task.
            /// </summary>
            public void ResetWritePowerSupplyFaultChansExist()
            {
                
                // Clears the staged flag only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WritePowerSupplyFaultChansExist);
                
                
            }
        }
    }
}
