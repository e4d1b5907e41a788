/*
 * Stores a triple byte pointer, cast to an IntPtr, in the struct's single Value field.
 */
using System;

namespace NationalInstruments.NativeTarget.Runtime
{
    internal unsafe struct NativeArrayHandlePointer
    {
        internal IntPtr Value;
        public NativeArrayHandlePointer(Byte*** nativeArrayHandlePointer)
        {
            Value = (IntPtr)nativeArrayHandlePointer;
        }
    }
}
