using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {

            /// <summary>
            /// Sends a query to the server for ReadWaitMode, causing the server to store the query results on the client.
            /// </summary>
            public void AddReadWaitModeRequest()
            {
                // Queues the wait mode query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ReadWaitMode, "");
            }

            /// <summary>
            /// Gets how NI-DAQmx waits when it must wait to read data.
            /// </summary>
            public void GetReadWaitMode(out NationalInstruments.DAQmx.Api.Internal.WaitMode data)
            {
                // Returns the WaitMode enum as decoded by the query manager.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.WaitMode>((uint)NiDAQmxAttributes.ReadWaitMode, "");
            }
            
            /// <summary>
            /// Specifies how NI-DAQmx waits when it must wait to read data.
            /// </summary>
            public void SetReadWaitMode(NationalInstruments.DAQmx.Api.Internal.WaitMode value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.WaitMode>((uint)NiDAQmxAttributes.ReadWaitMode, value, isAppToDll: true);
                // The value is staged with isAppToDll: true and then queued for read-back.
                AddReadWaitModeRequest();
            }
            
            /// <summary>
            /// Specifies how NI-DAQmx waits when it must wait to read data.
            /// </summary>
            public void ResetReadWaitMode()
            {
                
                // Removes the staged mode; the sleep time set separately is left in place.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadWaitMode);
                
                
            }
        }
    }
}
