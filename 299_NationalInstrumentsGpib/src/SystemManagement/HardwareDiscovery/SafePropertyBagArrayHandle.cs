/*
 * Wraps a native array of property-bag pointers. It copies the pointers out, wraps each one as its
 * own handle and exposes the wrappers as a read-only collection. On release it closes every
 * element before freeing the array itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace NationalInstruments.Gpib.SystemManagement.HardwareDiscovery
{
    internal sealed class SafePropertyBagArrayHandle : SafeHandleZeroOrMinusOneIsInvalid, IReadOnlyCollection<SafePropertyBagHandle>
    {
        private readonly GpibEnetDiscoveryLibrary _library;
        /// <summary>
        /// Starts empty, so when the handle is invalid or the length isn't positive, enumeration
        /// yields nothing and ReleaseHandle has nothing to close.
        /// </summary>
        private readonly List<SafePropertyBagHandle> _collection = new List<SafePropertyBagHandle>();

        public SafePropertyBagArrayHandle(GpibEnetDiscoveryLibrary library, IntPtr propertyBagArrayHandle, int arrayLength)
            : base(true)
        {
            _library = library;
            SetHandle(propertyBagArrayHandle);
            // Count is the native length as given, set before any check; if a pointer fails to
            // wrap, enumeration yields fewer items than Count.
            Count = arrayLength;
            if (IsInvalid || arrayLength <= 0)
            {
                return;
            }

            var arr = new IntPtr[arrayLength];
            // Reads arrayLength pointer-sized values from the start of the native block, e.g.
            // three pointers when the length is 3.
            Marshal.Copy(handle, arr, 0, arrayLength);
            // Elements that WrapHandle returns as null are discarded.
            _collection = arr.Select(intPtr => SafePropertyBagHandle.WrapHandle(_library, intPtr))
                             .Where(safeHandle => safeHandle != null).ToList();
        }

        public int Count { get; }

        protected override bool ReleaseHandle()
        {
            // Closes each element before the array itself is freed.
            foreach (var safeHandle in _collection)
            {
                safeHandle.Close();
            }

            // Whether the native release succeeds becomes the result of releasing this handle.
            return _library.ReleasePropertyBagArrayHandle(handle);
        }

        #region IReadOnlyCollection Body

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        public IEnumerator<SafePropertyBagHandle> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }
        #endregion
    }
}
