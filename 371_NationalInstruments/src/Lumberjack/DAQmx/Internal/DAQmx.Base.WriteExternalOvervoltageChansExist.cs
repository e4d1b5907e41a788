using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteExternalOvervoltageChansExist, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteExternalOvervoltageChansExistRequest()
            {
                // Queues the external overvoltage flag query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteExternalOvervoltageChansExist, "");
            }

            /// <summary>
            /// Indicates whether external overvoltage fault conditions exist on the channels in the task.
            /// </summary>
            public void GetWriteExternalOvervoltageChansExist(out int data)
            {
                // An int flag; a nonzero value means at least one channel reports external
                // overvoltage.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.WriteExternalOvervoltageChansExist, "");
            }
            
            /// <summary>
            /// Specifies whether external overvoltage fault conditions exist on the channels in the task.
            /// </summary>
            public void SetWriteExternalOvervoltageChansExist(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.WriteExternalOvervoltageChansExist, value);
                // The value is staged and then read back, and the driver's state wins.
                AddWriteExternalOvervoltageChansExistRequest();
            }
            
            /// <summary>
            /// Specifies whether external overvoltage fault conditions exist on the channels in the task.
            /// </summary>
            public void ResetWriteExternalOvervoltageChansExist()
            {
                
                // Clears the staged flag only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteExternalOvervoltageChansExist);
                
                
            }
        }
    }
}
