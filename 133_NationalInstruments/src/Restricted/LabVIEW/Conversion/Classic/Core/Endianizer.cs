using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// Endianizer handles reordering bytes according to endianess and padding amounts to various bit types
    /// </summary>
    public abstract class Endianizer : IEndianizer
    {
        /// <summary>
        /// The constructor is internal, so the only instances are FromBigEndian and
        /// FromLittleEndian.
        /// </summary>
        internal Endianizer(SourceEndianness sourceEndianness)
        {
            var iAmLittle = sourceEndianness == SourceEndianness.Little;
            // Bytes are swapped only when the source order differs from the machine order, so that
            // System.BitConverter always sees native order. A big-endian source on a little-endian
            // machine gets SwapBytes.
            if (iAmLittle == BitConverter.IsLittleEndian)
            {
                ReorderBytes = new PreserveByteOrder();
            }
            else
            {
                ReorderBytes = new SwapBytes();
            }

            // PadBytes places the value so that it ends up in the most significant bytes once
            // endianized. A caller's arithmetic right shift by NormalizingRightShift then
            // sign-extends it.
            PadAtBeginning = iAmLittle;
        }

        private IReorderBytes ReorderBytes { get; set; }
        private bool PadAtBeginning { get; set; }

        /// <summary>
        /// The composition host
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Reorders the bytes
        /// </summary>
        public void Endianize(byte[] value, int index, int length)
        {
            // The bytes are reordered in place, so the caller's array changes.
            ReorderBytes.Reorder(value, index, length);
        }

        /// <summary>
        /// Pads bytes to given length.
        /// </summary>
        public PaddedBytes PadBytes(byte[] value, int lengthToPadTo)
        {
            // Three bytes padded to four give one pad byte and a shift of 8 bits. Equal lengths
            // give no padding and a shift of 0.
            int padAmountInBytes = lengthToPadTo - value.Length;
            if (padAmountInBytes < 0)
            {
                throw new ArgumentException("lengthToPadTo must be greater than or equal to length of input");
            }

            var bytes = new byte[lengthToPadTo];
            // copy the value fully or offset from zero depending upon order we are looking for
            var offset = PadAtBeginning ? 0 : value.Length;
            Array.Clear(bytes, offset, padAmountInBytes);
            // copy the value fully or offset from pad amount.
            var valueOffset = PadAtBeginning ? padAmountInBytes : 0;
            value.CopyTo(bytes, valueOffset);
            // The shift is in bits, eight per pad byte.
            return new PaddedBytes(bytes, padAmountInBytes * 8);
        }
    }

    /// <summary>
    /// IEndianizer for big endial sources.
    /// </summary>
    [Export(typeof(FromBigEndian))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class FromBigEndian : Endianizer
    {
        /// <summary>
        /// Initializes a new instance of the FromBigEndian class.
        /// </summary>
        public FromBigEndian()
            : base(SourceEndianness.Big)
        {
            // This class has no additional functionality.
        }
    }

    /// <summary>
    /// IEndianizer for little endial sources.
    /// </summary>
    [Export(typeof(FromLittleEndian))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class FromLittleEndian : Endianizer
    {
        /// <summary>
        /// Initializes a new instance of the FromLittleEndian class.
        /// </summary>
        public FromLittleEndian()
            : base(SourceEndianness.Little)
        {
            // This class has no additional functionality.
        }
    }
}
