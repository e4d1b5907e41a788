using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Visits each segment in a segmented file, calling appropriate
	/// Reader methods to extract data
	/// </summary>
	public sealed class SegmentedFileReader : IDisposable
	{
		/// <summary>
		/// SegmentReaders that read data from Segments contained in the opened SegmentedFile
		/// </summary>
		private readonly List<ISegmentReader> _segmentReaders = new List<ISegmentReader>();

		private readonly Stream _stream;
		private readonly BinaryReader _reader;
		private uint _segmentTableOffset; // Offset (from the start of the stream) of the segment directory
		private SegmentData[] _segmentDataArray; // All of the segments in the stream
		
		/// <summary>
		/// Constructs a new SegmentedFileReader for the specified Stream
		/// </summary>
		/// <param name="stream">The Stream containing the segmented data</param>
		/// <param name="leaveOpen">true if the stream should be left open when this object is disposed; otherwise false</param>
		public SegmentedFileReader(Stream stream, bool leaveOpen)
		{
			_stream = stream;
			_reader = new BinaryReader(_stream, System.Text.Encoding.UTF8, leaveOpen);
		}

		/// <summary>
		/// Registers a reader to read the contents of a segment from disk.
		/// </summary>
		/// <param name="segmentReader"></param>
		public void AddReader(ISegmentReader segmentReader)
		{
			foreach (ISegmentReader iterSegmentReader in _segmentReaders)
			{
				// Identifiers must be unique because _FindSegmentReader returns the first match,
				// so a second reader could never be reached.
				if (iterSegmentReader.Identifier == segmentReader.Identifier)
					throw new ArgumentException("Segment " + segmentReader.Identifier + " is duplicated");
			}

			_segmentReaders.Add(segmentReader);
		}
		
		/// <summary>
		/// Reads the segmented file from the Stream, passing each segment to its registered reader.
		/// </summary>
		public void Read()
		{
			// The order is fixed: the header supplies the table offset, and the table supplies the
			// array that _ReadSegments walks.
			_ReadHeader();
			_ReadSegmentTable();
			_ReadSegments();
		}
		
		/// <summary>
		/// Disposes the BinaryReader
		/// </summary>
		public void Dispose()
		{
			_reader.Dispose();
		}

		/// <summary>
		/// Read the header
		/// </summary>
		void _ReadHeader()
		{
			string fileMagicNumber = _ReadIdToken();

			// An unrecognized token suggests the file isn't in Segment Format!
			if (!fileMagicNumber.Equals(SegmentedFileConstants.MagicNumber))
				throw new IllegallyFormattedSegmentedFileException("Invalid File Magic Number: " + fileMagicNumber);
			
			// Only an exact version match is accepted, so both older and newer files are rejected.
			uint fileVersion = _reader.ReadUInt32();
			if (fileVersion != SegmentedFileConstants.CurrentFileFormatVersion)
				throw new UnsupportedVersionException("File version " + fileVersion + " isn't supported.");

			// This is an absolute position from the start of the stream, held as a uint like every
			// offset in the format.
			_segmentTableOffset = _reader.ReadUInt32();
		}

		void _ReadSegmentTable()
		{
			_stream.Seek(_segmentTableOffset, SeekOrigin.Begin);
			uint segmentCount = _reader.ReadUInt32();

			// Each segment table entry occupies 12 bytes: 4 for the identifier, and 4 each for the offset and size
			long remainingLength = _stream.Length - _stream.Position;
			// The count is checked before the array is allocated, so a corrupt count cannot force
			// a huge allocation. For example, 100 bytes left after the count allows at most 8
			// entries.
			if (remainingLength < 0 || segmentCount > remainingLength / 12)
				throw new IllegallyFormattedSegmentedFileException("Invalid segment count: " + segmentCount);

			_segmentDataArray = new SegmentData[segmentCount];

			for (int segmentIndex = 0; segmentIndex < segmentCount; ++segmentIndex)
			{
				// A short read at the end of the stream yields an identifier shorter than 4
				// characters, which then matches no reader.
				string segmentIdentifier = Encoding.ASCII.GetString(_reader.ReadBytes(4));
				uint offset = _reader.ReadUInt32();
				uint size = _reader.ReadUInt32();

				_segmentDataArray[segmentIndex] = new SegmentData(segmentIdentifier, offset, size);
			}
		}

		void _ReadSegments()
		{
			foreach (SegmentData segmentData in _segmentDataArray)
			{
				// A segment with no registered reader is skipped. Segments are visited in table
				// order, not file order.
				ISegmentReader segmentReader = _FindSegmentReader(segmentData.SegmentIdentifier);
				if (segmentReader != null)
				{
					// Each segment seeks to its own offset, so a reader that consumes more or less
					// than Size does not shift the next segment. This class passes Size on but
					// does not enforce it.
					_stream.Seek(segmentData.Offset, SeekOrigin.Begin);
					segmentReader.Read(_reader, segmentData.Size);
				}
			}
		}

		ISegmentReader _FindSegmentReader(string segmentIdentifier)
		{
			foreach (ISegmentReader segmentReader in _segmentReaders)
			{
				if (segmentReader.Identifier == segmentIdentifier)
					return segmentReader;
			}
			return null;
		}

		/// <summary>
		/// Read an identification token from the stream
		/// </summary>
		/// <returns></returns>
		string _ReadIdToken()
		{
			byte[] buf = _reader.ReadBytes(4);
			return Encoding.ASCII.GetString(buf);
		}

		class SegmentData
		{
			public string SegmentIdentifier { get; private set; }
			public uint Offset { get; private set; }
			public uint Size { get; private set; }

			public SegmentData(string segmentIdentifier, uint offset, uint size)
			{
				SegmentIdentifier = segmentIdentifier;
				Offset = offset;
				Size = size;
			}
		}
	}
}
