using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteDigitalLinesBytesPerChan, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteDigitalLinesBytesPerChanRequest()
            {
                // Queues the bytes per channel query for digital line writes.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteDigitalLinesBytesPerChan, "");
            }

            /// <summary>
            /// Returns the number of bytes required for each channel when writing Digital Line data to the device. Use this information to determine the number of array elements to use when writing Digital Line Data in a multiplexed measurement.
            /// </summary>
            public void GetWriteDigitalLinesBytesPerChan(out uint data)
            {
                // Multiply by the channel count to size a line write array. For example, 4 bytes
                // per channel with 2 channels gives 8 elements per sample.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.WriteDigitalLinesBytesPerChan, "");
            }
            
            /// <summary>
            /// Specifies the number of bytes required for each channel when writing Digital Line data to the device. Use this information to determine the number of array elements to use when writing Digital Line Data in a multiplexed measurement.
            /// </summary>
            public void SetWriteDigitalLinesBytesPerChan(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.WriteDigitalLinesBytesPerChan, value);
                // Stages the value and then queues its read-back.
                AddWriteDigitalLinesBytesPerChanRequest();
            }
            
            /// <summary>
            /// Specifies the number of bytes required for each channel when writing Digital Line data to the device. Use this information to determine the number of array elements to use when writing Digital Line Data in a multiplexed measurement.
            /// </summary>
            public void ResetWriteDigitalLinesBytesPerChan()
            {
                
                // Removes only the staged value.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteDigitalLinesBytesPerChan);
                
                
            }
        }
    }
}
