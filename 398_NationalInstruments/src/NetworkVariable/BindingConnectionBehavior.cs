namespace NationalInstruments.NetworkVariable
{
	/// <summary>
	/// Specifies the binding connection behavior with respect to the underlying
	/// network variable writer when the binding connects.
	/// </summary>
	public enum BindingConnectionBehavior
	{
		/// <summary>
		/// Do nothing to the network variable writer when the binding connects.
		/// </summary>
		DoNothing,
		/// <summary>
		/// Attempt to initiate a value read from the network variable writer
		/// and apply it to the binding when the binding connects.
		/// </summary>
		Read,
		/// <summary>
		/// Attempt to initiate a value write of the last written value for
		/// this binding to the network variable writer when the binding connects.
		/// </summary>
		/// <remarks>
		/// If the network variable writer has never been written with a value, the 
		/// write operation will not be performed.
		/// </remarks>
		Write
	}
}
