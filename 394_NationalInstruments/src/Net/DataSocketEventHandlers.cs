namespace NationalInstruments.Net
{
	/// <summary>
	/// Handles the DataUpdated event of a DataSocket.
	/// </summary>
	public delegate void DataUpdatedEventHandler(object sender, DataUpdatedEventArgs e);

	/// <summary>
	/// Handles the ConnectionStatusUpdated event of a DataSocket.
	/// </summary>
	public delegate void ConnectionStatusUpdatedEventHandler(object sender, ConnectionStatusUpdatedEventArgs e);

	/// <summary>
	/// Handles the data updates of the bindings of a DataSocketSource.
	/// </summary>
	public delegate void BindingDataUpdatedEventHandler(object sender, BindingDataUpdatedEventArgs e);

	/// <summary>
	/// Handles the connection status updates of the bindings of a DataSocketSource.
	/// </summary>
	public delegate void BindingStatusUpdatedEventHandler(object sender, BindingStatusUpdatedEventArgs e);
}
