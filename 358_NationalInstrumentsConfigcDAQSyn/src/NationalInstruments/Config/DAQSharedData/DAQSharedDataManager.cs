using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Config.MAX;


namespace NationalInstruments.Config.DAQSharedData
{
	/// <summary>
	/// The Silverlight DAQSharedData interface
	/// </summary>
	public class DAQSharedDataManager
	{
		/// <summary>
		/// The host returns this sentinel instead of null for unknown keys; GetSharedData turns it
		/// into an exception.
		/// </summary>
		private const string kNotFoundGUID = "{65D6EE8F-381E-4F0B-9404-09BE1FB7D35B}";
		/// <summary>
		/// Updates under this key are reported through MXSUpdated rather than DataChanged.
		/// </summary>
		private const string kMXSUpdateKey = "{A0080085-F420-4c6a-A77E-4DF3516F198C}";

		/// <summary>
		/// Fires when MXS shared data is changed
		/// </summary>
		public event EventHandler<DAQSharedDataChangedEventArgs> DataChanged;
		public event EventHandler<DAQMXSUpdateEventArgs> MXSUpdated;
		/// <summary>
		/// Created eagerly at type load, so Instance is never null.
		/// </summary>
		private static DAQSharedDataManager _instance = new DAQSharedDataManager();

		/// <summary>
		/// Gets the singleton Instance of the DAQSharedDataManager
		/// </summary>
		public static DAQSharedDataManager Instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// Singleton, we don't want more then one of these
		/// </summary>
		private DAQSharedDataManager() { }

		/// <summary>
		/// Sets a key and value in the Shared Data
		/// </summary>
		/// <param name="key">The key to set the shared data</param>
		/// <param name="value">the value to set at the shared data key</param>
		public void SetSharedData(string key, string value)
		{
			// Invoke the external SetSharedDataValue method
			ExternalHostApp.Current.External.Invoke("SetSharedDataValue", key, value);
		}

		/// <summary>
		/// Gets a value of the shared data for the given key
		/// </summary>
		/// <param name="key">Key to get shared data value from</param>
		/// <returns>The value of the key</returns>
		public string GetSharedData(string key)
		{
			// Invoke the external GetSharedDataValue method
			string retVal = ExternalHostApp.Current.External.Invoke("GetSharedDataValue", key) as string;

			if (retVal == kNotFoundGUID)
			{
				throw new KeyNotFoundException(string.Format("Key not found: {0}", key));
			}
			return retVal;
		}

		/// <summary>
		/// MXS shared data change from the provider
		/// </summary>
		/// <param name="updatedKey">Key which was updated</param>
		[ComVisible(true)]
		public void ProviderSharedDataUpdate(string updatedKey)
		{
			// Called from page script. An event with no subscriber is not raised.
			if (updatedKey == kMXSUpdateKey)
			{
				EventHandler<DAQMXSUpdateEventArgs> mxsHandler = MXSUpdated;
				if (mxsHandler != null)
				{
					mxsHandler(this, new DAQMXSUpdateEventArgs());
				}
			}
			else
			{
				EventHandler<DAQSharedDataChangedEventArgs> changedHandler = DataChanged;
				if (changedHandler != null)
				{
					changedHandler(this, new DAQSharedDataChangedEventArgs(updatedKey));
				}
			}
		}
	}
}
