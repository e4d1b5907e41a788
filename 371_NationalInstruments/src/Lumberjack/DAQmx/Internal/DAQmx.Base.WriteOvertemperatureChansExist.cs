using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteOvertemperatureChansExist, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteOvertemperatureChansExistRequest()
            {
                // Queues the overtemperature flag query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteOvertemperatureChansExist, "");
            }

            /// <summary>
            /// Indicates whether overtemperature fault conditions exist on channels in the task.
            /// </summary>
            public void GetWriteOvertemperatureChansExist(out int data)
            {
                // An int flag; a nonzero value means a fault on at least one channel.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.WriteOvertemperatureChansExist, "");
            }
            
            /// <summary>
            /// Specifies whether overtemperature fault conditions exist on channels in the task.
            /// </summary>
            public void SetWriteOvertemperatureChansExist(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.WriteOvertemperatureChansExist, value);
                // Staged first and then read back, so the reply reflects the device.
                AddWriteOvertemperatureChansExistRequest();
            }
            
            /// <summary>
            /// Specifies whether overtemperature fault conditions exist on channels in the task.
            /// </summary>
            public void ResetWriteOvertemperatureChansExist()
            {
                
                // Clears the staged flag only; results already fetched are left as they are.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteOvertemperatureChansExist);
                
                
            }
        }
    }
}
