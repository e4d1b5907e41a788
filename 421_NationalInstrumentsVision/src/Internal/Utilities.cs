// Written for the build: the helpers that this assembly and the analysis assembly call around the native image
// library (error reporting, marshalling between managed objects and native memory, ROI checks). No part declares
// them; the members are the ones the callers use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.Vision.Internal
{
    internal static class Utilities
    {
        #region Errors

        /// <summary>Raises the error that the native library has pending, if any.</summary>
        internal static void ThrowError()
        {
            int code = VisionDllCommon.imaqGetLastError();
            if (code != 0)
            {
                throw new VisionException((ErrorCode)code);
            }
        }

        /// <summary>Raises the native library's error when a call returned 0 (failure).</summary>
        internal static void ThrowError(int result)
        {
            if (result == 0)
            {
                ThrowError();
            }
        }

        /// <summary>Raises the native library's error when a call returned a null pointer (failure).</summary>
        internal static void ThrowError(IntPtr result)
        {
            if (result == IntPtr.Zero)
            {
                ThrowError();
            }
        }

        /// <summary>Raises the native library's error when a call reported a failure.</summary>
        internal static void ThrowError(Errors result)
        {
            ThrowError((int)result);
        }

        #endregion

        #region Native memory

        internal static IntPtr AdvanceIntPtr(IntPtr pointer, int offset)
        {
            return new IntPtr(pointer.ToInt64() + offset);
        }

        /// <summary>Reads a native structure; <paramref name="dispose"/> frees the native memory after the read.</summary>
        internal static TCvi ConvertIntPtrToStructure<TCvi>(IntPtr pointer, bool dispose)
            where TCvi : struct
        {
            try
            {
                return (TCvi)Marshal.PtrToStructure(pointer, typeof(TCvi));
            }
            finally
            {
                if (dispose)
                {
                    VisionDllCommon.imaqDispose(pointer);
                }
            }
        }

        /// <summary>Reads a native structure and turns it into its managed object.</summary>
        internal static TExternal ConvertIntPtrToStructure<TExternal, TCvi>(IntPtr pointer, bool dispose)
            where TCvi : struct, IConvertToExternal<TExternal>
        {
            // The managed object is built before the native memory is freed, because the structure may point into it.
            try
            {
                TCvi native = (TCvi)Marshal.PtrToStructure(pointer, typeof(TCvi));
                return native.ConvertToExternal();
            }
            finally
            {
                if (dispose)
                {
                    VisionDllCommon.imaqDispose(pointer);
                }
            }
        }

        /// <summary>Reads a native structure and turns it into its managed object with the help of the call's input.</summary>
        internal static TExternal ConvertIntPtrToStructure<TExternal, TCvi, TContext>(IntPtr pointer, TContext context, bool dispose)
            where TCvi : struct, IConvertToExternal<TExternal, TContext>
        {
            try
            {
                TCvi native = (TCvi)Marshal.PtrToStructure(pointer, typeof(TCvi));
                return native.ConvertToExternal(context);
            }
            finally
            {
                if (dispose)
                {
                    VisionDllCommon.imaqDispose(pointer);
                }
            }
        }

        /// <summary>Reads <paramref name="count"/> native structures that follow one another.</summary>
        internal static TCvi[] ConvertIntPtrTo1DStructureArray<TCvi>(IntPtr pointer, int count, bool dispose)
            where TCvi : struct
        {
            try
            {
                TCvi[] result = new TCvi[Math.Max(count, 0)];
                int size = Marshal.SizeOf(typeof(TCvi));
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = (TCvi)Marshal.PtrToStructure(AdvanceIntPtr(pointer, i * size), typeof(TCvi));
                }
                return result;
            }
            finally
            {
                if (dispose && pointer != IntPtr.Zero)
                {
                    VisionDllCommon.imaqDispose(pointer);
                }
            }
        }

        /// <summary>Reads <paramref name="count"/> native structures and turns each into its managed object.</summary>
        internal static Collection<TExternal> ConvertIntPtrToCollection<TExternal, TCvi>(IntPtr pointer, int count, bool dispose)
            where TCvi : struct, IConvertToExternal<TExternal>
        {
            TCvi[] natives = ConvertIntPtrTo1DStructureArray<TCvi>(pointer, count, false);
            try
            {
                Collection<TExternal> result = new Collection<TExternal>();
                foreach (TCvi native in natives)
                {
                    result.Add(native.ConvertToExternal());
                }
                return result;
            }
            finally
            {
                if (dispose && pointer != IntPtr.Zero)
                {
                    VisionDllCommon.imaqDispose(pointer);
                }
            }
        }

        internal static Collection<TExternal> ConvertIntPtrToCollection<TExternal, TCvi>(IntPtr pointer, uint count, bool dispose)
            where TCvi : struct, IConvertToExternal<TExternal>
        {
            return ConvertIntPtrToCollection<TExternal, TCvi>(pointer, (int)count, dispose);
        }

        /// <summary>Reads the structures of a native call whose count comes in its extra output (an int at that
        /// address).</summary>
        internal static Collection<TExternal> ConvertIntPtrToCollection<TExternal, TCvi>(IntPtr pointer, IntPtr extraInfo, bool dispose)
            where TCvi : struct, IConvertToExternal<TExternal>
        {
            int count = extraInfo == IntPtr.Zero ? 0 : Marshal.ReadInt32(extraInfo);
            return ConvertIntPtrToCollection<TExternal, TCvi>(pointer, count, dispose);
        }

        /// <summary>Reads <paramref name="count"/> native values.</summary>
        internal static Collection<T> ConvertIntPtrToCollection<T>(IntPtr pointer, int count, bool dispose)
            where T : struct
        {
            T[] values = ConvertIntPtrTo1DStructureArray<T>(pointer, count, dispose);
            return ConvertArrayToCollection(values, values.Length);
        }

        /// <summary>Reads <paramref name="count"/> native values and converts each.</summary>
        internal static Collection<TOutput> ConvertIntPtrToCollection<TOutput, TInput>(IntPtr pointer, int count, bool dispose, Converter<TInput, TOutput> converter)
            where TInput : struct
        {
            Collection<TOutput> result = new Collection<TOutput>();
            foreach (TInput value in ConvertIntPtrTo1DStructureArray<TInput>(pointer, count, dispose))
            {
                result.Add(converter(value));
            }
            return result;
        }

        /// <summary>Reads a native table of <paramref name="rows"/> row pointers, each to <paramref name="columns"/> doubles.</summary>
        internal static double[,] ConvertIntPtrIndirectTo2DArrayDouble(IntPtr pointer, int rows, int columns, bool dispose)
        {
            try
            {
                double[,] result = new double[rows, columns];
                double[] row = new double[columns];
                for (int r = 0; r < rows; r++)
                {
                    IntPtr rowPointer = Marshal.ReadIntPtr(pointer, r * IntPtr.Size);
                    Marshal.Copy(rowPointer, row, 0, columns);
                    for (int c = 0; c < columns; c++)
                    {
                        result[r, c] = row[c];
                    }
                }
                return result;
            }
            finally
            {
                if (dispose && pointer != IntPtr.Zero)
                {
                    VisionDllCommon.imaqDispose(pointer);
                }
            }
        }

        /// <summary>Copies structures into new native memory (freed with Marshal.FreeCoTaskMem).</summary>
        internal static IntPtr ConvertArrayToIntPtr<TCvi>(TCvi[] array)
            where TCvi : struct
        {
            int size = Marshal.SizeOf(typeof(TCvi));
            IntPtr pointer = Marshal.AllocCoTaskMem(Math.Max(array.Length * size, 1));
            for (int i = 0; i < array.Length; i++)
            {
                Marshal.StructureToPtr(array[i], AdvanceIntPtr(pointer, i * size), false);
            }
            return pointer;
        }

        /// <summary>Converts managed objects to their native structures in new native memory.</summary>
        internal static IntPtr ConvertCollectionToIntPtr<TExternal, TCvi>(Collection<TExternal> collection)
            where TCvi : struct, IConvertFromExternal<TExternal>
        {
            return ConvertArrayToIntPtr(ConvertCollectionToArray<TExternal, TCvi>(collection));
        }

        /// <summary>Copies values into new native memory (freed with Marshal.FreeCoTaskMem).</summary>
        internal static IntPtr ConvertCollectionToIntPtr<T>(Collection<T> collection)
            where T : struct
        {
            return ConvertArrayToIntPtr(ConvertCollectionToArray(collection));
        }

        #endregion

        #region Arrays and collections

        internal static TCvi[] ConvertCollectionToArray<TExternal, TCvi>(Collection<TExternal> collection)
            where TCvi : struct, IConvertFromExternal<TExternal>
        {
            TCvi[] result = new TCvi[collection.Count];
            for (int i = 0; i < result.Length; i++)
            {
                result[i].ConvertFromExternal(collection[i]);
            }
            return result;
        }

        internal static T[] ConvertCollectionToArray<T>(Collection<T> collection)
        {
            T[] result = new T[collection.Count];
            collection.CopyTo(result, 0);
            return result;
        }

        internal static Collection<T> ConvertArrayToCollection<T>(T[] array, int count)
        {
            Collection<T> result = new Collection<T>();
            for (int i = 0; i < count; i++)
            {
                result.Add(array[i]);
            }
            return result;
        }

        /// <summary>Builds a native one-dimensional array of the structures of the objects (freed with Marshal.FreeCoTaskMem).</summary>
        internal static Array1D ConvertCollectionToArray1D<TExternal, TCvi>(Collection<TExternal> collection)
            where TCvi : struct, IConvertFromExternal<TExternal>
        {
            Array1D array = new Array1D();
            array.Ptr = ConvertCollectionToIntPtr<TExternal, TCvi>(collection);
            array.Size = collection.Count;
            return array;
        }

        /// <summary>Builds a native one-dimensional array of the values (freed with Marshal.FreeCoTaskMem).</summary>
        internal static Array1D ConvertCollectionToArray1D<T>(Collection<T> collection)
            where T : struct
        {
            Array1D array = new Array1D();
            array.Ptr = ConvertArrayToIntPtr(ConvertCollectionToArray(collection));
            array.Size = collection.Count;
            return array;
        }

        internal static T[] ConvertArray1DTo1DStructureArray<T>(Array1D array)
            where T : struct
        {
            return ConvertIntPtrTo1DStructureArray<T>(array.Ptr, array.Size, false);
        }

        internal static Collection<T> ConvertArray1DToCollection<T>(Array1D array)
            where T : struct
        {
            T[] values = ConvertArray1DTo1DStructureArray<T>(array);
            return ConvertArrayToCollection(values, values.Length);
        }

        internal static Collection<TExternal> ConvertArray1DToCollection<TExternal, TCvi>(Array1D array)
            where TCvi : struct, IConvertToExternal<TExternal>
        {
            return ConvertIntPtrToCollection<TExternal, TCvi>(array.Ptr, array.Size, false);
        }

        internal static Collection<TOutput> ConvertArray1DToCollection<TOutput, TInput>(Array1D array, Converter<TInput, TOutput> converter)
            where TInput : struct
        {
            Collection<TOutput> result = new Collection<TOutput>();
            foreach (TInput value in ConvertArray1DTo1DStructureArray<TInput>(array))
            {
                result.Add(converter(value));
            }
            return result;
        }

        /// <summary>Reads a zero-terminated ANSI string from its bytes.</summary>
        internal static string ConvertBytesToString(byte[] bytes)
        {
            int length = Array.IndexOf(bytes, (byte)0);
            return Encoding.Default.GetString(bytes, 0, length < 0 ? bytes.Length : length);
        }

        /// <summary>Whether two arrays hold equal elements in the same order (two nulls are equal).</summary>
        internal static bool ArraysEqual<T>(T[] first, T[] second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }
            if (first.Length != second.Length)
            {
                return false;
            }
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < first.Length; i++)
            {
                if (!comparer.Equals(first[i], second[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Whether two arrays of any rank have the same shape and equal elements (two nulls are equal).</summary>
        internal static bool ArraysEqual(Array first, Array second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }
            if (first.Rank != second.Rank)
            {
                return false;
            }
            for (int dimension = 0; dimension < first.Rank; dimension++)
            {
                if (first.GetLength(dimension) != second.GetLength(dimension))
                {
                    return false;
                }
            }
            System.Collections.IEnumerator left = first.GetEnumerator();
            System.Collections.IEnumerator right = second.GetEnumerator();
            while (left.MoveNext() && right.MoveNext())
            {
                if (!Equals(left.Current, right.Current))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Whether two collections hold equal elements in the same order (two nulls are equal).</summary>
        internal static bool CollectionsEqual<T>(IList<T> first, IList<T> second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }
            if (first.Count != second.Count)
            {
                return false;
            }
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < first.Count; i++)
            {
                if (!comparer.Equals(first[i], second[i]))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Pixel values and ROIs

        /// <summary>The value as the single float that the native drawing calls take for an image of the type.</summary>
        internal static float ConvertPixelValueToFloat(PixelValue value, ImageType type)
        {
            switch (type)
            {
                case ImageType.Rgb32:
                    return value.Rgb32.Packed;
                case ImageType.Hsl32:
                    return value.CVI_PixValue.hsl;
                default:
                    return value.Grayscale;
            }
        }

        /// <summary>The points of an ROI that holds only point contours.</summary>
        internal static Collection<PointContour> ConvertRoiToPoints(Roi roi)
        {
            Collection<PointContour> points = new Collection<PointContour>();
            for (int i = 0; i < roi.Count; i++)
            {
                PointContour point = roi[i].Shape as PointContour;
                if (point == null)
                {
                    throw new VisionException(ErrorCode.InvalidContour);
                }
                points.Add(point);
            }
            return points;
        }

        /// <summary>The rectangle of an ROI that holds one rectangle; a null ROI stands for the whole image.</summary>
        internal static RectangleContour ConvertRoiToRectangle(Roi roi)
        {
            if (roi == null)
            {
                return RectangleContour.None;
            }
            ThrowIfNotSingle<RectangleContour>(roi);
            return (RectangleContour)roi[0].Shape;
        }

        internal static void ThrowIfNotSinglePoint(Roi roi)
        {
            ThrowIfNotSingle<PointContour>(roi);
        }

        internal static void ThrowIfNotSingleLine(Roi roi)
        {
            ThrowIfNotSingle<LineContour>(roi);
        }

        internal static void ThrowIfNotSingleAnnulus(Roi roi)
        {
            ThrowIfNotSingle<AnnulusContour>(roi);
        }

        private static void ThrowIfNotSingle<TShape>(Roi roi)
            where TShape : Shape
        {
            if (roi.Count != 1 || roi[0].Shape.GetType() != typeof(TShape))
            {
                throw new VisionException(ErrorCode.InvalidContour);
            }
        }

        #endregion
    }
}
