using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A representation of a vector of bits, used in some dataflow algorithms.
    /// </summary>
    public class BitVector : IEquatable<BitVector>
    {
        #region Data

        /// <summary>
        /// The bit vector.
        /// </summary>
        private readonly List<uint> _bits;

        /// <summary>
        /// Bit n is stored in element n / 32 at position n % 32. For example, bit 70 is element 2,
        /// mask 1 &lt;&lt; 6.
        /// </summary>
        private const int NumberOfBitsPerElement = 32; // sizeof(uint) * 8;

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Constructs an empty vector.
        /// </summary>
        public BitVector()
        {
            _bits = new List<uint>();
        }

        /// <summary>
        /// Constructs a vector where the only bit is the given index.
        /// </summary>
        public BitVector(int bitIndex) : this()
        {
            SetOneBit(bitIndex);
        }

        /// <summary>
        /// Constructs a vector that is a copy of the source vector.
        /// </summary>
        public BitVector(BitVector source) : this()
        {
            Copy(source);
        }
        #endregion

        #region Public properties

        /// <summary>
        /// The bit at a given index.
        /// </summary>
        /// <param name="bitIndex">THe index of the bit.</param>
        /// <returns>True if and only if the bit is set to one.</returns>
        public bool this[int bitIndex]
        {
            // Reading past the stored elements returns false and does not grow the list.
            get
            {
                Verifier.Verify(bitIndex, bitIndex >= 0, ExceptionGenerator.ArgumentOutOfRange, "bitIndex");
                int element = bitIndex / NumberOfBitsPerElement;
                if (element < _bits.Count)
                {
                    uint mask = ((uint)1) << (bitIndex % NumberOfBitsPerElement);
                    return (_bits[element] & mask) != 0;
                }

                // Bits beyond the stored length are treated as zero everywhere, which is why
                // vectors of different lengths can still compare equal.
                return false;
            }

            set
            {
                if (value)
                {
                    SetOneBit(bitIndex);
                }
                else
                {
                    ClearOneBit(bitIndex);
                }
            }
        }

        /// <summary>
        /// True if the bit vector is empty, i.e. no bits set to one.
        /// </summary>
        public bool IsEmpty => _bits.All((b) => b == 0);

        /// <summary>
        /// True if the bit vector contains at least one bit set to one.
        /// </summary>
        public bool Any => _bits.Any((b) => 0 != b);

        #endregion

        #region Operators

        /// <summary>
        /// Casts to object are needed so the null checks do not call this operator again.
        /// </summary>
        public static bool operator ==(BitVector leftHandSide, BitVector rightHandSide)
        {
            if ((object) leftHandSide == null)
            {
                return ((object) rightHandSide == null);
            }

            return leftHandSide.Equals(rightHandSide);
        }

        public static bool operator !=(BitVector leftHandSide, BitVector rightHandSide)
        {
            return !(leftHandSide == rightHandSide);
        }

        /// <summary>
        /// The result takes the longer length, and the left operand is never modified.
        /// </summary>
        public static BitVector operator |(BitVector leftHandSide, BitVector rightHandSide)
        {
            Verifier.VerifyArgumentIsNotNull(leftHandSide, "leftHandSide");
            Verifier.VerifyArgumentIsNotNull(rightHandSide, "rightHandSide");
            var result = new BitVector(leftHandSide);
            if (result._bits.Count < rightHandSide._bits.Count)
            {
                result.ResizeBitsList(rightHandSide._bits.Count);
            }

            for (int bitIndex = 0; bitIndex < rightHandSide._bits.Count; bitIndex++)
            {
                result._bits[bitIndex] |= rightHandSide._bits[bitIndex];
            }

            return result;
        }

        /// <summary>
        /// The result is trimmed to the shorter length, because any bits beyond it are zero in one
        /// operand.
        /// </summary>
        public static BitVector operator &(BitVector leftHandSide, BitVector rightHandSide)
        {
            Verifier.VerifyArgumentIsNotNull(leftHandSide, "leftHandSide");
            Verifier.VerifyArgumentIsNotNull(rightHandSide, "rightHandSide");
            var finalLength = Math.Min(leftHandSide._bits.Count, rightHandSide._bits.Count);
            var result = new BitVector();
            for (int bitIndex = 0; bitIndex < finalLength; bitIndex++)
            {
                result._bits.Add(leftHandSide._bits[bitIndex] & rightHandSide._bits[bitIndex]);
            }

            return result;
        }

        /// <summary>
        /// Set difference, left minus right. The tail of the left operand is kept, since the right
        /// has no bits there.
        /// </summary>
        public static BitVector operator -(BitVector leftHandSide, BitVector rightHandSide)
        {
            Verifier.VerifyArgumentIsNotNull(leftHandSide, "leftHandSide");
            Verifier.VerifyArgumentIsNotNull(rightHandSide, "rightHandSide");
            var result = new BitVector();
            var finalLength = Math.Min(leftHandSide._bits.Count, rightHandSide._bits.Count);
            for (int bitIndex = 0; bitIndex < finalLength; bitIndex++)
            {
                result._bits.Add(leftHandSide._bits[bitIndex] & ~rightHandSide._bits[bitIndex]);
            }

            for (int bitIndex = finalLength; bitIndex < leftHandSide._bits.Count; bitIndex++)
            {
                result._bits.Add(leftHandSide._bits[bitIndex]);
            }

            return result;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the bit to zero.
        /// </summary>
        /// <param name="bitIndex">The index of the bit to clear.</param>
        public void ClearOneBit(int bitIndex)
        {
            Verifier.Verify(bitIndex, bitIndex >= 0, ExceptionGenerator.ArgumentOutOfRange, "bitIndex");
            int element = bitIndex / NumberOfBitsPerElement;
            if (element < _bits.Count)
            {
                // Clearing a bit beyond the stored length does nothing, because that bit already
                // reads as zero.
                uint mask = ~(((uint) 1) << (bitIndex % NumberOfBitsPerElement));
                _bits[element] &= mask;
            }
        }

        /// <summary>
        /// Copies the contents of another bit vector into this.
        /// </summary>
        /// <param name="source">The bit vector to copy the values from.</param>
        public void Copy(BitVector source)
        {
            Verifier.VerifyArgumentIsNotNull(source, "source");
            // This also shrinks the list when the source is shorter, so no stale high elements are
            // left behind.
            ResizeBitsList(source._bits.Count);
            for (int i = 0; i < source._bits.Count; i++)
            {
                _bits[i] = source._bits[i];
            }
        }

        /// <summary>
        /// Two bit vectors are the same if and only if all of their bits are the same.  It is possible that the underlying
        /// bit arrays are of different length so they are the same.
        /// </summary>
        /// <param name="obj">The object to compare against.</param>
        /// <returns>True if they are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var otherVector = obj as BitVector;
            if (otherVector == null)
            {
                return false;
            }

            return Equals(otherVector);
        }

        /// <summary>
        /// Two bit vectors are the same if and only if all of their bits are the same.  It is possible that the underlying
        /// bit arrays are of different length so they are the same.
        /// </summary>
        /// <param name="other">THe other vector to compare to.</param>
        /// <returns>True if they are the same.</returns>
        public bool Equals(BitVector other)
        {
            if (other == null)
            {
                return false;
            }

            int myCount = _bits.Count;
            int otherCount = other._bits.Count;
            int minCount = Math.Min(myCount, otherCount);
            // The trailing elements of the longer vector must all be zero for the two vectors to
            // be equal.
            for (int index = minCount; index < myCount; index++)
            {
                if (_bits[index] > 0)
                {
                    return false;
                }
            }

            for (int index = minCount; index < otherCount; index++)
            {
                if (other._bits[index] > 0)
                {
                    return false;
                }
            }

            for (int index = 0; index < minCount; index++)
            {
                if (_bits[index] != other._bits[index])
                {
                    return false;
                }
            }

            return true;
        }

        /// <see cref="Object.GetHashCode"/>
        public override int GetHashCode()
        {
            // XOR of the elements means trailing zero elements do not change the hash, which keeps
            // the hash consistent with Equals across different lengths.
            return _bits.Aggregate(0, (x, y) => (int)(x ^ y));
        }

        /// <summary>
        /// Creates a bit vector that is all ones except where this bit vector had ones.
        /// </summary>
        /// <param name="numberOfBits">The number of bits to use.  This does not need to be the capcity of your current current bit vector, but everything</param>
        public BitVector Invert(int numberOfBits)
        {
            Verifier.Verify(numberOfBits, numberOfBits >= 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfBits");
            // Bits at or above numberOfBits are dropped. For example, with 40 bits there are 2
            // elements: element 0 is fully inverted, and element 1 is inverted and then masked to
            // its low 8 bits.
            var result = new BitVector(this);
            int totalBitVectors = (numberOfBits + NumberOfBitsPerElement - 1) / NumberOfBitsPerElement;
            result.ResizeBitsList(totalBitVectors);
            int vectorElementIndex = numberOfBits / NumberOfBitsPerElement;
            for (int index = 0; index < vectorElementIndex; index++)
            {
                result._bits[index] = ~result._bits[index];
            }

            // The two values differ only when numberOfBits is not a multiple of 32, so the last
            // element is partial.
            if (totalBitVectors != vectorElementIndex)
            {
                int bitIndex = numberOfBits % NumberOfBitsPerElement;
                result._bits[vectorElementIndex] = ~result._bits[vectorElementIndex] & (((uint) 1 << bitIndex) - 1);
            }

            return result;
        }

        /// <summary>
        /// Inflates the underlying bit vector up to be able to store the given number of bits.  This ensures that those bits
        /// can be directly stored.  Additionally, sets the value of all the bits up to the given value to 1.
        /// </summary>
        /// <param name="numberOfBits">The number of bits to fill with ones.</param>
        public void Fill(int numberOfBits)
        {
            Verifier.Verify(numberOfBits, numberOfBits >= 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfBits");
            // For example, 40 bits gives 2 elements: element 0 is set to all ones and element 1 is
            // set to 0xFF. This also shrinks a longer vector down to those elements.
            int totalVectorElements = (numberOfBits + NumberOfBitsPerElement - 1) / NumberOfBitsPerElement;
            int vectorElementIndex = numberOfBits / NumberOfBitsPerElement;
            ResizeBitsList(totalVectorElements);
            for (int index = 0; index < vectorElementIndex; index++)
            {
                _bits[index] = uint.MaxValue;
            }

            if (totalVectorElements != vectorElementIndex)
            {
                int bitIndex = numberOfBits % NumberOfBitsPerElement;
                _bits[vectorElementIndex] = (((uint) 1 << bitIndex) - 1);
            }
        }

        /// <summary>
        /// Removes all stored data from the bit vector, shrinking its capactiy to zero as well as having no bits stored.
        /// </summary>
        public void MakeEmpty()
        {
            _bits.Clear();
        }

        /// <summary>
        /// Resized the underlying bit vector to be the given element length.
        /// </summary>
        /// <param name="count">The number of bit vector elements to have when the resize is complete.</param>
        private void ResizeBitsList(int count)
        {
            Verifier.Verify(count, count >= 0, ExceptionGenerator.ArgumentOutOfRange, "count");
            int myPreviousCount = _bits.Count;
            for (int index = myPreviousCount; index < count; index++)
            {
                _bits.Add(0);
            }

            // When shrinking, elements are removed from the end, so the low-order bits are kept.
            for (int index = count; index < myPreviousCount; index++)
            {
                _bits.RemoveAt(_bits.Count - 1);
            }
        }

        /// <summary>
        /// Sets the bit to one.  If the bit index is past the end of the vector, the vector is resized as necesssary.
        /// </summary>
        /// <param name="bitIndex">The index to set.</param>
        public void SetOneBit(int bitIndex)
        {
            Verifier.Verify(bitIndex, bitIndex >= 0, ExceptionGenerator.ArgumentOutOfRange, "bitIndex");
            int element = bitIndex / NumberOfBitsPerElement;
            uint mask = ((uint) 1) << (bitIndex % NumberOfBitsPerElement);
            if (_bits.Count <= element)
            {
                ResizeBitsList(element + 1);
            }

            _bits[element] |= mask;
        }

        /// <summary>
        /// Removes all bits that are currently set in the vector except the given bit, which is set.
        /// </summary>
        /// <param name="bitIndex">The bit to set to one.</param>
        public void SetOnlyOneBit(int bitIndex)
        {
            // Elements are zeroed but the capacity is kept, and the list grows only if the new bit
            // needs it.
            for (var i = 0; i < _bits.Count; i++)
            {
                _bits[i] = 0;
            }

            SetOneBit(bitIndex);
        }

        /// <returns>A string of zeros and ones representing the bit vector, with the zeroth index on the far-left.  The vector is not trimmed.</returns>
        public override string ToString()
        {
            var builder = new StringBuilder();
            foreach (uint element in _bits)
            {
                // Within each element the least significant bit is written first, so the text
                // reads in index order.
                uint remainingElements = element;
                for (int bitIndex = 0; bitIndex < NumberOfBitsPerElement; bitIndex++)
                {
                    builder.Append(((remainingElements & 1) == 0) ? "0" : "1");
                    remainingElements >>= 1;
                }
            }

            return builder.ToString();
        }

        #endregion
    }
}
