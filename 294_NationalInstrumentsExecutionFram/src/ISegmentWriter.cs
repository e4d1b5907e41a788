using System.IO;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Writes one segment of a file in the segmented file format (<see cref="SegmentedFileWriter"/>).
	/// </summary>
	public interface ISegmentWriter
	{
		/// <summary>
		/// Gets the four-character identifier of the segment.
		/// </summary>
		string Identifier { get; }

		/// <summary>
		/// Writes the segment's data at the writer's position, leaving the stream at the end of the data.
		/// </summary>
		void Write(BinaryWriter writer);
	}
}
