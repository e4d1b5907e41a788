namespace NationalInstruments.Config.cDAQSync
{
	//
	// Class to hold the properties for a SharedDataItem
	//
	public class SharedDataProperties
	{
		/// <summary>
		/// associatedProperty may be null when no DataContext property needs to hear about changes.
		/// </summary>
		public SharedDataProperties(string key, string simulatedKey, string associatedProperty, string defaultValue)
		{
			Key = key;
			SimulatedKey = simulatedKey;
			AssociatedProperty = associatedProperty;
			DefaultValue = defaultValue;
		}

		/// <summary>
		/// Key for shared data
		/// </summary>
		public string Key { get; private set; }

		/// <summary>
		///  Key for shared data while in simulated mode
		/// </summary>
		public string SimulatedKey { get; private set; }

		/// <summary>
		/// Property of DataContext informed chages
		/// </summary>
		public string AssociatedProperty { get; private set; }

		/// <summary>
		/// Default Value of item
		/// </summary>
		public string DefaultValue { get; private set; }
	}
}
