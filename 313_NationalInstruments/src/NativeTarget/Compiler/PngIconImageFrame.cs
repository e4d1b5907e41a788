using System;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Abstraction of the dimensions of an icon
    /// </summary>
    internal class PngIconImageFrame : IconImageFrame
    {
        /// <summary>
        /// In a PNG the 8-byte signature is followed by the IHDR chunk's 4-byte length and 4-byte
        /// type, so the width begins at byte 16 and the height at byte 20, each 4 bytes big-endian.
        /// </summary>
        private const int WidthOffsetInBuffer = 16;
        private const int HeightOffsetInBuffer = 20;
        /// <summary>
        /// Reading the height needs bytes 20 to 23, so at least 24 bytes are required.
        /// </summary>
        private const int MinimumLength = 24; 

        private readonly byte[] _buffer;
        
        public PngIconImageFrame(byte[] buffer) 
        {
            // The offsets refer to a PNG header, so it has to be at least 24 bytes.
            if (buffer.Length < MinimumLength)
				throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid.");

            //the first 8 bytes are a signature so we have to skip them, then we have 4 bytes length header and 4 bytes chunk type (4 bytes + 4 bytes = 8 bytes)
            //we have to skip the first 16 bytes to read height and width(skip the extra 8 bytes which are not in header and therefore will cause to read the wrong value) 
            //saw in : https://www.w3.org/TR/PNG-Chunks.html
            //and : http://forum.cockos.com/project.php?issueid=3489

            _buffer = buffer;

            // A value above int.MaxValue becomes negative after the cast, and the range check then
            // rejects it.
            int width = (int) GetBigEndianUInt(_buffer, WidthOffsetInBuffer);
            if (!IsDimensionInRange(width))
				throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid:the width was out of range.");

            Width = width;

            int height = (int) GetBigEndianUInt(_buffer, HeightOffsetInBuffer);
            if (!IsDimensionInRange(height))
				throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid:the height was out of range.");

            Height = height;
        }

        public override sealed int Width { get; protected set; }

        public override sealed int Height { get; protected set; }

        public override int BitsPerPixel
        {
            // A PNG frame does not report a bit depth here, so -1 marks it as unknown.
            get { return -1; }
        }

        private static UInt32 GetBigEndianUInt(byte[] source, int startIndex)
        {
            // The bytes are reversed before BitConverter reads them, which yields the big-endian
            // value on a little-endian host such as Windows x86/x64; for example 00 00 01 00 reads
            // as 256.
            return BitConverter.ToUInt32(new[]
            {
                source[startIndex + 3],
                source[startIndex + 2],
                source[startIndex + 1],
                source[startIndex],
            }, 0);
        }
    }
}
