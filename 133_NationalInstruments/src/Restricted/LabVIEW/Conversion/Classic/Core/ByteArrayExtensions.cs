/*
 * Unpacks a zlib-compressed block whose first four bytes hold the uncompressed size, decoded with
 * the supplied converter, and returns a buffer of exactly that size filled by SharpZipLib's
 * inflater.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
	static class ByteArrayExtensions
	{
		// Deflate cannot expand its input by more than this factor.
		private const long MaxDeflateExpansionRatio = 1032;

		public static byte[] DecompressZlib(this byte[] compressedData, UncompressedBitConverter uncompressedBitConverter)
		{
			if (compressedData == null || compressedData.Length < 4)
			{
				throw new InvalidDataException("Compressed data is too short to contain its uncompressed size.");
			}

			var sizeOfOutputBytes = new byte[]
			{
				compressedData[0], compressedData[1], compressedData[2], compressedData[3]
			};

			var dataSizeK = uncompressedBitConverter.ToInt32(sizeOfOutputBytes);
			// Rejects negative sizes and sizes the payload could never inflate to; for example, 10
			// input bytes leave 6 compressed bytes, so at most 6192 bytes may be declared.
			if (dataSizeK < 0 || dataSizeK > (compressedData.Length - 4) * MaxDeflateExpansionRatio)
			{
				throw new InvalidDataException("Invalid uncompressed size in compressed data.");
			}
			var decompressedData = new byte[dataSizeK];

			MemoryStream compressedStream = null;
			InflaterInputStream decompStream = null;

			try
			{
				compressedStream = new MemoryStream(compressedData, false);

				// First four bytes tell the size of the uncompressed data...we got it above
				compressedStream.Seek(4, SeekOrigin.Current);

				decompStream = new InflaterInputStream(compressedStream);

				decompStream.Read(decompressedData, 0, dataSizeK);
			}
			finally
			{
				// Only one stream is closed here: the inflater when it was built, otherwise the
				// memory stream.
				if (decompStream != null)
					decompStream.Close();
				else 
					compressedStream.Close();
			}

			return decompressedData;
		}
	}
}
