using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Config.DAQSharedData;


namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// Helper class that wrappers around MXS shared data.
	/// </summary>
	public static class SharedDataHelper
	{
		//
		// "Map" our cDAQSyncSharedDataItem enum to the keys and default values and store in a Dictionary
		//	maps with any device type (ie simulated or normal)
		//
		#region Shared Data Dictionary
		private static Dictionary<SharedDataItem, SharedDataProperties> _sharedDataDictionary = new Dictionary<SharedDataItem, SharedDataProperties>()
		{
			{ SharedDataItem.DisplayState, 
				new SharedDataProperties(
					@"{42395767-045B-4EDD-9FB8-309B58E92D86}",     //DAQmx Shared Data Key
					@"{2EF2672F-3065-43CE-AA52-C0D692589776}",     //DAQmx Shared Data Simulated Key
					"DisplayState",                                //Property of DataContext to update
					Visibility.Collapsed.ToString())			   //Default value
			},
			{ SharedDataItem.SystemConnectedConnections, 
				new SharedDataProperties(
					@"{DA419095-2637-4762-8618-4C0929F790F5}",     //DAQmx Shared Data Key
					@"{655B5AAC-B16C-4B04-9B6E-FFC13F224086}",     //DAQmx Shared Data Simulated Key
					"SystemConnectedConnections",                  //Property of DataContext to update
					new XmlStringReaderWriter<ConnectionList>().ToXml(new ConnectionList())) //Default value
			},
			{ SharedDataItem.NotificationState, 
				new SharedDataProperties(
					@"{1F7CD152-1510-4415-A436-A6A84D7D0BC9}", 
					@"{E24D6B94-BE91-4D38-AC95-680450028C44}", 
					"NotificationState",
					cDAQSyncNotificationState.Hidden.ToString())
			},
			{ SharedDataItem.AsyncJobKey, 
				new SharedDataProperties(
					@"{909FC4FC-AF23-4DB9-A901-2B65112C8F1E}", 
					@"{217D68CC-24C5-4653-B523-2679CBF18761}", 
					"AsyncJobKey",
					string.Empty)
			},
			{ SharedDataItem.DAQmxError, 
				new SharedDataProperties(
					@"{D22E20D4-8BD6-469F-8CBF-08D37BC00A52}", 
					@"{19CCBFCB-38DD-4FBE-8EDC-F0F5D74DC3C1}", 
					"DAQmxError", 
					new XmlStringReaderWriter<DAQmxError>().ToXml(new DAQmxError()))
			},
			{ SharedDataItem.ExpanderIsExpanded, 
				new SharedDataProperties(
					@"{0D6060A6-9844-40C8-8B22-55D46ECAFC72}", 
					@"{98ED1BDD-3464-4B02-B986-023789FBF491}", 
					"ExpanderIsExpanded", 
					new XmlStringReaderWriter<bool>().ToXml(false))
			},
			{ SharedDataItem.InputConnectionComboBoxSelectedItem, 
				new SharedDataProperties(
					@"{F6EC2054-A3E8-4E56-A62B-4227E21BA212}", 
					@"{13930047-6736-44CD-90FC-7C3ECC4C8BB2}", 
					"InputConnectionComboBoxSelectedItem", 
					string.Empty)
			},
			{ SharedDataItem.OutputConnectionComboBoxSelectedItem, 
				new SharedDataProperties(
					@"{23F526EE-081F-442C-805E-C6D42DFC5BC6}", 
					@"{3BF8469B-71B2-4BD1-A876-903593FAAB5F}", 
					"OutputConnectionComboBoxSelectedItem", 
					string.Empty)
			},
			{ SharedDataItem.PreviousSystemConnections, 
				new SharedDataProperties(
					@"{AA237CC7-96A9-4A81-AA08-AAD9AF890C7A}", 
					@"{E11C79D2-483B-41B4-9D31-DE2D0159752D}", 
					null, //We don't need to inform the DataContext when this changes
					new XmlStringReaderWriter<ConnectionList>().ToXml(new ConnectionList()))
			},
			{ SharedDataItem.DataGridSelectedItems, 
				new SharedDataProperties(
					@"{2C58576B-DCD9-4B54-9452-811D2C4921A0}", 
					@"{DE60F60F-04AC-4ED1-96AF-CFE96AE6BEDE}", 
					"DataGridSelectedItems",
					new XmlStringReaderWriter<ConnectionList>().ToXml(null))
			}
		};
		#endregion

		/// <summary>
		/// Every read and write goes through the host-backed singleton, so this helper holds no
		/// values of its own.
		/// </summary>
		private static DAQSharedDataManager _cDAQSyncSharedDataManager;

		/// <summary>
		/// Subscribing here ties the helper to the manager for the life of the application; the
		/// handlers are never removed.
		/// </summary>
		static SharedDataHelper()
		{
			_cDAQSyncSharedDataManager = DAQSharedDataManager.Instance;
			_cDAQSyncSharedDataManager.DataChanged += new EventHandler<DAQSharedDataChangedEventArgs>(cDAQSyncSharedDataManager_DataChanged);
			_cDAQSyncSharedDataManager.MXSUpdated += new EventHandler<DAQMXSUpdateEventArgs>(cDAQSyncSharedDataManager_MXSUpdated);
		}

		/// <summary>
		/// Declare a static event that can be subscribed to
		/// </summary>
		public static event EventHandler<cDAQSyncSharedDataChangedEventArgs> DataChanged;
		/// <summary>
		/// Raised unchanged for every MXS update forwarded by the manager; it carries no key.
		/// </summary>
		public static event EventHandler<DAQMXSUpdateEventArgs> MXSUpdated;

		/// <summary>
		/// Initialize the shared data in the Shared Pool to the default values.
		/// </summary>
		public static void InitializeSharedData()
		{
			//Iterate through the dictionary and initialize values in shared pool to their default values.
			//Setting both real and simulated key's to prevent the unlikely scenerio of having some initialized values, but
			//not the ones that are used by both real and simulated modes
			foreach (KeyValuePair<SharedDataItem, SharedDataProperties> item in _sharedDataDictionary)
			{
				// Both keys get the same default, so switching between real and simulated mode
				// never reads an uninitialized value.
				_cDAQSyncSharedDataManager.SetSharedData(item.Value.Key, item.Value.DefaultValue);
				_cDAQSyncSharedDataManager.SetSharedData(item.Value.SimulatedKey, item.Value.DefaultValue);
			}
		}

		/// <summary>
		/// Returns the string value of the SharedDataItem.
		/// The value returned is from DAQmxSharedData.
		/// </summary>
		/// <param name="sharedDataItem">SharedDataItem enum</param>
		/// <returns>Value of the SharedDataItem in the shared pool</returns>
		public static string GetSharedStringValue(SharedDataItem sharedDataItem, DeviceType deviceType)
		{
			// GetSharedData throws KeyNotFoundException when the host reports the key as not
			// found.
			return _cDAQSyncSharedDataManager.GetSharedData(GetKey(sharedDataItem, deviceType));
		}

		/// <summary>
		/// Returns the enum value of the SharedDataItem.
		/// The value returned is from DAQmxSharedData.
		/// </summary>
		/// <param name="sharedDataItem">SharedDataItem enum</param>
		/// <returns>Value of the SharedDataItem in the shared pool</returns>
		public static T GetSharedEnumValue<T>(SharedDataItem sharedDataItem, DeviceType deviceType) where T : struct
		{
			// If the stored text does not parse as a member of T, TryParse leaves default(T), so
			// an unparsable value reads as the enum's zero member.
			T returnValue;
			bool success = Enum.TryParse<T>(_cDAQSyncSharedDataManager.GetSharedData(GetKey(sharedDataItem, deviceType)), out returnValue);
			return returnValue;
		}

		/// <summary>
		/// Returns the XML value of the SharedDataItem as an object.
		/// The value returned is from DAQmxSharedData.
		/// </summary>
		/// <typeparam name="T">Type of the class object</typeparam>
		/// <param name="sharedDataItem">SharedDataItem enum</param>
		/// <returns>Value of the SharedDataItem in the shared pool as an object</returns>
		public static T GetSharedXmlValue<T>(SharedDataItem sharedDataItem, DeviceType deviceType)
		{
			// The stored text must be XML written by XmlStringReaderWriter for the same T, as the
			// defaults in the dictionary are.
			string sharedDataValue = _cDAQSyncSharedDataManager.GetSharedData(GetKey(sharedDataItem, deviceType));
			return new XmlStringReaderWriter<T>().FromXml(sharedDataValue);
		}

		/// <summary>
		/// Sets SharedDataItem with new value in the SharedPool.
		/// The value is then hooked into MXSAttribute tree
		/// </summary>
		/// <param name="sharedDataItem">SharedDataItem enum</param>
		/// <param name="value">the new string value</param>
		public static void SetSharedStringValue(SharedDataItem sharedDataItem, string value, DeviceType deviceType)
		{
			// The value is written under the real or simulated key chosen by deviceType; the other
			// key is left unchanged.
			_cDAQSyncSharedDataManager.SetSharedData(GetKey(sharedDataItem, deviceType), value);
		}

		/// <summary>
		/// Sets SharedDataItem with new value in the SharedPool.
		/// The value is then hooked into MXSAttribute tree
		/// </summary>
		/// <param name="sharedDataItem">SharedDataItem enum</param>
		/// <param name="value">the new enum value</param>
		public static void SetSharedEnumValue<T>(SharedDataItem sharedDataItem, T value, DeviceType deviceType)
		{
			// Enums are stored by name via ToString, which GetSharedEnumValue parses back.
			_cDAQSyncSharedDataManager.SetSharedData(GetKey(sharedDataItem, deviceType), value.ToString());
		}

		/// <summary>
		/// Sets SharedDataItem with new value in the SharedPool.
		/// The value is then hooked into MXSAttribute tree
		/// </summary>
		/// <param name="sharedDataItem">SharedDataItem enum</param>
		/// <param name="value">the new XML value</param>
		public static void SetSharedXmlValue<T>(SharedDataItem sharedDataItem, T value, DeviceType deviceType)
		{
			// Passing null is allowed where the serializer accepts it; the DataGridSelectedItems
			// default is built from null this way.
			_cDAQSyncSharedDataManager.SetSharedData(GetKey(sharedDataItem, deviceType),
			new XmlStringReaderWriter<T>().ToXml(value));
		}

		/// <summary>
		/// Get the string key out of the dictionary for the given enum SharedDataItem.
		/// </summary>
		/// <param name="item">SharedDataItem</param>
		/// <returns>Associated string key</returns>
		private static string GetKey(SharedDataItem item, DeviceType deviceType)
		{
			// Any device type other than Simulated uses the real key. An item missing from the
			// dictionary throws KeyNotFoundException.
			if (deviceType == DeviceType.Simulated)
				return _sharedDataDictionary[item].SimulatedKey;
			else
				return _sharedDataDictionary[item].Key;
		}

		/// <summary>
		/// Does nothing if nobody has subscribed to MXSUpdated yet.
		/// </summary>
		private static void cDAQSyncSharedDataManager_MXSUpdated(object sender, DAQMXSUpdateEventArgs e)
		{
			MXSUpdated?.Invoke(sender, e);
		}

		/// <summary>
		/// Custom shared data manager event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void cDAQSyncSharedDataManager_DataChanged(object sender, DAQSharedDataChangedEventArgs e)
		{
			//iterate through keys in sharedDataDictionary to find which shared data key changed
			foreach (KeyValuePair<SharedDataItem, SharedDataProperties> item in _sharedDataDictionary)
			{
				// A change to either the real or the simulated key reports the same property, so
				// listeners cannot tell which mode changed.
				if (item.Value.Key == e.ChangedKey || item.Value.SimulatedKey == e.ChangedKey)
				{
					// For PreviousSystemConnections AssociatedProperty is null, so subscribers
					// still get an event but with a null property name. With no subscribers,
					// nothing is raised.
					DataChanged?.Invoke(sender, new cDAQSyncSharedDataChangedEventArgs() { AssociatedProperty = item.Value.AssociatedProperty }) ;
					// Keys are unique across items, so the first match is the only one.
					return;
				}
			}
		}
	}
}
