using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteSyncUnlockedChansExist, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteSyncUnlockedChansExistRequest()
            {
                // Queues the write side sync unlock flag query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteSyncUnlockedChansExist, "");
            }

            /// <summary>
            /// Indicates whether a channel without a timebase is out of clock, divisor, and trigger alignment; therefore, the device could not align it.
            /// </summary>
            public void GetWriteSyncUnlockedChansExist(out int data)
            {
                // An int flag; a nonzero value means at least one channel without a timebase could
                // not be aligned.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.WriteSyncUnlockedChansExist, "");
            }
            
            /// <summary>
             /// Specifies whether a channel without a timebase is out of clock, divisor, and trigger alignment; therefore, the device could not align it.
            /// </summary>
            public void SetWriteSyncUnlockedChansExist(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.WriteSyncUnlockedChansExist, value);
                // Staged and then read back, so the driver's alignment state is reported.
                AddWriteSyncUnlockedChansExistRequest();
            }
            
            /// <summary>
            /// Specifies whether a channel without a timebase is out of clock, divisor, and trigger alignment; therefore, the device could not align it.
            /// </summary>
            public void ResetWriteSyncUnlockedChansExist()
            {
                
                // Clears the staged flag only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteSyncUnlockedChansExist);
                
                
            }
        }
    }
}
