using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteWaitMode, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteWaitModeRequest()
            {
                // Queues the write wait mode query. This uses the WaitMode2 enum, which is
                // separate from the read side WaitMode.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteWaitMode, "");
            }

            /// <summary>
            /// Specifies how NI-DAQmx waits when it must wait to write data.
            /// </summary>
            public void GetWriteWaitMode(out NationalInstruments.DAQmx.Api.Internal.WaitMode2 data)
            {
                // Returned as WaitMode2; read side values of the WaitMode type do not apply here.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.WaitMode2>((uint)NiDAQmxAttributes.WriteWaitMode, "");
            }
            
            /// <summary>
            /// Specifies how NI-DAQmx waits when it must wait to write data.
            /// </summary>
            public void SetWriteWaitMode(NationalInstruments.DAQmx.Api.Internal.WaitMode2 value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.WaitMode2>((uint)NiDAQmxAttributes.WriteWaitMode, value, isAppToDll: true);
                // Staged with isAppToDll: true and then queued for read-back.
                AddWriteWaitModeRequest();
            }
            
            /// <summary>
            /// Specifies how NI-DAQmx waits when it must wait to write data.
            /// </summary>
            public void ResetWriteWaitMode()
            {
                
                // Removes the staged mode; WriteSleepTime is left as it is.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteWaitMode);
                
                
            }
        }
    }
}
