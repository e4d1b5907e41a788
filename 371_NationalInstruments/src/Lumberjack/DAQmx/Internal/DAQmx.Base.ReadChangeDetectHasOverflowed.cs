using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {

            /// <summary>
            /// Sends a query to the server for ReadChangeDetectHasOverflowed, causing the server to store the query results on the client.
            /// </summary>
            public void AddReadChangeDetectHasOverflowedRequest()
            {
                // Queues the overflow flag query for the next server exchange.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ReadChangeDetectHasOverflowed, "");
            }

            /// <summary>
            /// Indicates whether input samples have been missed because of a buffer overflow condition.
            /// </summary>
            public void GetReadChangeDetectHasOverflowed(out int data)
            {
                // Carried as an int; a nonzero value means samples were missed.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.ReadChangeDetectHasOverflowed, "");
            }
            
            /// <summary>
            /// Specifies whether input samples have been missed because of a buffer overflow condition.
            /// </summary>
            public void SetReadChangeDetectHasOverflowed(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.ReadChangeDetectHasOverflowed, value);
                // Stage the value before queuing its read-back, so the reply reflects the
                // configured task.
                AddReadChangeDetectHasOverflowedRequest();
            }
            
            /// <summary>
            /// Specifies whether input samples have been missed because of a buffer overflow condition.
            /// </summary>
            public void ResetReadChangeDetectHasOverflowed()
            {
                
                // Clears the staged flag from the configuration only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadChangeDetectHasOverflowed);
                
                
            }
        }
    }
}
