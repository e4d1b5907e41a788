using System;
using System.Runtime.InteropServices;
using NationalInstruments.Vision;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a generic CVI array encapsulated by a .NET array.
    /// </summary>
    /// <typeparam name="T">Type of the array elements.</typeparam>
    [Serializable]
    public sealed class CVI_Array<T>
    {

        /// <summary>
        /// A managed copy of the native elements; the pointer is also kept, because equality
        /// compares by pointer, not by element values.
        /// </summary>
        private T[] _elementArray;
        private IntPtr _elementPtr;
        private UInt32 _count;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CVI_Array()
        {
            _elementPtr = IntPtr.Zero;
            _count = 0;
            _elementArray = null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cviPtr">pointer to cvi Array.</param>
        /// <param name="count">number of items in the cvi Array.</param>
        public CVI_Array(IntPtr cviPtr, UInt32 count)
        {
            _elementPtr = cviPtr;
            _count = count;
            // Elements are copied once here; later changes to the native memory are not seen
            // through Item.
            _elementArray = new T[count];

            for (Int32 counter = 0; counter < count; counter++)
            {
                // Element i sits at i * Marshal.SizeOf(T) bytes past the start; for a 24-byte
                // struct, element 3 is read at offset 72. The product is Int32, so a very large
                // count times the size can overflow.
                IntPtr cviElementPtr = Utilities.AdvanceIntPtr(_elementPtr, counter * Marshal.SizeOf(typeof(T)));
                _elementArray[counter] = (T)Marshal.PtrToStructure(cviElementPtr, typeof(T));
            }
        }

        /// <summary>
        /// Gets the number of items in the Array.
        /// </summary>
        public Int32 Count
        {
            get
            {
                // A count above Int32.MaxValue wraps to a negative value in this cast.
                return (Int32)_count;
            }
        }

        /// <summary>
        /// Gets an element at a given index.
        /// </summary>
        /// <param name="index">specifies the index of the item to retrieve.</param>
        public T Item(Int32 index)
        {
            // The parameterless constructor leaves the array null, so any index throws for that
            // instance.
            if ((_elementArray == null) || (index < 0) || (index >= _count))
            {
                throw new IndexOutOfRangeException();
            }

            return _elementArray[index];
        }


        /// <summary>
        /// Indicates whether this instance is equal to the CVI_Array object specified by other.
        /// </summary>
        /// <param name="other">the CVI_Array to compare.</param>
        /// <returns>true if the parameters are equal or false if they are not.</returns>
        public bool Equals(CVI_Array<T> other)
        {
            // Two arrays are equal only when they wrap the same native pointer; equal element
            // values at different addresses are unequal, and all empty arrays built with
            // IntPtr.Zero are equal. Equals(object) and GetHashCode are not overridden.
            return other != null
                && other._elementPtr == _elementPtr;
        }
    }
}
