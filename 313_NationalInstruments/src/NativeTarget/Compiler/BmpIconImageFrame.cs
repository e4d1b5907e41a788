using System;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Represents a single icon image stored as bmp within an icon file. 
    /// </summary>
    internal class BmpIconImageFrame: IconImageFrame
    {
        /// <summary>
        /// The invariant offset of the width within the bitmap header.
        /// </summary>
        private const int WidthOffsetInBuffer = 4; 
        
        /// <summary>
        /// The invariant offset of the height within the bitmap header.
        /// </summary>
        private const int HeightOffsetInBuffer = 8; 
        
        /// <summary>
        /// The invariant offset of the bits per pixel within the bitmap header.
        /// </summary>
        private const int BitsPerPixelOffsetInBuffer = 14; 

        /// <summary>
        /// The buffer must be longer than this value so that the size and the bit depth of the image can be read from the header.
        /// </summary>
        private const int MinimumLength = 18;

        /// <summary>
        /// A buffer containing the raw bytes of the bitmap.
        /// </summary>
        private readonly byte[] _buffer;

        /// <summary>
        /// Initializes a new instance of the <see cref="BmpIconImageFrame"/> class.
        /// </summary>
        /// <param name="buffer">The buffer containing the BMP image data.</param>
        /// <exception cref="ComponentTargetIconFileInvalidException">Thrown if the buffer is too small or the dimensions are invalid.</exception>
        public BmpIconImageFrame(byte[] buffer)
        {
            // Requiring more than 18 bytes lets the 4-byte reads at offsets 4 and 8 and the 2-byte
            // read at offset 14 stay inside the buffer, so BitsPerPixel can read later without
            // another check.
            if (buffer.Length <= MinimumLength)
            {
                throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid.");
            }

            _buffer = buffer;
            // BitConverter uses the machine's byte order, so these values match the little-endian
            // header only on little-endian hosts.
            int width = BitConverter.ToInt32(_buffer, WidthOffsetInBuffer);
            int height = BitConverter.ToInt32(_buffer, HeightOffsetInBuffer);

            // Width is set before the height check because that check compares against this.Width.
            if (IsDimensionInRange(width))
            {
                this.Width = width;
            }
            else
            {
                throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid:the width was out of range.");
            }

            // The height field counts both the colour bitmap and the mask stacked vertically, so
            // it must be exactly twice the width; for example a width of 32 needs a stored height
            // of 64, which gives a Height of 32. Only square images pass this check.
            if (height == this.Width * 2)
            {
                height /= 2;
                this.Height = height;
            }
            else
            {
                throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid:the height isn't correct.");
            }
        }

        #region Properties

        /// <inheritdoc />
        public sealed override int Width { get; protected set; }

        /// <inheritdoc />
        public sealed override int Height { get; protected set; }

        /// <inheritdoc />
        public override int BitsPerPixel => BitConverter.ToUInt16(_buffer, BitsPerPixelOffsetInBuffer);

        #endregion
    }
}
