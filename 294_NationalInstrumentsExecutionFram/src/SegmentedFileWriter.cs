using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Serializes state to a Stream using the Segmented File format.
	/// </summary>
	public sealed class SegmentedFileWriter : IDisposable
	{
		/// <summary>
		/// List of segment Locations in the output stream
		/// </summary>
		private readonly List<SegmentData> _segments = new List<SegmentData>();

		/// <summary>
		/// Position of the file offset to the segment table
		/// </summary>
		long _segmentTableOffsetPosition = 0;

		/// <summary>
		/// Output stream to which the segment file will be written.
		/// </summary>
		readonly Stream _stream;

		/// <summary>
		/// The Writer used to write to the output Stream
		/// </summary>
		readonly BinaryWriter _writer;

		/// <summary>
		/// Constructs a new SerializedFileWriter object, with file contents directed
		/// to the specified stream
		/// </summary>
		/// <param name="stream">stream that will contain the written file</param>
		public SegmentedFileWriter(Stream stream, bool leaveOpen)
		{
			_stream = stream;
			_writer = new BinaryWriter(_stream, Encoding.UTF8, leaveOpen);
		}
		
		/// <summary>
		/// Adds the specified segment to this SegmentedFile.
		/// </summary>
		/// <param name="segmentWriter"></param>
		public void AddSegment(ISegmentWriter segmentWriter)
		{
			// The order of AddSegment calls fixes both the table entry order and the order of
			// segment data in the stream.
			SegmentData segmentData = new SegmentData(segmentWriter);
			_segments.Add(segmentData);
		}

		/// <summary>
		/// Writes the header, the segment table and all added segments to the Stream.
		/// </summary>
		public void Write()
		{
			// Order matters: the table write patches the placeholder whose position the header
			// recorded. Each segment write then patches its own table entry.
			_WriteHeader();
			_WriteSegmentTable();

			// Each Segment gets written
			foreach (SegmentData segmentData in _segments)
			{
				_WriteSegment(segmentData);
			}

			// Flushing is needed because the writer may not be disposed when leaveOpen is true.
			_writer.Flush();
		}

        /// <summary>
        /// Writes the file header.
        /// </summary>
        private void _WriteHeader()
        {
            _WriteIdToken(SegmentedFileConstants.MagicNumber);
            _writer.Write(SegmentedFileConstants.CurrentFileFormatVersion);
            // Records where the table offset belongs so it can be patched once the table position
            // is known.
            _segmentTableOffsetPosition = _stream.Position;
            _writer.Write((UInt32)0); // A segment file offset to the segment table will be written here
        }

        private void _WriteIdToken(string idToken)
        {
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(idToken);
            // Stream.Write throws if the buffer is shorter than 4 bytes. Longer tokens are cut to
            // 4 bytes, and non-ASCII characters encode as '?'.
            Log.Assert(0xED905C96, buffer.Length == 4, "ID tokens must be 4 character strings");
            _writer.Write(buffer, 0, 4);
        }

        /// <summary>
        /// Writes the segment table to the file, using the segment locations returned.
        /// </summary>
        private void _WriteSegmentTable()
        {
            // The segment table starts at the current position
            long segmentTableOffset = _stream.Position;

            // Write the offset of the segment table.
            _stream.Seek(_segmentTableOffsetPosition, SeekOrigin.Begin);
            // Truncated to uint to match the reader, so a table beyond 4 GiB would record a wrong
            // offset.
            _writer.Write((uint)segmentTableOffset);
            _stream.Seek(segmentTableOffset, SeekOrigin.Begin);

            // Each Segment gets 12 bytes.  4 bytes for the type, and 4 each for the location and length
            _writer.Write((uint)ListHelper.GetLength(_segments));            
            foreach (SegmentData segmentData in _segments)
            {
                // Remember the stream location of this segment table entry
                segmentData.SegmentTableEntryPosition = _stream.Position;

                // Write the segment table entry
                _WriteIdToken(segmentData.SegmentWriter.Identifier);
                // Placeholders for offset and size. Both are known only after the segment is
                // written, and _WriteSegment patches them.
                _writer.Write((UInt32)0);
                _writer.Write((UInt32)0);
            }
        }

        /// <summary>
        /// Writes the specified SegmentData to the Stream, and revisits the segment table
        /// entry in the stream to rewrite the correct offset and size of the segment.
        /// </summary>
        /// <param name="segmentData"></param>
        void _WriteSegment(SegmentData segmentData)
        {
            // Remember the location where the segment begins in the stream
            long segmentStart = _stream.Position;

            // Persist the segment using its writer, and determine the length of the segment
            segmentData.SegmentWriter.Write(_writer);
            // The segment writer must leave the stream at the end of its data, since the length is
            // the position difference.
            long segmentEnd = _stream.Position;
            long segmentLength = segmentEnd - segmentStart;

            // Move back to the segment table and write the actual location and lengths we wrote.
            long segmentTableLocationLocation = segmentData.SegmentTableEntryPosition + 4;    // skip passed the tag
            _stream.Seek(segmentTableLocationLocation, SeekOrigin.Begin);
            // For example, a segment written from position 40 to 100 records offset 40 and size
            // 60. Both are truncated to uint.
            _writer.Write((uint)segmentStart);
            _writer.Write((uint)segmentLength);

            // Restore the stream to the end of the file.
            _stream.Seek(segmentEnd, SeekOrigin.Begin);
        }

        #region Nested Types
        class SegmentData
        {
            /// <summary>
            /// Set in _WriteSegmentTable and read in _WriteSegment, so the table must be written
            /// first.
            /// </summary>
            public long SegmentTableEntryPosition { get; set; }

            public ISegmentWriter SegmentWriter { get; set; }

            public SegmentData(ISegmentWriter segmentWriter)
            {
                SegmentWriter = segmentWriter;
            }
        }

        /// <summary>
        /// Disposes the BinaryWriters
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the BinaryWriters
        /// </summary>
        ~SegmentedFileWriter()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes the BinaryWriters
        /// </summary>
        /// <param name="disposing"></param>
        void Dispose(bool disposing)
        {
            // The finalizer path leaves _writer alone, since it may already have been finalized.
            if (disposing)
            {
                _writer.Dispose();
            }
        }
        #endregion
    }
}
