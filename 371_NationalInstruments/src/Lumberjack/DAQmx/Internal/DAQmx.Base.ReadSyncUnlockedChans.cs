using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {
            
            /// <summary>
            /// Returns an array of physical channels without timebases that are out of lock; therefore, the device could not align the channels to the timebase. To determine the device that contains these channels, call DAQmxReadSyncUnlockedChans for all devices in the task. To prevent the devices from aligning to new timebases, call DAQmxSyncConfigureTimebaseAlignment. This information is critical for applications that have strict timing requirements, especially multi-chassis measurements.
            /// </summary>
            public void GetReadSyncUnlockedChans(out string [] data)
            {
                // Returns whatever the query manager holds for this id, so a value is only present
                // if a read-back was queued earlier and answered.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.ReadSyncUnlockedChans, "");
            }
            
            /// <summary>
            /// Specifies the array of physical channels ithout timebases that are out of lock; therefore, the device could not align the channels to the timebase.
            /// </summary>
            public void SetReadSyncUnlockedChans(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.ReadSyncUnlockedChans, value);
                // Queues a read-back right after storing the value, so the next server round trip
                // reports what the driver accepted. The value and the query must both be in place
                // before that exchange.
                AddReadSyncUnlockedChansRequest();
            }
            
            /// <summary>
            /// Specifies the array of physical channels ithout timebases that are out of lock; therefore, the device could not align the channels to the timebase.
            /// </summary>
            public void ResetReadSyncUnlockedChans()
            {
                
                // Drops only the locally staged value. No read-back is queued, so a value fetched
                // earlier stays in the query results until another query replaces it.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadSyncUnlockedChans);
                
                
            }
        }
    }
}
