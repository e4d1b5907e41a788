using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {

            /// <summary>
            /// Sends a query to the server for ReadDevsWithInsertedOrRemovedAccessories, causing the server to store the query results on the client.
            /// </summary>
            public void AddReadDevsWithInsertedOrRemovedAccessoriesRequest()
            {
                // Queues the device list query. The same id serves both the set path and the get
                // path.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ReadDevsWithInsertedOrRemovedAccessories, "");
            }

            /// <summary>
            /// Returns the list of devices with inserted or removed accessories since the last call to DAQmxStartTask. An accessory is a BNC-2120 or a non-programmable connector block. You can use this attribute to determine which device contains an inserted or removed accessory.
            /// </summary>
            public void GetReadDevsWithInsertedOrRemovedAccessories(out string [] data)
            {
                // The result is a string array. Whether an empty list comes back as null or as an
                // empty array is decided by the query manager.
                data = jsonTaskQueryManager.GetAttributeValue<string []>((uint)NiDAQmxAttributes.ReadDevsWithInsertedOrRemovedAccessories, "");
            }
            
            /// <summary>
            /// Specifies the list of devices with inserted or removed accessories since the last call to DAQmxStartTask. An accessory is a BNC-2120 or a non-programmable connector block. You can use this attribute to determine which device contains an inserted or removed accessory.
            /// </summary>
            public void SetReadDevsWithInsertedOrRemovedAccessories(string [] value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<string []>((uint)NiDAQmxAttributes.ReadDevsWithInsertedOrRemovedAccessories, value);
                // Stages the array and then asks for its read-back. Both go out in the same
                // configuration exchange.
                AddReadDevsWithInsertedOrRemovedAccessoriesRequest();
            }
            
            /// <summary>
            /// Specifies the list of devices with inserted or removed accessories since the last call to DAQmxStartTask. An accessory is a BNC-2120 or a non-programmable connector block. You can use this attribute to determine which device contains an inserted or removed accessory.
            /// </summary>
            public void ResetReadDevsWithInsertedOrRemovedAccessories()
            {
                
                // Removes the staged list only; no new query is queued.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadDevsWithInsertedOrRemovedAccessories);
                
                
            }
        }
    }
}
