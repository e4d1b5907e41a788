using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {

            /// <summary>
            /// Sends a query to the server for ReadDigitalLinesBytesPerChan, causing the server to store the query results on the client.
            /// </summary>
            public void AddReadDigitalLinesBytesPerChanRequest()
            {
                // Queues the query for bytes per channel on digital line reads.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ReadDigitalLinesBytesPerChan, "");
            }

            /// <summary>
            /// Returns the number of bytes required for each channel when reading Digital Line data from the device. Use this information to determine the number of array elements to use when reading Digital Line Data in a multiplexed measurement.
            /// </summary>
            public void GetReadDigitalLinesBytesPerChan(out uint data)
            {
                // Multiply by the channel count to size a line read buffer. For example, 8 bytes
                // per channel with 3 channels needs 24 elements per sample.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.ReadDigitalLinesBytesPerChan, "");
            }
            
            /// <summary>
            /// Specifies the number of bytes required for each channel when reading Digital Line data from the device. Use this information to determine the number of array elements to use when reading Digital Line Data in a multiplexed measurement.
            /// </summary>
            public void SetReadDigitalLinesBytesPerChan(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.ReadDigitalLinesBytesPerChan, value);
                // Read-back is queued after the value is staged.
                AddReadDigitalLinesBytesPerChanRequest();
            }
            
            /// <summary>
            /// Specifies the number of bytes required for each channel when reading Digital Line data from the device. Use this information to determine the number of array elements to use when reading Digital Line Data in a multiplexed measurement.
            /// </summary>
            public void ResetReadDigitalLinesBytesPerChan()
            {
                
                // Clears only the staged value.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadDigitalLinesBytesPerChan);
                
                
            }
        }
    }
}
