namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// enum for shared item types, need to match the enum SharedDataItem in SharedDataItem.h
	/// </summary>
	public enum SharedDataItem
	{
		/// <summary>
		/// The order is shared with the host enum, so reordering or inserting members changes their
		/// meaning there.
		/// </summary>
		DisplayState,
		SystemConnectedConnections,
		NotificationState,
		AsyncJobKey,
		DAQmxError,
		ExpanderIsExpanded,
		InputConnectionComboBoxSelectedItem,
		OutputConnectionComboBoxSelectedItem,
		DataGridSelectedItems,
		PreviousSystemConnections
	}
}
