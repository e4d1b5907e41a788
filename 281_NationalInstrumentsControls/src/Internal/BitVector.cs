using System.Collections.Specialized;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Represents many boolean values as single bits in a collection of BitVector32 structures.
    /// </summary>
    internal struct BitVector
    {
        private const int BitVector32Bits = 32;
        private const int BitVector32BitShift = 5;
        private const int BitVector32AllBits = -1;

        private readonly int _bitCount;

        private readonly BitVector32[] _bits;

        /// <summary>
        /// Initializes a new instance of the <see cref="BitVector"/> class.
        /// </summary>
        /// <param name="bitCount">The number of bits in this vector.</param>
        public BitVector(int bitCount)
        {
            _bitCount = bitCount;

            // Rounds up to whole 32-bit words; for example 33 bits need 2 words and 0 bits need
            // none.
            int bitVectorCount = bitCount / BitVector32Bits + (bitCount % BitVector32Bits == 0 ? 0 : 1);
            // A zero count shares the empty array rather than allocating one.
            _bits = bitVectorCount == 0 ? Default<BitVector32>.EmptyArray : new BitVector32[bitVectorCount];
        }

        /// <summary>
        /// Gets the number of bits in this vector.
        /// </summary>
        public int BitCount
        {
            get { return _bitCount; }
        }

        /// <summary>
        /// Gets the boolean value of an individual bit in the bit vector.
        /// </summary>
        /// <param name="index">The index of the bit to retrieve.</param>
        /// <returns>The boolean value of the bit requested.</returns>
        public bool Get(int index)
        {
            int bitVectorIndex;
            int bitMask;
            DecomposeIndex(index, out bitVectorIndex, out bitMask);

            // Does not range-check; a negative index or one beyond the last word throws, while an
            // index in the last word's padding reads that bit.
            return _bits[bitVectorIndex][bitMask];
        }

        /// <summary>
        /// Gets the boolean value of an individual bit in the bit vector.
        /// </summary>
        /// <param name="index">The index of the bit to retrieve.</param>
        /// <returns>The boolean value of the bit requested.</returns>
        /// <remarks>Range-checks the provided <see paramref="index"/>.</remarks>
        public bool TryGet(int index)
        {
            // Out-of-range indexes read as false instead of throwing.
            return index >= 0 && index < this.BitCount && this.Get(index);
        }

        /// <summary>
        /// Sets the boolean value of the individual bit in the bit vector.
        /// </summary>
        /// <param name="index">The index of the bit to set to the boolean true.</param>
        /// <remarks>
        /// If <see paramref="index"/> is already true, no change will occur;
        /// otherwise, it is assigned true.
        /// </remarks>
        /// <returns><c>true</c> if value is updated; otherwise, <c>false</c>.</returns>
        public bool Set(int index)
        {
            int bitVectorIndex;
            int bitMask;
            DecomposeIndex(index, out bitVectorIndex, out bitMask);

            bool retVal;
            if (_bits[bitVectorIndex][bitMask])
            {
                retVal = false;
            }
            else
            {
                _bits[bitVectorIndex][bitMask] = true;
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Determines whether at least one single bit in the bit vector is set to the boolean true.
        /// </summary>
        /// <returns>
        /// <c>true</c> if at least one bit in the bit vector is set to the boolean true; otherwise, <c>false</c>.
        /// </returns>
        public bool AnySet()
        {
            BitVector32[] bits = _bits;
            // A default-constructed struct has no array, so it is treated as all clear.
            if (bits == null)
            {
                return false;
            }

            bool anyBits = false;
            // The test runs in the iterator before i advances, so the loop stops right after the
            // first nonzero word.
            for (int i = 0; !anyBits && i < bits.Length; anyBits = bits[i].Data != 0, i++)
            {
                // no-op.
            }

            return anyBits;
        }

        /// <summary>
        /// Determines whether all single bit in the bit vector is set to the boolean true.
        /// </summary>
        /// <returns>
        /// <c>true</c> if all bit in the bit vector is set to the boolean true; otherwise, <c>false</c>.
        /// </returns>
        public bool AllSet()
        {
            return AllSet(0, BitCount);
        }

        /// <summary>
        /// Determines whether all single bit in the bit vector is set to the boolean true.
        /// </summary>
        /// <param name="offset">The zero-based vector of this bit vector at which to begin the search.</param>
        /// <param name="count">The number of bits to search.</param>
        /// <returns>
        /// <c>true</c> if all bit in the bit vector is set to the boolean true; otherwise, <c>false</c>.
        /// </returns>
        public bool AllSet(int offset, int count)
        {
            int bitVectorOffset = offset / BitVector32Bits;
            int bitVectorOffsetBit = offset % BitVector32Bits;

            int firstBitVectorCount;
            bool retVal = _bits != null;
            // A start inside a word is handled first with a mask covering only the bits from the
            // offset to that word's end or to the end of the range.
            if (retVal && bitVectorOffsetBit > 0)
            {
                // For example offset 30 and count 5 check 2 bits here, leaving 3 for the following
                // words.
                int attemptedBitVectorCount = bitVectorOffsetBit + count <= BitVector32Bits ? count : BitVector32Bits - bitVectorOffsetBit;
                // Shifts all ones right to keep attemptedBitVectorCount low bits, then moves them
                // up to the offset; 2 bits at offset 30 give bits 30 and 31.
                int firstBitVectorMask = (int) (unchecked((uint) BitVector32AllBits) >> (BitVector32Bits - attemptedBitVectorCount)) << bitVectorOffsetBit;

                // The BitVector32 indexer with a multi-bit mask is true only when every bit in the
                // mask is set.
                retVal = _bits[bitVectorOffset][firstBitVectorMask];

                firstBitVectorCount = count - attemptedBitVectorCount;

                bitVectorOffset++;
            }
            else
            {
                firstBitVectorCount = count;
            }

            // The remaining count splits into whole words and a tail of low bits in the word after
            // them.
            int bitVectorCount = firstBitVectorCount / BitVector32Bits;
            int extraBitVectorCount = firstBitVectorCount % BitVector32Bits;

            if (retVal && extraBitVectorCount != 0)
            {
                int extraBitVectorMask = (int) (unchecked((uint) BitVector32AllBits) >> (BitVector32Bits - extraBitVectorCount));

                int extraBitVectorOffset = bitVectorOffset + bitVectorCount;

                retVal = _bits[extraBitVectorOffset][extraBitVectorMask];
            }

            for (int i = 0; retVal && i < bitVectorCount; i++)
            {
                int currentVectorOffset = i + bitVectorOffset;
                // A whole word counts as set only if all 32 bits are on, that is, Data equals -1.
                retVal = _bits[currentVectorOffset].Data == BitVector32AllBits;
            }

            return retVal;
        }

        /// <summary>
        /// Clears the bits.  All bits will be reset to <see langword="false"/>.
        /// </summary>
        public void Clear()
        {
            if (_bits != null)
            {
                System.Array.Clear(_bits, 0, _bits.Length);
            }
        }

        private static void DecomposeIndex(int index, out int bitVectorIndex, out int bitMask)
        {
            bitVectorIndex = index >> BitVector32BitShift;
            // C# masks an int shift count to its low 5 bits, so this yields 1 << (index % 32).
            bitMask = 1 << index;
        }
    }
}
