using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteRelativeTo, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteRelativeToRequest()
            {
                // Queues the query for the write position reference.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.RelativeTo, "");
            }

            /// <summary>
            /// Specifies the location or spot relative to the reference you set with the *Offset* attribute where NI-DAQmx generates the next sample.
            /// </summary>
            public void GetWriteRelativeTo(out NationalInstruments.DAQmx.Api.Internal.WriteRelativeTo data)
            {
                // This value works together with WriteOffset; the two together fix where the next
                // sample is generated.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.WriteRelativeTo>((uint)NiDAQmxAttributes.RelativeTo, "");
            }
            
            /// <summary>
            /// Specifies the location or spot relative to the reference you set with the *Offset* attribute where NI-DAQmx generates the next sample.
            /// </summary>
            public void SetWriteRelativeTo(NationalInstruments.DAQmx.Api.Internal.WriteRelativeTo value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.WriteRelativeTo>((uint)NiDAQmxAttributes.RelativeTo, value, isAppToDll: true);
                // Stage before read-back. Change the offset in the same exchange if the reference
                // changes.
                AddWriteRelativeToRequest();
            }
            
            /// <summary>
            /// Specifies the location or spot relative to the reference you set with the *Offset* attribute where NI-DAQmx generates the next sample.
            /// </summary>
            public void ResetWriteRelativeTo()
            {
                
                // Removes the staged reference but not the offset.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.RelativeTo);
                
                
            }
        }
    }
}
