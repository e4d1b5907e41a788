using System;
using System.Linq;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    #region Byte swapping

    /// <summary>
    /// Given an array of bytes leaves them in their given order. 
    /// </summary>
    public class PreserveByteOrder : IReorderBytes
    {
        /// <summary>
        /// This method doesn't do anything to the order of bytes.
        /// </summary>
        public void Reorder(byte[] value, int index, int length)
        {
            // By design, PreserveByteOrder doesn't change order of the passed byte array.
        }
    }

    /// <summary>
    /// Given an array of bytes swaps them in place for little/big endian conversions. 
    /// </summary>
    public class SwapBytes : IReorderBytes
    {
        /// <summary>
        /// Does the swap of bytes on the array given. 
        /// </summary>
        public void Reorder(byte[] value, int index, int length)
        {
            if (value.Length < length)
                throw new ArgumentException("Reorder: Array length is less than " + length);

            // The reversal is in place. Bytes 12 34 become 34 12 in the caller's own array, so
            // converting the same array twice restores the original order.
            Array.Reverse(value, index, length);
        }
    }
    #endregion

    #region PaddedBytes

    /// <summary>
    /// PaddedBytes class stores the bytes and normalizing shift amount
    /// </summary>
    public struct PaddedBytes
    {
        /// <summary>
        /// This is the array PadBytes built. GetBytes hands out that same reference.
        /// </summary>
        private byte[] _bytes;
        /// <summary>
        /// Right-shifting the converted padded value by this many bits moves the value back to the
        /// low end.
        /// </summary>
        private int _normalizingRightShift;

        /// <summary>
        /// Bytes
        /// </summary>
        public byte[] GetBytes() { return _bytes; }

        /// <summary>
        /// Bits 
        /// </summary>
        public int NormalizingRightShift { get { return _normalizingRightShift; } }

        /// <summary>
        /// equal to operator
        /// </summary>
        public static bool operator ==(PaddedBytes instance1, PaddedBytes instance2)
        {
            throw new NotImplementedException("IEndianizer.operator==() not implemented");
        }

        /// <summary>
        /// not equal to
        /// </summary>
        public static bool operator !=(PaddedBytes instance1, PaddedBytes instance2)
        {
            throw new NotImplementedException("IEndianizer.operator!=() not implemented");
        }

        /// <summary>
        /// Indicates if two objects are equal
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // return equivalent of instance1 == instance2
            return this == (PaddedBytes)obj;
        }

        /// <summary>
        /// Overriden to preserve compatibility with == suppresses compiler warning.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Creates a new padded byte instance
        /// </summary>
        public PaddedBytes(byte[] data, int normalizingShift)
        {
            // The array is stored by reference.
            this._bytes = data;
            this._normalizingRightShift = normalizingShift;
        }
    }
    #endregion
}
