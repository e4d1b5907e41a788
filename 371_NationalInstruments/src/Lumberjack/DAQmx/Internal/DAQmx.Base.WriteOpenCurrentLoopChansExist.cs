using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteOpenCurrentLoopChansExist, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteOpenCurrentLoopChansExistRequest()
            {
                // Queues the open current loop flag query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteOpenCurrentLoopChansExist, "");
            }

            /// <summary>
            /// Indicates whether open-current-loop fault conditions exist on the channels in the task.
            /// </summary>
            public void GetWriteOpenCurrentLoopChansExist(out int data)
            {
                // An int flag; a nonzero value means at least one output loop is open.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.WriteOpenCurrentLoopChansExist, "");
            }
            
            /// <summary>
            /// Specifies whether open-current-loop fault conditions exist on the channels in the task.
            /// </summary>
            public void SetWriteOpenCurrentLoopChansExist(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.WriteOpenCurrentLoopChansExist, value);
                // Staged first and then read back from the server.
                AddWriteOpenCurrentLoopChansExistRequest();
            }
            
            /// <summary>
            /// Specifies whether open-current-loop fault conditions exist on the channels in the task.
            /// </summary>
            public void ResetWriteOpenCurrentLoopChansExist()
            {
                
                // Clears the staged flag only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteOpenCurrentLoopChansExist);
                
                
            }
        }
    }
}
