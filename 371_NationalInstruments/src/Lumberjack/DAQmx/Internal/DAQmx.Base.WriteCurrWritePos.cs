using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteCurrWritePos, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteCurrWritePosRequest()
            {
                // Queues the current write position query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteCurrWritePos, "");
            }

            /// <summary>
            /// Indicates the number of samples (per channel) successfully written to the channel(s) in the task so far.
            /// </summary>
            public void GetWriteCurrWritePos(out double data)
            {
                // The count is returned as a double, so counts beyond the range of 32-bit integers
                // are still carried.
                data = jsonTaskQueryManager.GetAttributeValue<double>((uint)NiDAQmxAttributes.WriteCurrWritePos, "");
            }
            
            /// <summary>
            /// Specifies the number of samples (per channel) successfully written to the channel(s) in the task so far.
            /// </summary>
            public void SetWriteCurrWritePos(double value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>((uint)NiDAQmxAttributes.WriteCurrWritePos, value);
                // Stages the value and then queues the read-back. The driver's position is what
                // the read reports.
                AddWriteCurrWritePosRequest();
            }
            
            /// <summary>
            /// Specifies the number of samples (per channel) successfully written to the channel(s) in the task so far.
            /// </summary>
            public void ResetWriteCurrWritePos()
            {
                
                // Removes only the staged position.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteCurrWritePos);
                
                
            }
        }
    }
}
