namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// The runtime's 32-bit reference to a VI it has opened; zero refers to none.
	/// </summary>
	public enum VIReference : uint
	{
		/// <summary>
		/// No VI.
		/// </summary>
		None = 0,

		/// <summary>
		/// No VI.
		/// </summary>
		Null = 0,

		/// <summary>
		/// No VI.
		/// </summary>
		NullReference = 0,

		/// <summary>
		/// No VI.
		/// </summary>
		Zero = 0,
	}
}
