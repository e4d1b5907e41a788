/*
 * Builds the real and simulated lists of chassis with their attached 9469 modules from a system
 * search. It reads the sync connections and adds or removes connections through the item UI
 * object. A refresh runs GetItemsAndPropertiesFromMax, then UpdateMySystemsCallback, which groups
 * results via ParseMaxTreeItems, sorts and compares them, replaces the stored lists, recomputes
 * connections into SharedData and raises MySystemUpdated. StartDiscover saves the current
 * SharedData connections, which UndoDiscover later restores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Serialization;
using NationalInstruments.Config.cDAQSync.MIG;
using NationalInstruments.Internal.SystemApi;

using AttributeTag = NationalInstruments.Internal.SystemApi.AttributeTag;
using DaqTag = NationalInstruments.Config.cDAQSync.DaqTag;

namespace NationalInstruments.Config.cDAQSync
{
	public class Model
	{
        private const uint CDAQ_BUS_PROVIDED = 9;
        private const uint CRIO_BUS_PROVIDED = 7;
        private const uint CDAQ_9469_MODEL_NUMBER = 30187;
	    private const uint CRIO_9469_MODEL_NUMBER = 29907;
        /// <summary>
        /// An item is taken as a chassis only when its provided bus type is one of these values and
        /// it is flagged as a chassis.
        /// </summary>
        private static readonly IList<uint> SupportedBusProviders = new List<uint>{CDAQ_BUS_PROVIDED, CRIO_BUS_PROVIDED};
        /// <summary>
        /// Used both in the search query and to pick out the modules that are attached to chassis.
        /// </summary>
        private static readonly IList<uint> NI9469ModelNumbers = new List<uint> { CDAQ_9469_MODEL_NUMBER, CRIO_9469_MODEL_NUMBER };
        /// <summary>
        /// Attribute number read per chassis item class in ParseMaxTreeItems to fill
        /// SupportscDAQSync.
        /// </summary>
        private const uint SUPPORTS_CDAQ_SYNC_SDC_NUMBER = 12316; //Supports cDAQ Sync		
        
		/// <summary>
		/// Cast to the sync and SDC-attribute interfaces for every device call, and copied into a
		/// property bag to read the item URI.
		/// </summary>
		private object _myItemUI;
		/// <summary>
		/// These two lists are replaced wholesale on each refresh, not edited in place.
		/// </summary>
		private ChassisList _mySystemChassisList = new ChassisList();
		private ChassisList _simulatedMySystemChassisList = new ChassisList();
		private ConnectionList _mySystemConnections = new ConnectionList();
		private ConnectionList _simulatedMySystemConnections = new ConnectionList();
        
		public Model(object itemUI)
		{
			this._myItemUI = itemUI;
		}

		/// <summary>
		/// Drops the item UI reference; methods here that cast and call it need it to be set.
		/// </summary>
		public void ViewDestroyed()
		{
		    _myItemUI = null;
		}
		
		/// <summary>
		/// Simulated returns the simulated list; any other device type returns the real list.
		/// </summary>
		public ChassisList GetMySystem(DeviceType deviceType)
		{
		    return deviceType == DeviceType.Simulated ? _simulatedMySystemChassisList : _mySystemChassisList;
		}
		
		/// <summary>
		/// ParseMaxTreeItems attaches only 9469 modules, so this is true when any chassis of the
		/// given type has at least one module.
		/// </summary>
		public bool Is9469InSystem(DeviceType deviceType)
		{
		    foreach (var chassis in this.GetMySystem(deviceType))
			{
                foreach (var module in chassis.Modules)
                {
                    if (NI9469ModelNumbers.Contains(module.ModelNumber))
                    {
                        return true;
                    }
                }
            }
		    return false;
		}
		
		/// <summary>
		/// Searches real chassis before simulated ones, and each chassis before its modules, with
		/// case-sensitive equality; the first match wins.
		/// </summary>
		public cDAQDevice GetDeviceFromDriverItemName(string driverItemName)
		{
            foreach (var chassis in this._mySystemChassisList)
            {
                if (chassis.DriverItemName == driverItemName)
                    return chassis;
                foreach (var module in chassis.Modules)
                {
                    if (module.DriverItemName == driverItemName)
                        return module;
                }

            }
            foreach (var chassis in this._simulatedMySystemChassisList)
            {
                if (chassis.DriverItemName == driverItemName)
                    return chassis;
                foreach (var module in chassis.Modules)
                {
                    if (module.DriverItemName == driverItemName)
                        return module;
                }
            }
			// No match yields a new empty device rather than null, unlike GetDeviceFromUserAlias.
			return new cDAQDevice();
		}
		
		/// <summary>
		/// Removes the connections now in SharedData, then re-adds those saved by StartDiscover,
		/// stopping at the first non-zero error code. Each single add or delete also schedules an
		/// async refresh.
		/// </summary>
		public DAQmxStatus UndoDiscover(DeviceType deviceType)
		{
			var status = DeleteConnections(SharedData.Instance(deviceType).Connections);
			if (status.ErrorCode != 0)
			{
				return status;
			}
			status = AddConnections(SharedData.Instance(deviceType).PreviousConnections);
			return status;
		}
		
		public Guid StartDiscover(DeviceType deviceType, ref DAQmxStatus status)
		{
		    // Saved first, so that UndoDiscover can restore the pre-discovery connections; this
		    // also clears the current ones.
		    SetMyPreviousConnections(deviceType);
			var itemUI = (ITestCDAQSyncClassInterfaceItem) this._myItemUI;
			Guid jobKey;
            itemUI.BeginCDAQSyncAsyncJobAutoConfigure(out jobKey, ref status);
			return jobKey;
		}
		
		public Guid StartVerify(ref DAQmxStatus status)
		{
			var itemUI = (ITestCDAQSyncClassInterfaceItem) this._myItemUI;
			Guid jobKey;
            itemUI.BeginCDAQSyncAsyncJobVerifyConnections(out jobKey, ref status);
			return jobKey;
		}
		
		/// <summary>
		/// The job key is the one returned by StartDiscover or StartVerify.
		/// </summary>
		public void CancelDiscoverOrVerifyJob(Guid jobKey, ref DAQmxStatus status)
		{
			var itemUI = (ITestCDAQSyncClassInterfaceItem) this._myItemUI;
            itemUI.CancelCDAQSyncAsyncJob(jobKey, ref status);
		}
		
		#region Get System Methods
		
		/// <summary>
		/// Runs the search and the callback on the calling thread.
		/// </summary>
		public void UpdateMySystems()
		{
		    this.UpdateMySystemsCallback(GetItemsAndPropertiesFromMax(this.GetMyItemUri()));
		}

		public void UpdateMySystemsAsync()
        {
            var itemUri = this.GetMyItemUri();
            // The URI is read on the calling thread before the task starts. The search runs on a
            // pool thread, and the continuation runs on the synchronization context captured here,
            // so the lists and event update there. TaskScheduler.FromCurrentSynchronizationContext
            // throws if the caller has no context. antecedent.Result rethrows a search failure as
            // an AggregateException.
            Task.Factory.StartNew(() =>
		    {
		    	var bag =  this.GetItemsAndPropertiesFromMax(itemUri);
                return bag;
		    }).ContinueWith((antecedent) =>
	        {
	            UpdateMySystemsCallback(antecedent.Result);
            }, TaskScheduler.FromCurrentSynchronizationContext()); 
		}

        /// <summary>
        /// Returns the system part of the item's URI (e.g. "//localhost").
        /// </summary>
        public string GetMyItemUri()
        {
            var itemBag = new PropertyBag();
            itemBag.CopyFrom(_myItemUI, true);
            var itemUri = (string) itemBag.GetPropertyOrDefault(AttributeTag.ItemURI, "//localhost/");
            // IndexOf('/', 2) skips the leading "//": "//localhost/" finds index 11 and yields
            // "//localhost". The URI must have a slash after the host, or Substring throws.
            itemUri = itemUri.Substring(0, itemUri.IndexOf('/', 2));
            return itemUri;
        }

        /// <summary>
        /// Private class that holds the information from the search with property bags needed to build chassis and the modules in
        /// the chassis.
        /// </summary>
        private class MaxTreeItem
        {
            /// <summary>
            /// Missing properties fall back to typed defaults so the unboxing casts still match,
            /// e.g. 0u for uint values; a value stored under another type would throw
            /// InvalidCastException.
            /// </summary>
            public MaxTreeItem(PropertyBag item)
            { 
                this.DriverItemName = (string) item.GetPropertyOrDefault(AttributeTag.DriverItemName0, "");
                this.ModelName = (string) item.GetPropertyOrDefault(AttributeTag.ModelName, "");
                this.DriverUserAlias = (string) item.GetPropertyOrDefault(AttributeTag.DriverUserAlias0, "");
                this.ConnectsToLinkName = (string)item.GetPropertyOrDefault(AttributeTag.ConnectsToLinkName, "");
                // Presence is stored as an int; any non-zero value counts as present.
                this.IsPresent = Convert.ToBoolean((int)item.GetPropertyOrDefault(AttributeTag.IsPresentStatus, 0));
                this.IsSimulated = (bool)item.GetPropertyOrDefault(AttributeTag.SimulatedVirtual, false);
                this.ModelNumber = (uint)item.GetPropertyOrDefault(AttributeTag.ModelNumber, 0u);
                this.SlotNumber= (int)item.GetPropertyOrDefault(AttributeTag.SlotNumber, 0);
                this.ProvidedBusType = (uint)item.GetPropertyOrDefault(AttributeTag.ProvidesBusType, 0u);
                this.ItemIsChassis = (bool) item.GetPropertyOrDefault(AttributeTag.ItemIsChassis, false);
                this.ProvidesLinkName = (string) item.GetPropertyOrDefault(AttributeTag.ProvidesLinkName, "");

                // The GUID's default text has no braces; they are added below, and
                // ParseMaxTreeItems parses this braced form back with Guid.Parse.
                if (item.ContainsProperty(DaqTag.ItemClass))
                {
                    var itemClassGuid = (Guid) item.GetProperty(DaqTag.ItemClass).Value;
                    this.ItemClass = itemClassGuid.ToString();
                }
                else
                {
                    this.ItemClass = new Guid().ToString();                    
                }
                this.ItemClass = "{" + this.ItemClass + "}";
            }

            public string ModelName { get; private set; }

            public string DriverUserAlias { get; private set;}

            public string ConnectsToLinkName { get; private set; }

            public uint ModelNumber { get; private set; }

            public bool IsPresent { get; private set; }

            public bool IsSimulated { get; private set; }

            public int SlotNumber { get; private set; }

            public string DriverItemName { get; private set; }

            public uint ProvidedBusType { get; private set; }

            public bool ItemIsChassis { get; private set; }

            public string ItemClass { get; private set; }

            public string ProvidesLinkName { get; private set; }
        }

	    /// <summary>
	    /// Turns the search bags into sorted chassis lists, swaps them in, refreshes connections
	    /// and raises MySystemUpdated with change flags.
	    /// </summary>
	    private void UpdateMySystemsCallback(List<PropertyBag> allBags)
	    {
            var maxTreeItems = new Dictionary<string, MaxTreeItem>();

            // Store MaxTreeItems in dictionary where key = item's DriverItemName                
            foreach (var bag in allBags)
            {
                var maxTreeItem = new MaxTreeItem(bag);
                // DriverItemName is the key, so it must be unique across all bags; Dictionary.Add
                // throws on a duplicate.
                maxTreeItems.Add(maxTreeItem.DriverItemName, maxTreeItem);
            }

            List<MaxTreeItem> system9469s = new List<MaxTreeItem>();
            HashSet<string> cDAQChassisHash = new HashSet<string>();
            foreach (var maxTreeItem in maxTreeItems.Values)
            {
                // The 9469 test runs first, so a 9469 item is never also taken as a chassis.
                if (NI9469ModelNumbers.Contains(maxTreeItem.ModelNumber))
                {
                    // Found a 9469 module add it to MaxTreeItem
                    system9469s.Add(maxTreeItem);
                }
                // Looking for anything that provides a cDAQ bus
                else if (maxTreeItem.ItemIsChassis && SupportedBusProviders.Contains(maxTreeItem.ProvidedBusType))
                {
                    // Found a cDAQ chassis ("Chassis/ItemIsChassis" needs to be true) add the driver item name to the hash table.
                    cDAQChassisHash.Add(maxTreeItem.DriverItemName);
                }
            }

            var cDAQChassisList = new ChassisList();
            var simulatedcDAQChassisList = new ChassisList();
            ParseMaxTreeItems(cDAQChassisHash, maxTreeItems, system9469s, out cDAQChassisList, out simulatedcDAQChassisList);
            // Sorting fixes the order before serializing, so CheckForChassisChanges does not
            // report a change when only the search order differs.
            foreach (var chassis in cDAQChassisList)
            {
                chassis.Modules.Sort();
            }
            foreach (var chassis in simulatedcDAQChassisList)
            {
                chassis.Modules.Sort();
            }
            cDAQChassisList.Sort();
            simulatedcDAQChassisList.Sort();
            // Must run before the fields are replaced, because it compares the new lists against
            // the stored ones.
            var args = CheckForChassisChanges(cDAQChassisList, simulatedcDAQChassisList);
            _mySystemChassisList = cDAQChassisList;
            _simulatedMySystemChassisList = simulatedcDAQChassisList;
            // Alias lookups in UpdateMyConnections read the stored lists, so it runs only after
            // they are swapped in.
            UpdateMyConnections();
            // Copied to a local so a handler removed between the null check and the call does not
            // cause a null invocation.
            var handler = this.MySystemUpdated;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Runs two searches and concatenates the results. With ValueMatchAny, each search returns
        /// items that match either the bus type or the 9469 model number. The local host uses the
        /// default framework constructor.
        /// </summary>
        private List<PropertyBag> GetItemsAndPropertiesFromMax(string itemUri)
        {
            SysFramework sysFrame;
            // Need to account for the localhost URI that doesn't need the "//localhost" portion of the URI
            if (itemUri == "//localhost")
            {
                sysFrame = new SysFramework();
            }
            else
            {
                sysFrame = new SysFramework(itemUri);
            }
            var searchBag = new PropertyBag();
            searchBag.SetProperty(AttributeTag.ProvidesBusType, CDAQ_BUS_PROVIDED, markAsChanged: true);
            searchBag.SetProperty(AttributeTag.ModelNumber, CDAQ_9469_MODEL_NUMBER, markAsChanged: true);
            var allBags = sysFrame.SearchForItemsAndProperties(searchBag, FilterMode.ValueMatchAny);

            // The second search reuses the bag and overwrites both properties with the cRIO
            // values.
            searchBag.SetProperty(AttributeTag.ProvidesBusType, CRIO_BUS_PROVIDED, markAsChanged: true);
            searchBag.SetProperty(AttributeTag.ModelNumber, CRIO_9469_MODEL_NUMBER, markAsChanged: true);
            allBags.AddRange(sysFrame.SearchForItemsAndProperties(searchBag, FilterMode.ValueMatchAny));
            return allBags;
        }
		
        /// <summary>
        /// Checks chassis lists for any changes
        /// </summary>
	    private SystemUpdateEventArgs CheckForChassisChanges(ChassisList cDAQChassisList, ChassisList simulatedcDAQChassisList)
	    {
            // Each pair of lists is serialized to XML and compared as strings, so a difference in
            // any serialized field sets the matching flag.
            var args = new SystemUpdateEventArgs();
	        var cDAQChassisListToXml = new XmlStringReaderWriter<ChassisList>();
	        var currentxml = cDAQChassisListToXml.ToXml(_mySystemChassisList);
	        var newxml = cDAQChassisListToXml.ToXml(cDAQChassisList);
            args.ChassisUpdated = currentxml != newxml;
	        var simCurrentxml = cDAQChassisListToXml.ToXml(this._simulatedMySystemChassisList);
	        var simNewXml = cDAQChassisListToXml.ToXml(simulatedcDAQChassisList);
            args.SimulatedChassisUpdated = simCurrentxml != simNewXml;
	        return args;
	    }

        /// <summary>
        /// Builds one Chassis per name in the hash, asks the item UI whether that chassis class
        /// supports sync, and attaches every 9469 whose ConnectsToLinkName equals the chassis's
        /// ProvidesLinkName. A 9469 that matches no chassis is dropped. The chassis's own simulated
        /// flag picks the output list, while each module keeps its own DeviceType.
        /// </summary>
        private void ParseMaxTreeItems(HashSet<string> cDAQChassisHash, 
            Dictionary<string, MaxTreeItem> maxTreeItems, 
            List<MaxTreeItem> system9469s, 
            out ChassisList cDAQChassisList, 
            out ChassisList simulatedcDAQChassisList)
        {
            var realChassisList = new ChassisList();
            var simulatedChassisList = new ChassisList();

            // For each cDAQ chassis
            foreach (var driverItemName in cDAQChassisHash)
            {
                var cDAQChassis = new Chassis();
                cDAQChassis.UserAlias = maxTreeItems[driverItemName].DriverUserAlias;
                cDAQChassis.DeviceModelName = maxTreeItems[driverItemName].ModelName;
                cDAQChassis.DriverItemName = maxTreeItems[driverItemName].DriverItemName;
                cDAQChassis.Presence = maxTreeItems[driverItemName].IsPresent ? DevicePresence.Present : DevicePresence.Disconnected;
                cDAQChassis.DeviceType = maxTreeItems[driverItemName].IsSimulated ? DeviceType.Simulated : DeviceType.Real;
                // Get the supports cDAQ attribute via mig call
                var daqItemUI = (ITestSDCAttribClassInterfaceItem) this._myItemUI;
                var status = new DAQmxStatus();
                bool supportscDAQSync;
                // The returned status is not inspected; the flag is taken as returned.
                daqItemUI.GetSDCAttributeBool(Guid.Parse(maxTreeItems[driverItemName].ItemClass), SUPPORTS_CDAQ_SYNC_SDC_NUMBER, out supportscDAQSync, ref status);
                cDAQChassis.SupportscDAQSync = supportscDAQSync;

                // Search through the 9469 modules to find the ones that are attached to this chassis.
                foreach (var module in system9469s)
                {
                    // A 9469 sharing a link name with several chassis is added to each of them.
                    if (module.ConnectsToLinkName == maxTreeItems[driverItemName].ProvidesLinkName)
                    {
                        // Found that this module is connected to the current chassis created a module
                        var cDAQModule = new Module();
                        cDAQModule.UserAlias = module.DriverUserAlias;
                        cDAQModule.Presence = module.IsPresent ? DevicePresence.Present : DevicePresence.Disconnected;
                        cDAQModule.DeviceModelName = module.ModelName;
                        cDAQModule.DriverItemName = module.DriverItemName;
                        cDAQModule.DeviceType = module.IsSimulated ? DeviceType.Simulated : DeviceType.Real;
                        cDAQModule.SlotNumber = module.SlotNumber;
                        cDAQModule.ModelNumber = module.ModelNumber;
                        cDAQChassis.Modules.Add(cDAQModule);
                    }
                }
                if (maxTreeItems[driverItemName].IsSimulated)
                {
                    simulatedChassisList.Add(cDAQChassis);
                }
                else
                {
                    realChassisList.Add(cDAQChassis);
                }
            }
            cDAQChassisList = realChassisList;
            simulatedcDAQChassisList = simulatedChassisList;
        }
        
        /// <summary>
        /// Stores the current connections as the "Previous Connections" and clears the existing connections.
        /// </summary>
        private void SetMyPreviousConnections(DeviceType deviceType)
        {
            // ToList makes a new list, so the Clear below empties only the current connections and
            // not the saved copy; the Connection objects themselves are shared.
            SharedData.Instance(deviceType).PreviousConnections = new ConnectionList(SharedData.Instance(deviceType).Connections.ToList());
            SharedData.Instance(deviceType).Connections.Clear();
        }
		#endregion Get System Methods
		
		#region Connection Methods
		
        /// <summary>
        /// Reads all connections from the item UI, normalizes alias case and assigns each a status.
        /// It then routes each connection to the SharedData instance of its ModuleA device type.
        /// </summary>
        public void UpdateMyConnections()
		{
		    var itemUI = (ITestCDAQSyncClassInterfaceItem)this._myItemUI;
		    var status = new DAQmxStatus();
		    string allConnections;
		    itemUI.GetCDAQSyncConnections(out allConnections, ref status);
		    // On error it returns early, leaving SharedData connections as they were.
		    if (status.ErrorCode != 0)
		        return;
		    var connectionList = ConnectionList.GetConnectionList(allConnections);
		    this.ApplyMAXStringCase(connectionList);
		    foreach (var connection in connectionList)
		    {
		        var deviceA = this.GetDeviceFromUserAlias(connection.ModuleA);
		        var deviceB = this.GetDeviceFromUserAlias(connection.ModuleB);
		        // If either alias is unknown, the status keeps the value the Connection was
		        // constructed with.
		        if (deviceA != null && deviceB != null)
		        {
		            // When either end is disconnected, the status cannot be trusted, so it is
		            // reset to Unknown.
		            if (deviceA.Presence == DevicePresence.Disconnected || deviceB.Presence == DevicePresence.Disconnected)
		            {
		                connection.Status = ConnectionStatus.Unknown;
                        continue;
		            }

		            // Carries over the status from an earlier discovery or verify of the same
		            // connection, in either direction, from the SharedData instance of deviceA's
		            // type.
		            if (SharedData.Instance(deviceA.DeviceType).Connections.DoesConnectionExist(connection))
		            {
		                connection.Status = SharedData.Instance(deviceA.DeviceType).Connections.GetConnection(connection).Status;
		            }
		            else
		            {
		                // Connection does not exist as part of verify or search
		                connection.Status = ConnectionStatus.Unknown;
		            }
		        }
		    }
            // Clear main "Connections") for each connection that is real or simulated device and add the connections to
            // their respective notify collection for the UI to show
            SharedData.ClearNextConnectionsForAllInstances();
            foreach (var connection in connectionList)
            {
                // A connection whose ModuleA alias is not in either chassis list is dropped from
                // the shown collections.
                var device = GetDeviceFromUserAlias(connection.ModuleA);
                if (device != null)
                {
                    SharedData.Instance(device.DeviceType).NextConnections.Add(connection);
                }
            }
            SharedData.UpdateConnectionsForAllInstances();
		}
		
		/// <summary>
		/// Stops at the first failure, leaving earlier deletions in place; an empty list returns a
		/// fresh status.
		/// </summary>
		public DAQmxStatus DeleteConnections(ConnectionList connections)
		{
			var status = new DAQmxStatus();
			foreach (var connection in connections)
			{
				status = DeleteConnection(connection);
				if (status.ErrorCode != 0)
				{
					return status;
				}
			}
			return status;
		}
		
		/// <summary>
		/// Sends "input,output", the same comma-separated form that GetConnectionList parses.
		/// </summary>
		public DAQmxStatus AddConnection(Connection connection)
		{
			var connectionString = connection.InputConnection + "," + connection.OutputConnection;
			var item = (ITestCDAQSyncClassInterfaceItem) this._myItemUI;
			var status = new DAQmxStatus();
            item.AddCDAQSyncConnection(connectionString, ref status);
		    // The refresh is scheduled whether or not the add succeeded, and it needs a
		    // synchronization context on the calling thread.
		    UpdateMySystemsAsync();
			return status;
		}
		
		/// <summary>
		/// Stops at the first failing add; connections added before it stay.
		/// </summary>
		public DAQmxStatus AddConnections(ConnectionList connections)
		{
			var status = new DAQmxStatus();
			foreach (var connection in connections)
			{
				status = this.AddConnection(connection);
				if (status.ErrorCode != 0)
				{
					return status;
				}
			}
			return status;
		}
		#endregion Connection Methods
		
		#region Helper Methods
		
        /// <summary>
        /// Returns the cDAQDevice (chassis or module) from their UserAlias
        /// Returns NULL if not found
        /// </summary>
        private cDAQDevice GetDeviceFromUserAlias(string userAlias)
		{
            // Matches with a case-insensitive current-culture comparison: real before simulated,
            // and each chassis before its modules.
            foreach (var chassis in this._mySystemChassisList)
            {
                if (string.Compare(chassis.UserAlias,userAlias, System.StringComparison.CurrentCultureIgnoreCase) == 0)
                    return chassis;
                foreach (var module in chassis.Modules)
                {
                    if (string.Compare(module.UserAlias,userAlias, System.StringComparison.CurrentCultureIgnoreCase) == 0)
                        return module;
                }
            }
            foreach (var chassis in this._simulatedMySystemChassisList)
            {
                if (string.Compare(chassis.UserAlias,userAlias, System.StringComparison.CurrentCultureIgnoreCase) == 0)
                    return chassis;
                foreach (var module in chassis.Modules)
                {
                    if (string.Compare(module.UserAlias,userAlias, System.StringComparison.CurrentCultureIgnoreCase) == 0)
                        return module;
                }
            }

            return null;
		}
		
		/// <summary>
		/// Mirrors AddConnection: same string form, and a refresh is scheduled regardless of
		/// status.
		/// </summary>
		private DAQmxStatus DeleteConnection(Connection connection)
		{
			var connectionString = connection.InputConnection + "," + connection.OutputConnection;
			var item = (ITestCDAQSyncClassInterfaceItem) this._myItemUI;
			var status = new DAQmxStatus();
            item.RemoveCDAQSyncConnection(connectionString, ref status);
		    UpdateMySystemsAsync();
			return status;
		}
		
		/// <summary>
        /// Applies the casing for user aliases and their ports
        /// </summary>
		private void ApplyMAXStringCase(ConnectionList connections)
		{
            // Rewrites each terminal as the device's stored alias plus "/port" and the number.
            // Example: "CDAQ1MOD1/PORT1" with stored alias "cDAQ1Mod1" becomes "cDAQ1Mod1/port1".
            // Terminals whose alias is not found stay unchanged.
            if (connections == null)
                return;
            foreach (var connection in connections)
            {
                var inputModule = this.GetDeviceFromUserAlias(connection.ModuleA);
                var outputModule = this.GetDeviceFromUserAlias(connection.ModuleB);
                // Ports and modules are read before either setter runs, because both are derived
                // from the terminal strings being replaced.
                var inputPort = connection.PortA;
                var outputPort = connection.PortB;

                if(inputModule != null)
                    connection.InputConnection = inputModule.UserAlias + "/port" + inputPort;
                if(outputModule != null)
                    connection.OutputConnection = outputModule.UserAlias + "/port" + outputPort;
            }
		}
		#endregion Helper Methods
		
		#region Events
		/// <summary>
		/// Raised at the end of each refresh, after the lists and SharedData connections are
		/// updated.
		/// </summary>
		public event EventHandler<SystemUpdateEventArgs> MySystemUpdated;
		#endregion Events
    }
}
