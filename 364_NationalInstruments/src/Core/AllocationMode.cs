namespace NationalInstruments.Core
{
	/// <summary>
	/// Specifies how memory is allocated.
	/// </summary>
	public enum AllocationMode
	{
		/// <summary>
		/// Allocate new memory.
		/// </summary>
		Allocate = 0,

		/// <summary>
		/// Grow the existing memory at the end.
		/// </summary>
		Grow = 1,

		/// <summary>
		/// Grow the existing memory at the front.
		/// </summary>
		GrowFront = 2,
	}
}
