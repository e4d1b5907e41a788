using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {

            /// <summary>
            /// Sends a query to the server for ReadAccessoryInsertionOrRemovalDetected, causing the server to store the query results on the client.
            /// </summary>
            public void AddReadAccessoryInsertionOrRemovalDetectedRequest()
            {
                // Queues the query. The value is not available until the server has answered and
                // the results are stored on the client.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ReadAccessoryInsertionOrRemovalDetected, "");
            }

            /// <summary>
            /// Indicates whether NI-DAQmx detected an accessory insertion or removal since the last call to DAQmxStartTask. An accessory may be a BNC-2120 connected to a multifunction DAQ device, a non-programmable connector block connected to a multifunction DAQ or R Series device, or other non-programmable devices connected to the chassis.
            /// </summary>
            public void GetReadAccessoryInsertionOrRemovalDetected(out int data)
            {
                // The flag is carried as an int rather than a bool, to match the attribute's
                // integer type. Reading it before the queued query has been answered gives
                // whatever the query manager returns for a missing entry.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.ReadAccessoryInsertionOrRemovalDetected, "");
            }
            
            /// <summary>
            /// Specifies whether NI-DAQmx detected an accessory insertion or removal since the last call to DAQmxStartTask, where an accessory is a BNC-2120 or a non-programmable connector block that connects to a device or the chassis. If an accessory insertion or removal is detected, NI-DAQmx reports a warning the next time a program calls DAQmxStartTask and stops task execution to prevent any damage that could occur due to incorrect settings of the device. NI-DAQmx resets this attribute to FALSE when a program calls DAQmxStartTask. If the value for an accessory inserted on a device is unknown, NI-DAQmx does not alert you that an accessory was inserted or removed.
            /// </summary>
            public void SetReadAccessoryInsertionOrRemovalDetected(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.ReadAccessoryInsertionOrRemovalDetected, value);
                // Read-back is queued after the value is staged. The driver resets this flag at
                // task start, so the value read back can differ from the value written.
                AddReadAccessoryInsertionOrRemovalDetectedRequest();
            }
            
            /// <summary>
            /// Specifies whether NI-DAQmx detected an accessory insertion or removal since the last call to DAQmxStartTask, where an accessory is a BNC-2120 or a non-programmable connector block that connects to a device or the chassis. If an accessory insertion or removal is detected, NI-DAQmx reports a warning the next time a program calls DAQmxStartTask and stops task execution to prevent any damage that could occur due to incorrect settings of the device. NI-DAQmx resets this attribute to FALSE when a program calls DAQmxStartTask. If the value for an accessory inserted on a device is unknown, NI-DAQmx does not alert you that an accessory was inserted or removed.
            /// </summary>
            public void ResetReadAccessoryInsertionOrRemovalDetected()
            {
                
                // Removes the staged value so the attribute is left out of the configuration. Any
                // result already fetched is not cleared.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadAccessoryInsertionOrRemovalDetected);
                
                
            }
        }
    }
}
