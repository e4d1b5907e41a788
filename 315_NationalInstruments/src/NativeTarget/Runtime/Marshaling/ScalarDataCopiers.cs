using System;
using System.Diagnostics;
using System.Linq;
using System.Numerics;
using NationalInstruments.PackedData;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// Provides methods for setting up data copiers that copy scalar data between native memory and managed data values.
    /// </summary>
    internal static partial class ScalarDataCopiers
    {
        /// <summary>
        /// Native strings start with a 4-byte length field ahead of the text bytes; this size must
        /// match that layout.
        /// </summary>
        private const int SizeOfStringLengthField = 4;

        /// <summary>
        /// Creates and returns a complex fixed-point data value copier for the native data type referenced by <paramref
        /// name="type"/>.
        /// </summary>
        public unsafe static BufferToDataCopier CreateComplexFixedPointReader(
            NativeMarshal marshaler,
            NativeDataType type
        )
        {
            // The fixed-point info is fetched once, when the copier is built, and the returned
            // delegate reuses it for every read.
            var fixedPointInfo = marshaler.InteropLibrary.GetFixedPointInfo(type);

            return new BufferToDataCopier((buffer, currentData, dataUpdateState) =>
            {
                // A complex fixed-point value is stored as two consecutive 64-bit words, the real
                // part first and then the imaginary part.
                var fixedPointBuffer = (ulong*)buffer;
                return ComplexNumber.Create
                (
                    Number.Create(fixedPointBuffer[0], fixedPointInfo.IsSigned, (int)fixedPointInfo.RightBits),
                    Number.Create(fixedPointBuffer[1], fixedPointInfo.IsSigned, (int)fixedPointInfo.RightBits)
                );
            });
        }

        /// <summary>
        /// Creates and returns a complex fixed-point data value writer for the native data type referenced by
        /// <paramref name="type"/>.
        /// </summary>
        public unsafe
        static DataToBufferCopier CreateComplexFixedPointWriter(NativeMarshal marshaler, NativeDataType type)
        {
            var fixedPointInfo = marshaler.InteropLibrary.GetFixedPointInfo(type);

            // This must use the same two-word layout as the reader: word 0 holds the real part and
            // word 1 the imaginary part.
            return new DataToBufferCopier((buffer, data) =>
            {
                var complexData = (ComplexNumber)data;
                var fixedPointBuffer = (ulong*)buffer;
                fixedPointBuffer[0] = complexData.Real.GetFixedPointNativeRepresentation(fixedPointInfo.IsSigned, (int)fixedPointInfo.RightBits);
                fixedPointBuffer[1] = complexData.Imaginary.GetFixedPointNativeRepresentation(fixedPointInfo.IsSigned, (int)fixedPointInfo.RightBits);
            });
        }

        /// <summary>
        /// Converts native string data in <paramref name="nativeData"/> to a managed <see cref="string"/>.
        /// </summary>
        public unsafe static string ReadString(VIReference viReference, int dataIndex, byte* nativeData, object oldData)
            => ReadString(nativeData, oldData, null);

        /// <summary>
        /// Writes the string stored at <paramref name="clusterIndex"/> in <paramref name="cluster"/> to the native data at
        /// <paramref name="buffer"/>.
        /// </summary>
        public static unsafe void UnpackStringFromCluster(NativeMarshal marshaler, void* buffer, PackedClusterValue cluster, int clusterIndex)
        {
            var utf8String = cluster.GetUtf8String(clusterIndex);
            WriteStringFromPackedString(marshaler, buffer, utf8String);
        }

        /// <summary>
        /// Writes the packed string contained in <paramref name="dataValue"/> to the native data at <paramref name="buffer"/>.
        /// </summary>
        public static unsafe void UnpackString(NativeMarshal marshaler, void* buffer, IUnpackingSource dataValue)
        {
            var utf8String = dataValue.Value<PackedStringValue>();
            WriteStringFromPackedString(marshaler, buffer, utf8String.Value.GetValueBytes());
        }

        /// <summary>
        /// Converts the native data at <paramref name="nativeData"/> to a managed <see cref="NIPath"/>.
        /// </summary>
        /// <param name="marshaler">Encapsulates the behavior specific to this instance of native execution.</param>
        /// <param name="viReference">
        ///     The ExecutionFramework context this data is running in. This will be <see langword="null"/> when reading
        ///     data from the panel view.
        /// </param>
        /// <param name="dataIndex">
        ///     The index of the user-visible data being updated or read on this <paramref name="viReference"/>. This will
        ///     be <see cref="VIReference.InvalidIndex"/> when reading data from the panel view.
        /// </param>
        /// <returns>The read data.</returns>
        public static unsafe NIPath ReadPath(NativeMarshal marshaler, VIReference viReference, int dataIndex, byte* nativeData, object oldData)
            => ReadPath(marshaler, nativeData, oldData);

        /// <summary>
        /// Converts the native data at <paramref name="buffer"/> to a managed <see cref="NIPath"/>.
        /// </summary>
        /// <param name="marshaler">Encapsulates the behavior specific to this instance of native execution.</param>
        /// <returns>The read data.</returns>
        public static unsafe NIPath ReadPath(NativeMarshal marshaler, void* buffer, object currentData)
        {
            // The native library splits the path into a type and its components, and the switch
            // below maps that type onto an NIPath.
            marshaler.InteropLibrary.ReadNativePath((IntPtr)buffer, out var nativePathType, out var components);

            switch (nativePathType)
            {
                case NativeDataLibrary.NativePathType.AbsolutePath:
                    return new NIPath(NIPathType.Absolute, components);
                case NativeDataLibrary.NativePathType.RelativePath:
                    // Ancestor steps are rewritten in place, so the components array passed to
                    // NIPath already holds ".." entries.
                    for (int i = 0; i < components.Length; i++)
                    {
                        // The native path representation uses an empty string for the ancestor directory.
                        if (string.IsNullOrEmpty(components[i]))
                        {
                            components[i] = "..";
                        }
                    }
                    return new NIPath(NIPathType.Relative, components);
                case NativeDataLibrary.NativePathType.UncPath: // Correct some missing information from the native code.
                    // This drops the first character of the leading component, and WritePath adds
                    // a backslash back, so reading and writing round-trip a UNC path.
                    components[0] = components[0].Substring(1);
                    return new NIPath(NIPathType.Absolute, components);
                // A native "not a path" value is read as null, and WritePath turns null back into
                // NotAPath.
                case NativeDataLibrary.NativePathType.NotAPath:
                    return null;
                default:
                    throw new NotSupportedException("Unsupported path type: " + nativePathType.ToString());
            }
        }

        /// <summary>
        /// Writes the <see cref="NIPath"/> contained in <paramref name="data"/> to the native data at
        /// <paramref name="buffer"/>.
        /// </summary>
        /// <param name="marshaler">
        ///     Encapsulates the behavior specific to this instance of native execution.
        /// </param>
        public static unsafe void WritePath(NativeMarshal marshaler, void* buffer, object data)
        {
            NativeDataLibrary.NativePathType pathType;
            string[] components;
            if (data == null)
            {
                components = null;
                pathType = NativeDataLibrary.NativePathType.NotAPath;
            }
            else
            {
                var niPath = (NIPath)data;
                components = niPath.Components.ToArray();
                switch (niPath.PathType)
                {
                    case NIPathType.Absolute:
                        if (niPath.IsUncPath())
                        {
                            pathType = NativeDataLibrary.NativePathType.UncPath;
                            // This is the inverse of the Substring(1) in ReadPath, and it changes
                            // only the copied array, not niPath.Components.
                            components[0] = @"\" + components[0]; // Need to add back the missing slash that we dropped from components[0].
                        }
                        else
                        {
                            pathType = NativeDataLibrary.NativePathType.AbsolutePath;
                        }
                        break;

                    case NIPathType.Relative:
                        pathType = NativeDataLibrary.NativePathType.RelativePath;

                        // No need to account for double slashes here, since the native code seems to handle all cases.
                        break;

                    default:
                        throw new NotSupportedException("Unsupported path type: " + niPath.PathType.ToString());
                }
            }

            marshaler.InteropLibrary.WriteNativePath((IntPtr)buffer, pathType, components);
        }
        
        public static unsafe BufferToDataCopier CreateSubStringReader(NativeMarshal marshaler, NativeDataType nativeSubStringType)
        {
            return new BufferToDataCopier(ReadSubString);
            unsafe object ReadSubString(
                void* buffer,
                object currentData,
                NativeDataUpdateState dataUpdateState
            )
            {
                var interopLibrary = marshaler.InteropLibrary;
                // The substring is copied into a string of its own, read as a string, and the copy released.
                interopLibrary.CopyNativeSubStringToString(nativeSubStringType, (IntPtr)buffer, out var copy);
                using (var stringType = interopLibrary.GetStringTypeFromSubStringType(nativeSubStringType))
                {
                    try
                    {
                        return ReadString((void*)copy, currentData, dataUpdateState);
                    }
                    finally
                    {
                        interopLibrary.DeflateNativeData(stringType, copy);
                        interopLibrary.DSDisposePointer(copy);
                    }
                }
            }
        }

        public static DataToBufferCopier CreateSubStringWriter(NativeDataType nativeType)
        {
            // Sub-strings can only be read, so asking for a writer always throws.
            throw new NativeMarshalException("Can't write sub-strings.");
        }

        private static NativeMarshalException UnknownPointerSizeException(int size)
        {
            return new NativeMarshalException("Unknown pointer size: " + size);
        }

        /// <summary>
        /// Creates and returns a refnum data value writer for the native data type referenced by
        /// <paramref name="type"/>.
        /// </summary>
        /// <param name="marshaler">Encapsulates the behavior specific to this instance of native execution.</param>
        /// <param name="type">A type reference to native LabVIEW data.</param>
        public unsafe static DataToBufferCopier CreateRefnumWriter(NativeMarshal marshaler, NativeDataType type)
        {
            // Tag refnums and class-instance refnums have their own writers, and every other
            // flavor is written as a bare integer whose width comes from the native size.
            var refnumFlavor = marshaler.InteropLibrary.GetRefnumFlavor(type);
            switch (refnumFlavor)
            {
                case NativeDataLibrary.RefnumFlavor.GenClassTagRefnumKind:
                case NativeDataLibrary.RefnumFlavor.GenClassTagFlattenRefnumKind:
                    return CreateTagRefnumWriter(marshaler, type);
                case NativeDataLibrary.RefnumFlavor.UDClassInstanceRefnumKind:
                    return ClassData.CreateWriter(marshaler.InteropLibrary, type.TdrPointer);
                default:
                    int size = marshaler.InteropLibrary.GetNativeDataSize(type);
                    switch (size)
                    {
                        case 4:
                            return new DataToBufferCopier(WriteRefnum32Bit);
                        case 8:
                            return new DataToBufferCopier(WriteRefnum64Bit);
                        default:
                            throw UnknownPointerSizeException(size);
                    }
            }
        }

        /// <summary>
        /// A null value writes 0, and a Refnum whose 64-bit value does not fit in an int throws
        /// OverflowException because of the checked cast.
        /// </summary>
        private unsafe static void WriteRefnum32Bit(void* buffer, object data)
        {
            if (data == null)
            {
                // Refnums generally don't want null values, but zero is the closest thing there is.
                *((int*)buffer) = 0;
            }
            else if (data is Refnum)
            {
                *((int*)buffer) = checked((int)((Refnum)data).Value);
            }
            else
            {
                throw new NativeMarshalException("Refnum type is incompatible with value");
            }
        }

        private unsafe static void WriteRefnum64Bit(void* buffer, object data)
        {
            // Refnums generally don't want null values, but zero is the closest thing there is.
            if (data == null)
            {
                *((long*)buffer) = 0;
            }
            else if (data is Refnum)
            {
                *((long*)buffer) = ((Refnum)data).Value;
            }
            else
            {
                throw new NativeMarshalException("Refnum type is incompatible with value");
            }
        }

        /// <summary>
        /// This must stay in step with CreateRefnumReader and CreateRefnumWriter: each flavor and
        /// size maps to the type that its copier produces.
        /// </summary>
        public static Type GetRefnumManagedType(NativeMarshal marshaler, NativeDataType type)
        {
            var refnumFlavor = marshaler.InteropLibrary.GetRefnumFlavor(type);
            switch (refnumFlavor)
            {
                case NativeDataLibrary.RefnumFlavor.GenClassTagRefnumKind:
                case NativeDataLibrary.RefnumFlavor.GenClassTagFlattenRefnumKind:
                    return typeof(TagRefnum);
                case NativeDataLibrary.RefnumFlavor.UDClassInstanceRefnumKind:
                    return typeof(ClassData);
                default:
                    int size = marshaler.InteropLibrary.GetNativeDataSize(type);
                    if(size == 4 || size == 8)
                        return typeof(Refnum);
                    throw UnknownPointerSizeException(size);
            }
        }

        /// <summary>
        /// Creates and returns a refnum data value copier for the native data type referenced by
        /// <paramref name="type"/>.
        /// </summary>
        public unsafe static BufferToDataCopier CreateRefnumReader(NativeMarshal marshaler, NativeDataType type)
        {
            var refnumFlavor = marshaler.InteropLibrary.GetRefnumFlavor(type);
            switch (refnumFlavor)
            {
                case NativeDataLibrary.RefnumFlavor.GenClassTagRefnumKind:
                case NativeDataLibrary.RefnumFlavor.GenClassTagFlattenRefnumKind:
                    return CreateTagRefnumReader(marshaler, type);
                case NativeDataLibrary.RefnumFlavor.UDClassInstanceRefnumKind:
                    return ClassData.CreateReader(marshaler);
                default:
                    int size = marshaler.InteropLibrary.GetNativeDataSize(type);
                    switch (size)
                    {
                        case 4:
                            return new BufferToDataCopier(ReadRefnum32Bit);
                        case 8:
                            return new BufferToDataCopier(ReadRefnum64Bit);
                        default:
                            throw UnknownPointerSizeException(size);
                    }
            }
        }

        private unsafe static object ReadRefnum32Bit(void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            // The 32-bit value is sign-extended into the Refnum's 64-bit value.
            return new Refnum(*(int*)buffer);
        }

        private unsafe static object ReadRefnum64Bit(void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            return new Refnum(*(long*)buffer);
        }

        public unsafe static DataToBufferCopier CreateTagRefnumWriter(NativeMarshal marshaler, NativeDataType nativeType)
        {
            return new DataToBufferCopier((buffer, data) =>
            {
                // The tag is registered as a native name first, and the returned name id is what
                // gets stored in the buffer.
                uint name = marshaler.InteropLibrary.EnregisterName(((TagRefnum)data).Value);
                marshaler.InteropLibrary.WriteNameRefObj((IntPtr)buffer, nativeType.TdrPointer, name);
            });
        }

        public unsafe static BufferToDataCopier CreateTagRefnumReader(NativeMarshal marshaler, NativeDataType type)
        {
            return new BufferToDataCopier((buffer, currentData, dataUpdateState) =>
            {
                var nativeLibrary = marshaler.InteropLibrary;
                // The extracted name id is turned back into a string through the registered-name
                // table.
                return new TagRefnum(nativeLibrary.ExtractNameFromRefObj((IntPtr)buffer, name => nativeLibrary.UseEnregisteredName(name, str => str)));
            });
        }

        public unsafe static DataToBufferCopier CreateFixedPointWriter(NativeMarshal marshaler, NativeDataType nativeType)
        {
            var fixedPointInfo = marshaler.InteropLibrary.GetFixedPointInfo(nativeType);

            return new DataToBufferCopier((buffer, data) =>
            {
                var number = (Number)data;
                try
                {
                    // Values out of range saturate to the type's bounds rather than throw, and the
                    // result is rounded to the nearest representable step.
                    number = number.Coerce((int)fixedPointInfo.LeftBits, (int)fixedPointInfo.RightBits,
                        fixedPointInfo.IsSigned, RoundMode.HalfEven, NumericOverflow.Saturate);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    throw new NativeMarshalException("Fixed-point value is incompatible with data type");
                }
                // Native value = significand shifted left by (RightBits + Exponent). For example,
                // a significand of 3 with exponent -1 and RightBits 4 becomes 3 << 3 = 24, which
                // is 1.5 in 4 fractional bits.
                BigInteger val = number.Significand;
                val <<= (int)fixedPointInfo.RightBits + number.Exponent;
                if (fixedPointInfo.IsSigned)
                {
                    *(long*) buffer = (long) val;
                }
                else
                {
                    *(ulong*) buffer = (ulong) val;
                }
            });
        }

        public unsafe static BufferToDataCopier CreateFixedPointReader(NativeMarshal marshaler, NativeDataType nativeType)
        {
            var fixedPointInfo = marshaler.InteropLibrary.GetFixedPointInfo(nativeType);

            return new BufferToDataCopier((buffer, currentData, dataUpdateState) =>
            {
                // The whole 64-bit word is passed through, and Number.Create applies the
                // signedness and the RightBits scaling.
                return Number.Create(*((ulong*)buffer), fixedPointInfo.IsSigned, (int)fixedPointInfo.RightBits);
            });
        }
    }
}
