using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteOvercurrentChansExist, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteOvercurrentChansExistRequest()
            {
                // Queues the overcurrent flag query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteOvercurrentChansExist, "");
            }

            /// <summary>
            /// Indicates whether overcurrent fault conditions exist on the channels in the task.
            /// </summary>
            public void GetWriteOvercurrentChansExist(out int data)
            {
                // An int flag; a nonzero value means at least one channel is in overcurrent.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.WriteOvercurrentChansExist, "");
            }
            
            /// <summary>
            /// Specifies whether overcurrent fault conditions exist on the channels in the task.
            /// </summary>
            public void SetWriteOvercurrentChansExist(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.WriteOvercurrentChansExist, value);
                // Read-back is queued after staging so that the driver's state is reported.
                AddWriteOvercurrentChansExistRequest();
            }
            
            /// <summary>
            /// Specifies whether overcurrent fault conditions exist on the channels in the task.
            /// </summary>
            public void ResetWriteOvercurrentChansExist()
            {
                
                // Clears the staged flag only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteOvercurrentChansExist);
                
                
            }
        }
    }
}
