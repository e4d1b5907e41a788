namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
{
	/// <summary>
	/// Common Interface for all contributor nodes
	/// </summary>
	public interface IBasicObject
	{
		/// <summary>
		/// Gets a unique ID. Position in Heap is good enough.
		/// </summary>
		int UniqueID { get; }
	}
}
