using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteOverloadedChansExist, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteOverloadedChansExistRequest()
            {
                // Queues the overload flag query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteOverloadedChansExist, "");
            }

            /// <summary>
            /// Indicates whether overload fault condition exists on the channels in the task.
            /// </summary>
            public void GetWriteOverloadedChansExist(out int data)
            {
                // An int flag; a nonzero value means an overload exists on at least one channel.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.WriteOverloadedChansExist, "");
            }
            
            /// <summary>
            /// Specifies whether overload fault condition exists on the channels in the task.
            /// </summary>
            public void SetWriteOverloadedChansExist(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.WriteOverloadedChansExist, value);
                // Stages the value, then queues the read-back.
                AddWriteOverloadedChansExistRequest();
            }
            
            /// <summary>
            /// Specifies whether overload fault condition exists on the channels in the task.
            /// </summary>
            public void ResetWriteOverloadedChansExist()
            {
                
                // Clears the staged flag only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteOverloadedChansExist);
                
                
            }
        }
    }
}
