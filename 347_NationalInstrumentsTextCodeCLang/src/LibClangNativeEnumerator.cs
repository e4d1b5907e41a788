/*
 * Walks a native array owned by a handle, using the handle's base pointer and element count and
 * marshalling one element of type T per step. Each enumerator locks the handle object from its
 * constructor until Dispose, so an enumeration of the same handle on another thread waits. foreach
 * calls Dispose at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    internal interface ILibClangNativeArrayHandle<T> : IEnumerable<T> where T : struct
    {
        IntPtr ArrayBasePointer { get; }
        UInt32 NumberOfElements { get; }
    }

    internal sealed class LibClangNativeEnumerator<T> : IEnumerator<T>, IDisposable where T : struct
    {
        int _index;
        int _elementSize;
        ILibClangNativeArrayHandle<T> _arrayHandle;
        T _current;
        IntPtr _elementPointer;
            
        #region Constructors
        
        public LibClangNativeEnumerator(ILibClangNativeArrayHandle<T> arrayHandle)
        {
            Monitor.Enter(arrayHandle);
            _index = -1;
            _arrayHandle = arrayHandle;
            _elementSize = Marshal.SizeOf(typeof(T));
            // Starts one element before the base so the first MoveNext lands on it: for a 24-byte
            // element at base B, the pointer begins at B-24, then moves to B, then B+24.
            SetTokenPointerOffset(arrayHandle.ArrayBasePointer, 0 - _elementSize);
        }
        #endregion
        #region NativeTokenEnumerator Members

        /// <inheritdoc/>
        public T Current
        {
            get { return _current; }
        }

        /// <inheritdoc/>
        object IEnumerator.Current
        {
            get { return _current; }
        }
        #endregion
        #region IEnumerator Members

        /// <inheritdoc/>
        public bool MoveNext()
        {
            // The index grows before the bound check. With 3 elements, the calls read indices 0, 1
            // and 2, and the fourth returns false without moving the pointer; with 0 elements
            // nothing is read.
            if (++_index >= _arrayHandle.NumberOfElements)
            {
                return false;
            }
            SetTokenPointerOffset(_elementPointer, _elementSize);
            _current = (T)Marshal.PtrToStructure(_elementPointer, typeof(T));
            return true;
        }

        /// <inheritdoc/>
        public void Reset()
        {
            SetTokenPointerOffset(_arrayHandle.ArrayBasePointer, 0 - _elementSize);
            _current = default(T);
            _index = -1;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                _index = 1;
                _elementPointer = IntPtr.Zero;
            }
            finally
            {
                // Releases the lock the constructor took, which has to happen on the thread that
                // entered it.
                Monitor.Exit(_arrayHandle);
            }
        }
        #endregion

        #region Helper Functions

        private void SetTokenPointerOffset(IntPtr basePointer, int offset)
        {
            _elementPointer = new IntPtr(basePointer.ToInt64() + offset);
        }
        #endregion
    }
}
