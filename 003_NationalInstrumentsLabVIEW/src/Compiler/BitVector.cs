/*
 * Stores a growable set of non-negative bit indices packed into 32-bit words and supports set,
 * clear, test, union, intersection, bounded inversion and equality. The word list grows only when
 * a bit is set past its end, or when Copy, union or Invert resize it. Reads and clears beyond the
 * end therefore see zeros instead of failing. Because trailing zero words may or may not be
 * present, Equals and the hash ignore them, and IsEmpty looks for any nonzero word rather than at
 * the count.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace NationalInstruments.LabVIEW.Compiler
{
    public class BitVector : System.IEquatable<BitVector>
    {
        private const int NumberOfBitsPerElement = 32;
        /// <summary>
        /// Word i holds bits 32*i through 32*i+31, so bit k of the vector is bit k%32 of word k/32.
        /// </summary>
        private List<uint> _bits;

        public BitVector()
        {
            _bits = new List<uint>();
        }

        public BitVector(int bitIndex)
            : this()
        {
            SetOneBit(bitIndex);
        }

        public BitVector(BitVector source)
            : this()
        {
            Copy(source);
        }

        /// <summary>
        /// Reading an index past the stored words returns false rather than throwing. Writing
        /// delegates to SetOneBit or ClearOneBit, so negative indices are rejected either way. For
        /// example, index 70 maps to word 2, bit 6.
        /// </summary>
        public bool this[int bitIndex]
        {
            get
            {
                Verifier.Verify(bitIndex, i => i >= 0, ExceptionGenerator.ArgumentOutOfRange, "bitIndex");
                int bitArrayIndex = bitIndex / NumberOfBitsPerElement;
                if (bitArrayIndex < _bits.Count)
                {
                    if ((_bits[bitArrayIndex] & ((uint)1 << (bitIndex % NumberOfBitsPerElement))) != 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            set
            {
                if (value == true)
                {
                    SetOneBit(bitIndex);
                }
                else
                {
                    ClearOneBit(bitIndex);
                }
            }
        }

        public bool IsEmpty
        {
            // All-zero words count as empty, so a vector whose bits were set and then cleared
            // reads as empty even though its list still has words.
            get { return _bits.Any(b => b != 0) == false; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(BitVector lhs, BitVector rhs)
        {
            // Two nulls are equal and a null lhs with a non-null rhs is unequal. A null rhs with a
            // non-null lhs falls through to Equals, which returns false.
            if (default(object) == lhs)
            {
                if (default(object) == rhs)
                {
                    return true;
                }

                return false;
            }

            return lhs.Equals(rhs);
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(BitVector lhs, BitVector rhs)
        {
            return !(lhs == rhs);
        }

        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "TODO:Thisshouldbelookedatagain")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static BitVector operator |(BitVector lhs, BitVector rhs)
        {
            Verifier.VerifyArgumentIsNotNull(lhs, "lhs");
            Verifier.VerifyArgumentIsNotNull(rhs, "rhs");

            // Starts from a copy of lhs so neither operand is modified, then widens it to rhs's
            // length so every rhs word has a slot to OR into. Words of lhs beyond rhs's length
            // stay as they are.
            BitVector result = new BitVector(lhs);

            if (result._bits.Count < rhs._bits.Count)
            {
                result.ResizeBitsList(rhs._bits.Count);
            }
            for (int i = 0; i < rhs._bits.Count; i++)
            {
                result._bits[i] |= rhs._bits[i];
            }

            return result;
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "TODO:Thisshouldbelookedatagain")]
        public static BitVector operator &(BitVector lhs, BitVector rhs)
        {
            Verifier.VerifyArgumentIsNotNull(lhs, "lhs");
            Verifier.VerifyArgumentIsNotNull(rhs, "rhs");

            // Words past the shorter operand are dropped because ANDing with an absent word gives
            // zero, so the result is never longer than the shorter input.
            int minBitsLength = System.Math.Min(lhs._bits.Count, rhs._bits.Count);
            BitVector result = new BitVector();
            for (int i = 0; i < minBitsLength; i++)
            {
                result._bits.Add(lhs._bits[i] & rhs._bits[i]);
            }

            return result;
        }


        public void ClearOneBit(int bitIndex)
        {
            Verifier.Verify(bitIndex, i => i >= 0, ExceptionGenerator.ArgumentOutOfRange, "bitIndex");
            int bitArrayIndex = bitIndex / NumberOfBitsPerElement;
            // Clearing a bit beyond the stored words does nothing, since that bit already reads as
            // zero, and the list never grows here.
            if (bitArrayIndex < _bits.Count)
            {
                _bits[bitArrayIndex] &= ~((uint)1 << (bitIndex % NumberOfBitsPerElement));
            }
        }

        public void Copy(BitVector source)
        {
            Verifier.VerifyArgumentIsNotNull(source, "source");
            // Resizing first makes this an exact copy, which includes truncating any extra words
            // this vector held.
            ResizeBitsList(source._bits.Count);
            for (int i = 0; i < source._bits.Count; i++)
            {
                _bits[i] = source._bits[i];
            }
        }

        public override bool Equals(object obj)
        {
            if (default(object) == obj)
            {
                return false;
            }

            BitVector dw = obj as BitVector;
            if (dw == default(BitVector))
            {
                return false;
            }

            return Equals(dw);
        }

        public bool Equals(BitVector other)
        {
            if (default(BitVector) == other)
            {
                return false;
            }

            int thisCount = _bits.Count;
            int otherCount = other._bits.Count;
            int commonCount = System.Math.Min(thisCount, otherCount);
            // Extra words in the longer vector must all be zero, so for example [5] equals [5, 0]
            // but not [5, 1].
            for (int i = commonCount; i < thisCount; i++)
            {
                if (_bits[i] > 0)
                {
                    return false;
                }
            }

            for (int i = commonCount; i < otherCount; i++)
            {
                if (other._bits[i] > 0)
                {
                    return false;
                }
            }

            for (int i = 0; i < commonCount; i++)
            {
                if (_bits[i] != other._bits[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// XOR over the words is unchanged by trailing zero words, so vectors that Equals treats as
        /// equal get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Returning a hash code that is the XOR of all of the bits is probably a bad hash code now. 
            return _bits.Aggregate(0, (x, y) => x ^ ((int)y));
        }

        /// <summary>
        /// Returns a new vector whose first numberOfBits bits are flipped, sized to exactly
        /// ceil(numberOfBits/32) words, so any set bits at or above that count are discarded. For
        /// example, 40 bits gives 2 words: word 0 is fully inverted, and word 1 is inverted then
        /// masked with (1&lt;&lt;8)-1, keeping only its low 8 bits. With 64 bits both words are
        /// inverted with no mask, and with 0 bits the result is empty.
        /// </summary>
        public BitVector Invert(int numberOfBits)
        {
            Verifier.Verify(numberOfBits, i => i >= 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfBits");
            BitVector result = new BitVector(this);
            int maxBitArrayIndex = (numberOfBits + NumberOfBitsPerElement - 1) / NumberOfBitsPerElement;
            result.ResizeBitsList(maxBitArrayIndex);
            int maxUintArrayIndex = numberOfBits / NumberOfBitsPerElement;
            for (int i = 0; i < maxUintArrayIndex; i++)
            {
                result._bits[i] = ~result._bits[i];
            }

            // True only when numberOfBits is not a multiple of 32, meaning a partial last word
            // needs masking.
            if (maxBitArrayIndex != maxUintArrayIndex)
            {
                int bitShifts = numberOfBits % NumberOfBitsPerElement;
                result._bits[maxUintArrayIndex] = ~result._bits[maxUintArrayIndex] & (((uint)1 << bitShifts) - 1);
            }

            return result;
        }

        /// <summary>
        /// Make this BitVector empty, IsEmpty() will return true after this call.
        /// </summary>
        public void MakeEmpty()
        {
            _bits.Clear();
        }
        /// <summary>
        /// Pads with zero words, or removes words from the end, until the list holds exactly count
        /// words. Shrinking can drop set bits.
        /// </summary>
        private void ResizeBitsList(int count)
        {
            Verifier.Verify(count, i => i >= 0, ExceptionGenerator.ArgumentOutOfRange, "count");

            int originalCount = _bits.Count;
            for (int i = originalCount; i < count; i++)
            {
                _bits.Add(0);
            }

            for (int i = count; i < originalCount; i++)
            {
                _bits.RemoveAt(_bits.Count - 1);
            }
        }

        public void SetOneBit(int bitIndex)
        {
            Verifier.Verify(bitIndex, i => i >= 0, ExceptionGenerator.ArgumentOutOfRange, "bitIndex");
            int bitArrayIndex = bitIndex / NumberOfBitsPerElement;
            uint bitmask = ((uint)1 << (bitIndex % NumberOfBitsPerElement));
            // Grows the list just far enough to reach the target word. For example, index 37 needs
            // word 1 with mask 1<<5, so a one-word list becomes two.
            if (_bits.Count <= bitArrayIndex)
            {
                ResizeBitsList(bitArrayIndex + 1);
            }

            _bits[bitArrayIndex] |= bitmask;
        }

        public void SetOnlyOneBit(int bitIndex)
        {
            // Zeros the words in place rather than clearing the list, which keeps its length
            // before the single bit is set.
            for (int i = 0; i < _bits.Count; i++)
            {
                _bits[i] = 0;
            }

            SetOneBit(bitIndex);
        }
        /// <summary>
        /// we need oppositely ordered bitvector strings
        /// compiler tests that compare clump dependencies need "0001" and not "1000"
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder resultString = new System.Text.StringBuilder();
            // Each word contributes exactly 32 characters, lowest bit first. Bit 0 is therefore
            // the leftmost character, and the length is 32 times the word count, including
            // trailing zero words.
            foreach (uint bits in _bits)
            {
                uint cur = bits;
                for (int i = 0; i < NumberOfBitsPerElement; i++)
                {
                    if ((cur & 1) == 0)
                    {
                        resultString.Append("0");
                    }
                    else
                    {
                        resultString.Append("1");
                    }
                    cur >>= 1;
                }
            }
            return resultString.ToString();
        }
    }
}
