/*
 * Round-trips segments through SegmentedFileWriter and SegmentedFileReader and checks the reader's
 * refusals. WriteFile writes the given segments into a memory stream and rewinds it. A test then
 * reads the stream back with TextSegment readers registered by identifier, or alters bytes of the
 * written file to make it invalid. TextSegment acts as both writer and reader: it stores one
 * length-prefixed string and records the size the reader is handed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace NationalInstruments.ExecutionFramework.Tests
{
	/// <summary>
	/// The segmented file format: a header, a table of segments, and each segment's data, written by
	/// <see cref="SegmentedFileWriter"/> and read back by <see cref="SegmentedFileReader"/>.
	/// </summary>
	public class SegmentedFileTests
	{
		/// <summary>
		/// Writes or reads a segment holding one string, as a user of the format hands in its segments.
		/// </summary>
		private sealed class TextSegment : ISegmentWriter, ISegmentReader
		{
			public TextSegment(string identifier, string text = null)
			{
				Identifier = identifier;
				Text = text;
			}

			public string Identifier { get; }

			public string Text { get; private set; }

			public uint Size { get; private set; }

			public void Write(BinaryWriter writer) => writer.Write(Text);

			public void Read(BinaryReader reader, uint size)
			{
				Size = size;
				Text = reader.ReadString();
			}
		}

		private static MemoryStream WriteFile(params TextSegment[] segments)
		{
			var stream = new MemoryStream();
			using (var writer = new SegmentedFileWriter(stream, true))
			{
				foreach (var segment in segments)
				{
					writer.AddSegment(segment);
				}
				writer.Write();
			}
			// Rewinds so a reader starts at the header; setting the position would throw if the
			// disposed writer had closed the stream.
			stream.Position = 0;
			return stream;
		}

		[Fact]
		public void SegmentsWrittenAreReadBackByTheirReaders()
		{
			var stream = WriteFile(new TextSegment("HEAD", "first"), new TextSegment("SKIP", "not read"), new TextSegment("BODY", "second segment"));
			var head = new TextSegment("HEAD");
			var body = new TextSegment("BODY");

			using (var reader = new SegmentedFileReader(stream, true))
			{
				// Readers are registered in the opposite order to the segments and SKIP has none,
				// so matching must go by identifier and a segment without a reader is passed over.
				reader.AddReader(body);
				reader.AddReader(head);
				reader.Read();
			}

			Assert.Equal("first", head.Text);
			// BinaryWriter writes a string as a 7-bit-encoded length followed by its UTF-8 bytes,
			// so "first" takes 1 + 5 = 6 bytes and "second segment" takes 1 + 14 = 15, the sizes
			// the reader must pass in.
			Assert.Equal(6u, head.Size);
			Assert.Equal("second segment", body.Text);
			Assert.Equal(15u, body.Size);
			// The stream must still be readable after the reader, built with true as its second
			// argument, is disposed.
			Assert.True(stream.CanRead);
		}

		[Fact]
		public void FileThatIsNotSegmentedOrOfAnotherVersionIsRefused()
		{
			var notSegmented = new MemoryStream(new byte[] { (byte)'X', (byte)'X', (byte)'X', (byte)'X', 1, 0, 0, 0, 12, 0, 0, 0 });
			Assert.Throws<IllegallyFormattedSegmentedFileException>(() => new SegmentedFileReader(notSegmented, false).Read());

			var otherVersion = WriteFile(new TextSegment("HEAD", "first")).ToArray();
			// The test treats byte 4 as the format version; changing that byte alone must raise a
			// version error rather than a format error.
			otherVersion[4] = 2;
			Assert.Throws<UnsupportedVersionException>(() => new SegmentedFileReader(new MemoryStream(otherVersion), false).Read());
		}

		[Fact]
		public void SegmentCountBeyondTheFileIsRefused()
		{
			var file = WriteFile(new TextSegment("HEAD", "first")).ToArray();
			int tableOffset = BitConverter.ToInt32(file, 8);
			// The four bytes at offset 8 are read as the position of the segment table, whose
			// first value is then overwritten with a count of 1000 that this small file cannot
			// hold.
			BitConverter.GetBytes(1000u).CopyTo(file, tableOffset);

			Assert.Throws<IllegallyFormattedSegmentedFileException>(() => new SegmentedFileReader(new MemoryStream(file), false).Read());
		}

		[Fact]
		public void TwoReadersOfOneSegmentAreRefused()
		{
			var reader = new SegmentedFileReader(new MemoryStream(), false);
			reader.AddReader(new TextSegment("HEAD"));

			Assert.Throws<ArgumentException>(() => reader.AddReader(new TextSegment("HEAD")));
		}
	}
}
