using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteTotalSampPerChanGenerated, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteTotalSampPerChanGeneratedRequest()
            {
                // Queues the generated sample total query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteTotalSampPerChanGenerated, "");
            }

            /// <summary>
            /// Indicates the number of samples generates for each channel in the task since the beginning of the generation.
            /// </summary>
            public void GetWriteTotalSampPerChanGenerated(out double data)
            {
                // Returned as a double so that long generations can exceed the 32-bit range
                // without wrapping.
                data = jsonTaskQueryManager.GetAttributeValue<double>((uint)NiDAQmxAttributes.WriteTotalSampPerChanGenerated, "");
            }
            
            /// <summary>
            /// Specifies the number of samples generates for each channel in the task since the beginning of the generation.
            /// </summary>
            public void SetWriteTotalSampPerChanGenerated(double value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>((uint)NiDAQmxAttributes.WriteTotalSampPerChanGenerated, value);
                // Staged before the read-back, which reports the driver's running total.
                AddWriteTotalSampPerChanGeneratedRequest();
            }
            
            /// <summary>
            /// Specifies the number of samples generates for each channel in the task since the beginning of the generation.
            /// </summary>
            public void ResetWriteTotalSampPerChanGenerated()
            {
                
                // Removes only the staged total.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteTotalSampPerChanGenerated);
                
                
            }
        }
    }
}
