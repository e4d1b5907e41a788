using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteDevsWithInsertedOrRemovedAccessories, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteDevsWithInsertedOrRemovedAccessoriesRequest()
            {
                // Queues the write side query for devices with accessory changes.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteDevsWithInsertedOrRemovedAccessories, "");
            }

            /// <summary>
            /// Returns the list of devices with inserted or removed accessories since the last call to DAQmxStartTask. An accessory is a BNC-2120 or a non-programmable connector block. You can use this attribute to determine which device contains an inserted or removed accessory.
            /// </summary>
            public void GetWriteDevsWithInsertedOrRemovedAccessories(out string [] data)
            {
                // The names are device names, not channel names. An empty result means no
                // accessory change since the last task start.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.WriteDevsWithInsertedOrRemovedAccessories, "");
            }
            
            /// <summary>
            /// Specifies the list of devices with inserted or removed accessories since the last call to DAQmxStartTask. An accessory is a BNC-2120 or a non-programmable connector block. You can use this attribute to determine which device contains an inserted or removed accessory.
            /// </summary>
            public void SetWriteDevsWithInsertedOrRemovedAccessories(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.WriteDevsWithInsertedOrRemovedAccessories, value);
                // Stages the array and queues its read-back in the same exchange.
                AddWriteDevsWithInsertedOrRemovedAccessoriesRequest();
            }
            
            /// <summary>
            /// Specifies the list of devices with inserted or removed accessories since the last call to DAQmxStartTask. An accessory is a BNC-2120 or a non-programmable connector block. You can use this attribute to determine which device contains an inserted or removed accessory.
            /// </summary>
            public void ResetWriteDevsWithInsertedOrRemovedAccessories()
            {
                
                // Removes only the staged list.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteDevsWithInsertedOrRemovedAccessories);
                
                
            }
        }
    }
}
