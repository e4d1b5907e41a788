namespace NationalInstruments.Net
{
	/// <summary>
	/// Specifies how a DataSocket reads from or writes to its data source or target.
	/// </summary>
	public enum AccessMode
	{
		/// <summary>Reads, and updates the data whenever the source changes.</summary>
		ReadAutoUpdate,

		/// <summary>Writes when a write is requested.</summary>
		Write,

		/// <summary>Reads and writes, updating the data whenever either side changes.</summary>
		ReadWriteAutoUpdate,

		/// <summary>Writes whenever the data changes.</summary>
		WriteAutoUpdate
	}

	/// <summary>
	/// Specifies how a DataSocket reads data.
	/// </summary>
	public enum ReadMode
	{
		/// <summary>Data is read as it arrives, without blocking the caller.</summary>
		Asynchronous
	}

	/// <summary>
	/// The status of a DataSocket connection.
	/// </summary>
	public enum ConnectionStatus
	{
		/// <summary>Not connected.</summary>
		Unconnected,

		/// <summary>Connected and transferring data.</summary>
		ConnectionActive,

		/// <summary>Connected with no data transfer in progress.</summary>
		ConnectionIdle
	}

	/// <summary>
	/// Options of the URL selection dialog.
	/// </summary>
	public enum SelectOptions
	{
		/// <summary>The dialog's default behavior.</summary>
		Default
	}

	/// <summary>
	/// The quality of data read from an OPC server.
	/// </summary>
	public enum OpcStatus
	{
		/// <summary>The data is good: the OPC Data Access quality code 0xC0.</summary>
		Good = 0xC0
	}
}
