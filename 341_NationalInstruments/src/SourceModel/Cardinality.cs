namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Specifies how many child processes of the same type a process can have.
	/// </summary>
	public enum Cardinality
	{
		/// <summary>
		/// No child processes.
		/// </summary>
		None = 0,

		/// <summary>
		/// A single child process.
		/// </summary>
		One = 1,

		/// <summary>
		/// Any number of child processes.
		/// </summary>
		Many = 2
	}
}
