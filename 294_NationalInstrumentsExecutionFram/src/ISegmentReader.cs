using System.IO;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Reads one segment of a file in the segmented file format (<see cref="SegmentedFileReader"/>).
	/// </summary>
	public interface ISegmentReader
	{
		/// <summary>
		/// Gets the four-character identifier of the segment this reader reads.
		/// </summary>
		string Identifier { get; }

		/// <summary>
		/// Reads the segment's data, which starts at the reader's position and is <paramref name="size"/> bytes long.
		/// </summary>
		void Read(BinaryReader reader, uint size);
	}
}
