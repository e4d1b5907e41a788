using System.Runtime.CompilerServices;
using System;
using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Packed data value wrapping class for generic unpacking.
    /// </summary>
    internal class PackedDataValueUnpackingSource : IUnpackingSource
    {
        /// <summary>
        /// Adapts a root packed value so one unpack procedure can read root, non-root and custom
        /// sources alike.
        /// </summary>
        public PackedDataValue PackedData { get; set; }

        public T? Value<T>() where T : struct, Google.FlatBuffers.IFlatbufferObject
        {
            return PackedData.Value<T>();
        }
    }

    /// <summary>
    /// Stand-alone flatbuffer object wrapping class for generic unpacking.
    /// </summary>
    internal class PackedNonRootDataValueUnpackingSource : IUnpackingSource
    {
        public Google.FlatBuffers.IFlatbufferObject FlatBufferObject { get; set; }

        public T? Value<T>() where T : struct, Google.FlatBuffers.IFlatbufferObject
        {
            // The cast never yields null: a wrapped object of another type throws
            // InvalidCastException, and a null object throws NullReferenceException.
            return (T)FlatBufferObject;
        }
    }

    /// <summary>
    /// Class encapsulating unpacking functionality for native data
    /// </summary>
    public class NativeDataUnpacker
    {
        /// <summary>
        /// Root delegate to type-specific unpacking function.
        /// </summary>
        private UnpackProcedure _unpackProcedure;

        /// <summary>
        /// Cluster element unpacking delegate.
        /// </summary>
        /// <param name="packedCluster"></param>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private UnpackFromClusterProcedure _unpackFromClusterProcedure;

        internal NativeDataUnpacker(UnpackProcedure unpackProcedure, UnpackFromClusterProcedure unpackFromClusterProcedure)
        {
            // One procedure pair describes one native type; the unpacker holds no buffer or data
            // of its own.
            _unpackProcedure = unpackProcedure;
            _unpackFromClusterProcedure = unpackFromClusterProcedure;
        }

        /// <summary>
        /// Unpacks the data into the native buffer.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="data"></param>
        internal unsafe void Unpack(void* buffer, PackedDataValue data)
        {
            var unpackingSource = new PackedDataValueUnpackingSource { PackedData = data };
            // Root values are wrapped so they reach the same procedure as the other sources.
            _unpackProcedure(buffer, unpackingSource);
        }

        /// <summary>
        /// Unpacks the data into the native buffer using a generic object unpacking source.
        /// </summary>
        internal unsafe void UnpackFromSource(void* buffer, IUnpackingSource source)
        {
            // The source is passed through unchanged; the procedure decides which packed type to
            // read from it.
            _unpackProcedure(buffer, source);
        }

        /// <summary>
        /// Unpacks the data into the native buffer using a stand-alone/non-root flatbuffer object.
        /// </summary>
        internal unsafe void UnpackFromNonRootSource(void* buffer, Google.FlatBuffers.IFlatbufferObject flatbufferObject)
        {
            // The non-root object is wrapped, so the procedure later casts it to the packed type
            // it expects.
            var unpackingSource = new PackedNonRootDataValueUnpackingSource { FlatBufferObject = flatbufferObject };
            _unpackProcedure(buffer, unpackingSource);
        }

        /// <summary>
        /// Unpacks the data into the native buffer from a cluster.
        /// </summary>
        internal unsafe void UnpackFromCluster(void* buffer, PackedClusterValue cluster, int fieldIndex)
        {
            // The cluster path reads the field by index directly and never goes through an
            // IUnpackingSource.
            _unpackFromClusterProcedure(buffer, cluster, fieldIndex);
        }

        /// <summary>
        /// Unpacks a SByte value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackSbyte(void* buffer, IUnpackingSource packedData)
        {
            // The first .Value unwraps the nullable result and throws InvalidOperationException
            // when the source has none; the second reads the packed field. buffer must point at
            // writable memory at least as large as the written type, as in every unpack method
            // here.
            var packedValue = packedData.Value<PackedInt8Value>();
            *(sbyte*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks an SByte value using a cluster.
        /// </summary>
        internal static unsafe void UnpackSbyteFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(sbyte*)buffer = packedCluster.GetSbyte(fieldIndex);
        }

        /// <summary>
        /// Unpacks a Short value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackShort(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedInt16Value>();
            *(short*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks a Int16 value using a cluster.
        /// </summary>
        internal static unsafe void UnpackShortFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(short*)buffer = packedCluster.GetShort(fieldIndex);
        }

        /// <summary>
        /// Unpacks a Int value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackInt(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedInt32Value>();
            *(int*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks a Int32 value using a cluster.
        /// </summary>
        internal static unsafe void UnpackIntFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(int*)buffer = packedCluster.GetInt(fieldIndex);
        }

        /// <summary>
        /// Unpacks a long value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackLong(void* buffer, IUnpackingSource packedData)
        {
            // Writes 8 bytes, so buffer needs room for a full long.
            var packedValue = packedData.Value<PackedInt64Value>();
            *(long*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks a long (Int64) value using a cluster.
        /// </summary>
        internal static unsafe void UnpackLongFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(long*)buffer = packedCluster.GetLong(fieldIndex);
        }

        /// <summary>
        /// Unpacks a Byte value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackByte(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedUInt8Value>();
            *(byte*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks a Byte value using a cluster.
        /// </summary>
        internal static unsafe void UnpackByteFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(byte*)buffer = packedCluster.GetByte(fieldIndex);
        }

        /// <summary>
        /// Unpacks a UInt16 value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackUshort(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedUInt16Value>();
            *(ushort*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks a ushort (uint16) value using a cluster.
        /// </summary>
        internal static unsafe void UnpackUshortFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(ushort*)buffer = packedCluster.GetUshort(fieldIndex);
        }

        /// <summary>
        /// Unpacks a UInt32 value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackUint(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedUInt32Value>();
            *(uint*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks a UInt32 value using a cluster.
        /// </summary>
        internal static unsafe void UnpackUintFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(uint*)buffer = packedCluster.GetUint(fieldIndex);
        }

        /// <summary>
        /// Unpacks a ULong value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackUlong(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedUInt64Value>();
            *(ulong*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks a ulong (uint64) value using a cluster.
        /// </summary>
        internal static unsafe void UnpackUlongFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(ulong*)buffer = packedCluster.GetUlong(fieldIndex);
        }

        /// <summary>
        /// Unpacks a Single value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackFloat(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedFloat32Value>();
            *(float*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks a Single (float) value using a cluster.
        /// </summary>
        internal static unsafe void UnpackFloatFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(float*)buffer = packedCluster.GetFloat(fieldIndex);
        }

        /// <summary>
        /// Unpacks a Double value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackDouble(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedFloat64Value>();
            *(double*)buffer = packedValue.Value.Value;
        }

        /// <summary>
        /// Unpacks a Double value using a cluster.
        /// </summary>
        internal static unsafe void UnpackDoubleFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(double*)buffer = packedCluster.GetDouble(fieldIndex);
        }

        /// <summary>
        /// Unpacks a Boolean value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackBoolean(void* buffer, IUnpackingSource packedData)
        {
            // Written as a single byte, 1 for true and 0 for false, not as a multi-byte bool.
            var packedValue = packedData.Value<PackedBooleanValue>();
            *(sbyte*)buffer = packedValue.Value.Value ? (sbyte)1 : (sbyte)0;
        }

        /// <summary>
        /// Unpacks a Boolean (Byte) value using a cluster.
        /// </summary>
        internal static unsafe void UnpackBooleanFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            *(sbyte*)buffer = packedCluster.GetBoolean(fieldIndex) ? (sbyte)1 : (sbyte)0;
        }

        /// <summary>
        /// Unpacks a ComplexSingle value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackComplexSingle(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedComplexFloat32Value>();
            // The real part goes at offset 0 and the imaginary part right after it, 8 bytes in
            // all.
            float* data = (float*)buffer;
            data[0] = packedValue.Value.Real;
            data[1] = packedValue.Value.Imaginary;
        }

        /// <summary>
        /// Unpacks a ComplexSingle value using a cluster.
        /// </summary>
        internal static unsafe void UnpackComplexSingleFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            var value = packedCluster.GetComplexSingle(fieldIndex);
            // Same layout as the non-cluster path: real part first, then imaginary.
            float* data = (float*)buffer;
            data[0] = value.Real;
            data[1] = value.Imaginary;
        }

        /// <summary>
        /// Unpacks a ComplexDouble value
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="packedData"></param>
        internal static unsafe void UnpackComplexDouble(void* buffer, IUnpackingSource packedData)
        {
            var packedValue = packedData.Value<PackedComplexFloat64Value>();
            // Two doubles, real then imaginary, 16 bytes in all.
            double* data = (double*)buffer;
            data[0] = packedValue.Value.Real;
            data[1] = packedValue.Value.Imaginary;
        }

        /// <summary>
        /// Unpacks a ComplexDouble value using a cluster.
        /// </summary>
        internal static unsafe void UnpackComplexDoubleFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
        {
            var value = packedCluster.GetComplexDouble(fieldIndex);
            // Same 16-byte layout as UnpackComplexDouble.
            double* data = (double*)buffer;
            data[0] = value.Real;
            data[1] = value.Imaginary;
        }
    }
}
