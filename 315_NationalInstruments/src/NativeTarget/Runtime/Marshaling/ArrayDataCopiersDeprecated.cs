/*
 * Chooses, by managed element type, a delegate that copies a contiguous native block of numbers
 * into a new managed one-dimensional array. Six element types are handled (byte, short, int, long,
 * float, double); any other type gets null, so callers must check for null before using the
 * reader.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    internal static class ArrayDataCopiersDeprecated
    {
        /// <summary>
        /// dimensionSize is a count of elements, not bytes: a size of 4 for double copies 32 bytes.
        /// </summary>
        internal delegate object? Numeric1DArrayReaderFromNative(int dimensionSize, IntPtr nativeArrayDataPointer);

        internal static Numeric1DArrayReaderFromNative? GetNumeric1DArrayReader(Type elementType)
        {
            if (elementType == typeof(byte))
            {
                return Byte1DArrayReaderFromNative;
            }
            else if (elementType == typeof(short))
            {
                return Short1DArrayReaderFromNative;
            }
            else if (elementType == typeof(int))
            {
                return Int1DArrayReaderFromNative;
            }
            else if (elementType == typeof(long))
            {
                return Long1DArrayReaderFromNative;
            }
            else if (elementType == typeof(float))
            {
                return Float1DArrayReaderFromNative;
            }
            else if (elementType == typeof(double))
            {
                return Double1DArrayReaderFromNative;
            }

            // Unsupported types such as ushort, uint or bool end up here.
            return null;
        }

        private static object? Byte1DArrayReaderFromNative(int dimensionSize, IntPtr nativeArrayDataPointer)
        {
            // Each reader allocates the managed array first and then lets Marshal.Copy fill it; a
            // size of zero gives an empty array, and a negative size throws when the array is
            // created.
            var pointee = new byte[dimensionSize];
            // The native pointer must address at least dimensionSize elements of the matching
            // width, since Marshal.Copy reads exactly that many.
            Marshal.Copy(nativeArrayDataPointer, pointee, 0, dimensionSize);
            return pointee;
        }

        private static object? Short1DArrayReaderFromNative(int dimensionSize, IntPtr nativeArrayDataPointer)
        {
            var pointee = new short[dimensionSize];
            Marshal.Copy(nativeArrayDataPointer, pointee, 0, dimensionSize);
            return pointee;
        }

        private static object? Int1DArrayReaderFromNative(int dimensionSize, IntPtr nativeArrayDataPointer)
        {
            var pointee = new int[dimensionSize];
            Marshal.Copy(nativeArrayDataPointer, pointee, 0, dimensionSize);
            return pointee;
        }

        private static object? Long1DArrayReaderFromNative(int dimensionSize, IntPtr nativeArrayDataPointer)
        {
            var pointee = new long[dimensionSize];
            Marshal.Copy(nativeArrayDataPointer, pointee, 0, dimensionSize);
            return pointee;
        }

        private static object? Float1DArrayReaderFromNative(int dimensionSize, IntPtr nativeArrayDataPointer)
        {
            var pointee = new float[dimensionSize];
            Marshal.Copy(nativeArrayDataPointer, pointee, 0, dimensionSize);
            return pointee;
        }

        private static object? Double1DArrayReaderFromNative(int dimensionSize, IntPtr nativeArrayDataPointer)
        {
            var pointee = new double[dimensionSize];
            Marshal.Copy(nativeArrayDataPointer, pointee, 0, dimensionSize);
            return pointee;
        }
    }
}
