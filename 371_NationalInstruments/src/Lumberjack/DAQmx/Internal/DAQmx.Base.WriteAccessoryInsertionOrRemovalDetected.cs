using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteAccessoryInsertionOrRemovalDetected, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteAccessoryInsertionOrRemovalDetectedRequest()
            {
                // Queues the write side accessory change flag query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteAccessoryInsertionOrRemovalDetected, "");
            }

            /// <summary>
            /// Indicates whether NI-DAQmx detected an accessory insertion or removal since the last call to DAQmxStartTask. An accessory may be a BNC-2120 connected to a multifunction DAQ device, a non-programmable connector block connected to a multifunction DAQ or R Series device, or other non-programmable devices connected to the chassis.
            /// </summary>
            public void GetWriteAccessoryInsertionOrRemovalDetected(out int data)
            {
                // An int flag that the driver clears at each task start. A nonzero value means an
                // accessory was inserted or removed since then.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.WriteAccessoryInsertionOrRemovalDetected, "");
            }
            
            /// <summary>
            /// Specifies whether NI-DAQmx detected an accessory insertion or removal since the last call to DAQmxStartTask, where an accessory is a BNC-2120 or a non-programmable connector block that connects to a device or the chassis. If an accessory insertion or removal is detected, NI-DAQmx reports a warning the next time a program calls DAQmxStartTask and stops task execution to prevent any damage that could occur due to incorrect settings of the device. NI-DAQmx resets this attribute to FALSE when a program calls DAQmxStartTask. If the value for an accessory inserted on a device is unknown, NI-DAQmx does not alert you that an accessory was inserted or removed.
            /// </summary>
            public void SetWriteAccessoryInsertionOrRemovalDetected(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.WriteAccessoryInsertionOrRemovalDetected, value);
                // Read-back is queued after the value is staged. Because the driver clears the
                // flag at task start, the value read back may not match the value written.
                AddWriteAccessoryInsertionOrRemovalDetectedRequest();
            }
            
            /// <summary>
            /// Specifies whether NI-DAQmx detected an accessory insertion or removal since the last call to DAQmxStartTask, where an accessory is a BNC-2120 or a non-programmable connector block that connects to a device or the chassis. If an accessory insertion or removal is detected, NI-DAQmx reports a warning the next time a program calls DAQmxStartTask and stops task execution to prevent any damage that could occur due to incorrect settings of the device. NI-DAQmx resets this attribute to FALSE when a program calls DAQmxStartTask. If the value for an accessory inserted on a device is unknown, NI-DAQmx does not alert you that an accessory was inserted or removed.
            /// </summary>
            public void ResetWriteAccessoryInsertionOrRemovalDetected()
            {
                
                // Removes the staged flag so that the attribute is left out of the configuration.
                // Results already fetched remain.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteAccessoryInsertionOrRemovalDetected);
                
                
            }
        }
    }
}
