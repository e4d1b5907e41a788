/*
 * Converts values between raw native memory buffers, boxed CLR objects and FlatBuffers-based
 * packed data, choosing behaviour from each NativeDataType's NativeTypeCode. Four per-instance
 * caches hold readers, writers, packers and unpackers. On the first request for a type, a cache
 * runs the matching Create* factory; later requests reuse the stored copier. Every cache keys on
 * the instance returned by one shared TdrCache, so all four agree on type identity. Compound codes
 * (arrays, clusters, waveforms, variants and others) are handed to helper copier classes together
 * with this marshal, so those helpers can ask it for copiers of nested element types.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Google.FlatBuffers;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PackedData;
using NationalInstruments.Restricted.NativeTarget;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    public partial class NativeMarshal
    {
        /// <summary>
        /// Built lazily by CreateReader. Keys are the checked-in NativeDataType instances from the
        /// shared TdrCache, not the instances callers pass in.
        /// </summary>
        private readonly ThreadSafeCopierCache<BufferToDataCopier> _readerCache;
        private readonly ThreadSafeCopierCache<DataToBufferCopier> _writerCache;
        private readonly ThreadSafeCopierCache<NativeDataPacker> _dataPackerCache;
        private readonly ThreadSafeCopierCache<NativeDataUnpacker> _dataUnpackerCache;
        /// <summary>
        /// Stored as null when the constructor receives null. It is handed unchanged to every
        /// NativeDataTypeToValriTorVisitor that GetValriTor creates.
        /// </summary>
        private readonly IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> _refnumNativeDataTypeToValriTorExecutionHelpers;

        public NativeDataLibrary InteropLibrary { get; private set; }

        /// <summary>
        /// Shared by all four copier caches through their constructors. CheckInPermanentType on
        /// this object produces every cache key.
        /// </summary>
        internal TdrCache TdrCache { get; private set; }

        /// <summary>
        /// Same as the two-argument constructor with no refnum helpers, so GetValriTor's visitors
        /// receive null.
        /// </summary>
        public NativeMarshal(NativeDataLibrary interopLibrary)
            : this(interopLibrary, null)
        {
        }

        public NativeMarshal(NativeDataLibrary interopLibrary, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumNativeDataTypeToValriTorExecutionHelpers)
        {
            InteropLibrary = interopLibrary;
            TdrCache = new TdrCache();

            // ToList enumerates the sequence once here, so a lazily evaluated sequence is not
            // re-run on each GetValriTor call. The null-conditional keeps a null argument as null
            // instead of throwing.
            _refnumNativeDataTypeToValriTorExecutionHelpers = refnumNativeDataTypeToValriTorExecutionHelpers?.ToList();

            // Each cache gets only its matching factory. The factory runs on a cache miss and
            // never on a hit.
            _readerCache = new ThreadSafeCopierCache<BufferToDataCopier>(CreateReader, TdrCache);
            _writerCache = new ThreadSafeCopierCache<DataToBufferCopier>(CreateWriter, TdrCache);
            _dataPackerCache = new ThreadSafeCopierCache<NativeDataPacker>(CreatePacker, TdrCache);
            _dataUnpackerCache = new ThreadSafeCopierCache<NativeDataUnpacker>(CreateUnpacker, TdrCache);
        }

        /// <summary>
        /// Wraps the raw TDR pointer in a temporary NativeDataType for this single write, then
        /// calls SetTdrToNull on that wrapper once the write returns.
        /// </summary>
        public void Write(IntPtr buffer, TdrPointer tdr, object value)
        {
            var nativeType = new NativeDataType(tdr, InteropLibrary);
            Write(buffer, nativeType, value);
            nativeType.SetTdrToNull();
        }

        /// <summary>
        /// Fetches or builds the unpacker for this type, then unpacks the native buffer into the
        /// PackedDataValue. Exceptions that ExceptionHelper selects are logged and rethrown with
        /// their original stack; any other exception propagates without being logged.
        /// </summary>
        public unsafe void Unpack(IntPtr buffer, NativeDataType nativeType, PackedDataValue value)
        {
            try
            {
                var unpacker = GetUnpacker(nativeType);
                unpacker.Unpack(buffer.ToPointer(), value);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                Log.ReportError(2985493982, exception, "Marshaling exception thrown. This may corrupt NCG");
                throw;
            }
        }

        /// <summary>
        /// A null type, or one whose TDR pointer is null, makes GetWriter throw
        /// NativeMarshalException before anything is written.
        /// </summary>
        public unsafe void Write(IntPtr buffer, NativeDataType nativeType, object value)
        {
            GetWriter(nativeType)(buffer.ToPointer(), value);
        }

        /// <summary>
        /// Passes null as currentData and a fresh NativeDataUpdateState, so the reader receives no
        /// existing value and no update state carried over from earlier reads.
        /// </summary>
        public unsafe object Read(IntPtr buffer, NativeDataType nativeType)
        {
            return GetReader(nativeType)(buffer.ToPointer(), null, new NativeDataUpdateState());
        }

        /// <summary>
        /// Allocates a TDR data buffer sized for nativeType and fills it with Write. The caller
        /// receives the buffer.
        /// </summary>
        public IntPtr WriteIntoNativeHandle(NativeDataType nativeType, object value)
        {
            var buffer = NativeRuntimeExecutionLibrary.Instance.AllocateTdrDataBuffer(nativeType, false);
            Write(buffer, nativeType, value);
            return buffer;
        }

        /// <summary>
        /// Mirror of the TdrPointer overload of Write. The value is read through a temporary
        /// wrapper, and SetTdrToNull runs on the wrapper before the value is returned.
        /// </summary>
        public object Read(IntPtr buffer, TdrPointer tdr)
        {
            var nativeType = new NativeDataType(tdr, InteropLibrary);
            var value = Read(buffer, nativeType);
            nativeType.SetTdrToNull();
            return value;
        }

        /// <summary>
        /// A new visitor is built on every call, so unlike the copiers the resulting ValriTor is
        /// not cached.
        /// </summary>
        public ValriTor GetValriTor(NativeDataType nativeType)
        {
            var visitor = new NativeDataTypeToValriTorVisitor(_refnumNativeDataTypeToValriTorExecutionHelpers);
            visitor.Visit(nativeType);
            return visitor.ValriTor;
        }

        /// <summary>
        /// For a given checked-in type, the first call builds the reader and later calls return the
        /// same delegate, except when two threads race on the first build.
        /// </summary>
        public BufferToDataCopier GetReader(NativeDataType nativeType)
        {
            return _readerCache.GetCopier(nativeType);
        }

        /// <summary>
        /// May return null: CreatePacker yields null for codes it does not list, and the cache
        /// stores and returns that null instead of throwing.
        /// </summary>
        public NativeDataPacker GetPacker(NativeDataType nativeType)
        {
            return _dataPackerCache.GetCopier(nativeType);
        }

        /// <summary>
        /// May return null for unlisted codes, for the same reason as GetPacker.
        /// </summary>
        public NativeDataUnpacker GetUnpacker(NativeDataType nativeType)
        {
            return _dataUnpackerCache.GetCopier(nativeType);
        }

        /// <summary>
        /// Internal counterpart of GetReader for the write direction.
        /// </summary>
        internal DataToBufferCopier GetWriter(NativeDataType nativeType)
        {
            return _writerCache.GetCopier(nativeType);
        }

        /// <summary>
        /// Fixed-width codes become lambdas that dereference the buffer as the matching CLR type
        /// and box the result. They ignore currentData and dataUpdateState. The eB, eW and eL codes
        /// read exactly as uB, uW and uL. Other codes are delegated to helper classes that receive
        /// this marshal. An unlisted code throws NativeMarshalException, and since the throw
        /// happens inside the factory, nothing is cached for that type.
        /// </summary>
        private unsafe BufferToDataCopier CreateReader(NativeDataType type)
        {
            switch (type.NativeTypeCode)
            {
                case NativeTypeCode.iB:
                    return (buffer, currentData, dataUpdateState) => *(sbyte*)buffer;
                case NativeTypeCode.iW:
                    return (buffer, currentData, dataUpdateState) => *(short*)buffer;
                case NativeTypeCode.iL:
                    return (buffer, currentData, dataUpdateState) => *(int*)buffer;
                case NativeTypeCode.iQ:
                    return (buffer, currentData, dataUpdateState) => *(long*)buffer;
                case NativeTypeCode.uB:
                case NativeTypeCode.eB:
                    return (buffer, currentData, dataUpdateState) => *(byte*)buffer;
                case NativeTypeCode.uW:
                case NativeTypeCode.eW:
                    return (buffer, currentData, dataUpdateState) => *(ushort*)buffer;
                case NativeTypeCode.uL:
                case NativeTypeCode.eL:
                    return (buffer, currentData, dataUpdateState) => *(uint*)buffer;
                case NativeTypeCode.uQ:
                    return (buffer, currentData, dataUpdateState) => *(ulong*)buffer;
                case NativeTypeCode.fS:
                    return (buffer, currentData, dataUpdateState) => *(float*)buffer;
                case NativeTypeCode.fD:
                    return (buffer, currentData, dataUpdateState) => *(double*)buffer;
                case NativeTypeCode.cS:
                    return (buffer, currentData, dataUpdateState) => *(ComplexSingle*)buffer;
                case NativeTypeCode.cD:
                    return (buffer, currentData, dataUpdateState) => *(ComplexDouble*)buffer;
                case NativeTypeCode.cX:
                case NativeTypeCode.FixedPointCode:
                    return ScalarDataCopiers.CreateFixedPointReader(this, type);
                case NativeTypeCode.booleanCode:
                    // Any nonzero byte reads as true; for example, 0x02 yields true. The writer
                    // stores only 1 or 0.
                    return (buffer, currentData, dataUpdateState) => *(byte*)buffer != 0;
                case NativeTypeCode.stringCode:
                case NativeTypeCode.tagCode:
                    // The method group is returned directly because its signature already matches
                    // BufferToDataCopier. The path case below needs a lambda so it can pass this
                    // marshal.
                    return ScalarDataCopiers.ReadString;
                case NativeTypeCode.pathCode:
                    return (buffer, currentData, dataUpdateState) => ScalarDataCopiers.ReadPath(this, buffer, currentData);
                case NativeTypeCode.substringCode:
                    return ScalarDataCopiers.CreateSubStringReader(this, type);
                case NativeTypeCode.arrayCode:
                    return ArrayDataCopiers.CreateArrayReader(this, type);
                case NativeTypeCode.subArrayCode:
                    return ArrayDataCopiers.CreateSubArrayReader(this, type);
                case NativeTypeCode.clusterCode:
                    return ClusterDataCopiers.CreateClusterReader(this, type);
                case NativeTypeCode.measureDataCode:
                    return MeasurementDataCopiers.CreateMeasurementDataReader(this, type);
                case NativeTypeCode.cfpCode:
                    return ScalarDataCopiers.CreateComplexFixedPointReader(this, type);
                case NativeTypeCode.refNumCode:
                    return ScalarDataCopiers.CreateRefnumReader(this, type);
                case NativeTypeCode.lvVariantCode:
                    // The variant reader receives the overridable CollectValriTorToNativeDataType
                    // as its callback, so a subclass override changes variant reading.
                    return NIVariantDataCopiers.CreateVariantReader(this, type, CollectValriTorToNativeDataType);
                case NativeTypeCode.extDataCode:
                    return ActiveXExternalDataCopiers.CreateReaderForExternalData(this, type);
                default:
                    throw new NativeMarshalException(string.Format(CultureInfo.InvariantCulture, "Cannot marshal-read type code <{0}>.", type.NativeTypeCode));
            }
        }

        /// <summary>
        /// Each fixed-width lambda unboxes data with a direct cast. C# unboxing needs a boxed value
        /// of exactly that type, so a boxed int 5 written to an iQ type throws
        /// InvalidCastException, not widening to 5L. An unlisted code throws
        /// NativeMarshalException.
        /// </summary>
        private unsafe DataToBufferCopier CreateWriter(NativeDataType type)
        {
            switch (type.NativeTypeCode)
            {
                case NativeTypeCode.iB:
                    return (buffer, data) => { *(sbyte*)buffer = (sbyte)data; };
                case NativeTypeCode.iW:
                    return (buffer, data) => { *(short*)buffer = (short)data; };
                case NativeTypeCode.iL:
                    return (buffer, data) => { *(int*)buffer = (int)data; };
                case NativeTypeCode.iQ:
                    return (buffer, data) => { *(long*)buffer = (long)data; };
                case NativeTypeCode.uB:
                case NativeTypeCode.eB:
                    return (buffer, data) => { *(byte*)buffer = (byte)data; };
                case NativeTypeCode.uW:
                case NativeTypeCode.eW:
                    return (buffer, data) => { *(ushort*)buffer = (ushort)data; };
                case NativeTypeCode.uL:
                case NativeTypeCode.eL:
                    return (buffer, data) => { *(uint*)buffer = (uint)data; };
                case NativeTypeCode.uQ:
                    return (buffer, data) => { *(ulong*)buffer = (ulong)data; };
                case NativeTypeCode.fS:
                    return (buffer, data) => { *(float*)buffer = (float)data; };
                case NativeTypeCode.fD:
                    return (buffer, data) => { *(double*)buffer = (double)data; };
                case NativeTypeCode.cS:
                    return (buffer, data) => { *(ComplexSingle*)buffer = (ComplexSingle)data; };
                case NativeTypeCode.cD:
                    return (buffer, data) => { *(ComplexDouble*)buffer = (ComplexDouble)data; };
                case NativeTypeCode.cX:
                case NativeTypeCode.cfpCode:
                    return ScalarDataCopiers.CreateComplexFixedPointWriter(this, type);
                case NativeTypeCode.booleanCode:
                    // Stores true as 1 and false as 0.
                    return (buffer, data) => { *(byte*)buffer = (bool)data ? (byte)1 : (byte)0; };
                case NativeTypeCode.stringCode:
                case NativeTypeCode.tagCode:
                    return (buffer, data) => ScalarDataCopiers.WriteString(this, buffer, data);
                case NativeTypeCode.pathCode:
                    return (buffer, data) => ScalarDataCopiers.WritePath(this, buffer, data);
                case NativeTypeCode.substringCode:
                    return ScalarDataCopiers.CreateSubStringWriter(type);
                case NativeTypeCode.arrayCode:
                    return NativeDataWrapperDataCopiers.CreateArrayWriter(this, type);
                case NativeTypeCode.subArrayCode:
                    return ArrayDataCopiers.CreateSubArrayWriter(type);
                case NativeTypeCode.clusterCode:
                    return ClusterDataCopiers.CreateClusterWriter(this, type);
                case NativeTypeCode.measureDataCode:
                    return NativeDataWrapperDataCopiers.CreateWaveformWriter(this, type);
                case NativeTypeCode.FixedPointCode:
                    return ScalarDataCopiers.CreateFixedPointWriter(this, type);
                case NativeTypeCode.refNumCode:
                    return ScalarDataCopiers.CreateRefnumWriter(this, type);
                case NativeTypeCode.lvVariantCode:
                    // The variant writer receives the overridable GetNativeDataTypeFromValriTor,
                    // so a subclass override changes variant writing.
                    return NIVariantDataCopiers.CreateVariantWriter(this, type, GetNativeDataTypeFromValriTor);
                case NativeTypeCode.extDataCode:
                    return ActiveXExternalDataCopiers.CreateWriterForExternalData(this, type);
                default:
                    throw new NativeMarshalException(string.Format(CultureInfo.InvariantCulture, "Cannot marshal-write type code <{0}>.", type.NativeTypeCode));
            }
        }

        /// <summary>
        /// Fixed-width scalars and booleans use the shared static pack routines with false as the
        /// first constructor argument. String, tag, cS and cD pass true. Arrays, clusters,
        /// waveforms and variants are delegated to helpers. Every other code, including path,
        /// substring, fixed-point and refnum, returns null, and that null is cached.
        /// </summary>
        internal unsafe NativeDataPacker CreatePacker(NativeDataType type)
        {
            switch (type.NativeTypeCode)
            {
                case NativeTypeCode.iB:
                    return new NativeDataPacker(false, NativeDataPacker.PackSbyte);
                case NativeTypeCode.iW:
                    return new NativeDataPacker(false, NativeDataPacker.PackShort);
                case NativeTypeCode.iL:
                    return new NativeDataPacker(false, NativeDataPacker.PackInt);
                case NativeTypeCode.iQ:
                    return new NativeDataPacker(false, NativeDataPacker.PackLong);
                case NativeTypeCode.uB:
                case NativeTypeCode.eB:
                    return new NativeDataPacker(false, NativeDataPacker.PackByte);
                case NativeTypeCode.uW:
                case NativeTypeCode.eW:
                    return new NativeDataPacker(false, NativeDataPacker.PackUshort);
                case NativeTypeCode.uL:
                case NativeTypeCode.eL:
                    return new NativeDataPacker(false, NativeDataPacker.PackUint);
                case NativeTypeCode.uQ:
                    return new NativeDataPacker(false, NativeDataPacker.PackUlong);
                case NativeTypeCode.fS:
                    return new NativeDataPacker(false, NativeDataPacker.PackFloat);
                case NativeTypeCode.fD:
                    return new NativeDataPacker(false, NativeDataPacker.PackDouble);
                case NativeTypeCode.booleanCode:
                    return new NativeDataPacker(false, NativeDataPacker.PackBoolean);
                case NativeTypeCode.stringCode:
                case NativeTypeCode.tagCode:
                    return new NativeDataPacker(true, ScalarDataCopiers.PackString);
                case NativeTypeCode.arrayCode:
                    return ArrayDataCopiers.CreatePacker(this, type);
                case NativeTypeCode.clusterCode:
                    return ClusterDataCopiers.CreateClusterPacker(this, type);
                case NativeTypeCode.cS:
                    return new NativeDataPacker(true, NativeDataPacker.PackComplexSingle);
                case NativeTypeCode.cD:
                    return new NativeDataPacker(true, NativeDataPacker.PackComplexDouble);
                case NativeTypeCode.measureDataCode:
                    return MeasurementDataCopiers.CreatePacker(this, type);
                case NativeTypeCode.lvVariantCode:
                    return NIVariantDataCopiers.CreatePacker(this);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each unpacker pairs two procedures. One unpacks a standalone value; the other writes a
        /// field at a given cluster index. That pairing lets cluster unpackers reuse element
        /// unpackers. Unlisted codes return null, and the null is cached just as for packers.
        /// </summary>
        internal unsafe NativeDataUnpacker CreateUnpacker(NativeDataType type)
        {
            switch (type.NativeTypeCode)
            {
                case NativeTypeCode.iB:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackSbyte, NativeDataUnpacker.UnpackSbyteFromCluster);
                case NativeTypeCode.iW:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackShort, NativeDataUnpacker.UnpackShortFromCluster);
                case NativeTypeCode.iL:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackInt, NativeDataUnpacker.UnpackIntFromCluster);
                case NativeTypeCode.iQ:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackLong, NativeDataUnpacker.UnpackLongFromCluster);
                case NativeTypeCode.uB:
                case NativeTypeCode.eB:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackByte, NativeDataUnpacker.UnpackByteFromCluster);
                case NativeTypeCode.uW:
                case NativeTypeCode.eW:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackUshort, NativeDataUnpacker.UnpackUshortFromCluster);
                case NativeTypeCode.uL:
                case NativeTypeCode.eL:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackUint, NativeDataUnpacker.UnpackUintFromCluster);
                case NativeTypeCode.uQ:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackUlong, NativeDataUnpacker.UnpackUlongFromCluster);
                case NativeTypeCode.fS:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackFloat, NativeDataUnpacker.UnpackFloatFromCluster);
                case NativeTypeCode.fD:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackDouble, NativeDataUnpacker.UnpackDoubleFromCluster);
                case NativeTypeCode.booleanCode:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackBoolean, NativeDataUnpacker.UnpackBooleanFromCluster);
                case NativeTypeCode.stringCode:
                case NativeTypeCode.tagCode:
                    // String and tag unpacking need this marshal, so both procedures are lambdas
                    // capturing it, not static method groups.
                    return new NativeDataUnpacker(
                        new UnpackProcedure((buffer, unpackingSource) => ScalarDataCopiers.UnpackString(this, buffer, unpackingSource)),
                        new UnpackFromClusterProcedure((buffer, cluster, clusterIndex) => ScalarDataCopiers.UnpackStringFromCluster(this, buffer, cluster, clusterIndex)));
                case NativeTypeCode.arrayCode:
                    return ArrayDataCopiers.CreateUnpacker(this, type);
                case NativeTypeCode.clusterCode:
                    return ClusterDataCopiers.CreateClusterUnpacker(this, type);
                case NativeTypeCode.cS:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackComplexSingle, NativeDataUnpacker.UnpackComplexSingleFromCluster);
                case NativeTypeCode.cD:
                    return new NativeDataUnpacker(NativeDataUnpacker.UnpackComplexDouble, NativeDataUnpacker.UnpackComplexDoubleFromCluster);
                case NativeTypeCode.measureDataCode:
                    return MeasurementDataCopiers.CreateUnpacker(this, type);
                case NativeTypeCode.lvVariantCode:
                    return NIVariantDataCopiers.CreateUnpacker(this, type, GetNativeDataTypeFromValriTor);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the FlatBuffers description of a type and returns its offset. Array and cluster
        /// helpers build their child tables first, and only afterwards is the enclosing
        /// PackedDataType created. FlatBuffers requires that order because a table cannot be
        /// started while another is still open. Codes without a packed form do not throw; they
        /// produce a scalar tagged AnyValue.NONE.
        /// </summary>
        internal Offset<PackedDataType> PackType(FlatBufferBuilder builder, NativeDataType type)
        {
            int typeOffset;
            AnyPackedType packedType;
            switch (type.NativeTypeCode)
            {
                case NativeTypeCode.iB:
                case NativeTypeCode.iW:
                case NativeTypeCode.iL:
                case NativeTypeCode.iQ:
                case NativeTypeCode.uB:
                case NativeTypeCode.uW:
                case NativeTypeCode.uL:
                case NativeTypeCode.uQ:
                case NativeTypeCode.fS:
                case NativeTypeCode.fD:
                case NativeTypeCode.cS:
                case NativeTypeCode.cD:
                case NativeTypeCode.eB:
                case NativeTypeCode.eW:
                case NativeTypeCode.eL:
                case NativeTypeCode.booleanCode:
                case NativeTypeCode.stringCode:
                case NativeTypeCode.tagCode:
                case NativeTypeCode.lvVariantCode:
                    // The scalar's value tag comes from ToPackedDataType, so a variant code yields
                    // a scalar tagged PackedVariantValue.
                    typeOffset = PackedScalarType.CreatePackedScalarType(builder, ToPackedDataType(type), 0).Value;
                    packedType = AnyPackedType.PackedScalarType;
                    break;
                case NativeTypeCode.arrayCode:
                    typeOffset = ArrayDataCopiers.PackType(this, builder, type).Value;
                    packedType = AnyPackedType.PackedArrayType;
                    break;
                case NativeTypeCode.clusterCode:
                    typeOffset = ClusterDataCopiers.PackType(this, builder, type).Value;
                    packedType = AnyPackedType.PackedClusterType;
                    break;
                default:
                    typeOffset = PackedScalarType.CreatePackedScalarType(builder, AnyValue.NONE, 0).Value;
                    packedType = AnyPackedType.PackedScalarType;
                    break;
            }

            return PackedDataType.CreatePackedDataType(builder, packedType, typeOffset);
        }

        /// <summary>
        /// Maps a native type code to the FlatBuffers value tag used for packed data. The eB, eW
        /// and eL codes map to the same unsigned tags as uB, uW and uL. Unlisted codes return
        /// AnyValue.NONE.
        /// </summary>
        internal AnyValue ToPackedDataType(NativeDataType type)
        {
            switch (type.NativeTypeCode)
            {
                case NativeTypeCode.iB:
                    return AnyValue.PackedInt8Value;
                case NativeTypeCode.iW:
                    return AnyValue.PackedInt16Value;
                case NativeTypeCode.iL:
                    return AnyValue.PackedInt32Value;
                case NativeTypeCode.iQ:
                    return AnyValue.PackedInt64Value;
                case NativeTypeCode.uB:
                case NativeTypeCode.eB:
                    return AnyValue.PackedUInt8Value;
                case NativeTypeCode.uW:
                case NativeTypeCode.eW:
                    return AnyValue.PackedUInt16Value;
                case NativeTypeCode.uL:
                case NativeTypeCode.eL:
                    return AnyValue.PackedUInt32Value;
                case NativeTypeCode.uQ:
                    return AnyValue.PackedUInt64Value;
                case NativeTypeCode.fS:
                    return AnyValue.PackedFloat32Value;
                case NativeTypeCode.fD:
                    return AnyValue.PackedFloat64Value;
                case NativeTypeCode.booleanCode:
                    return AnyValue.PackedBooleanValue;
                case NativeTypeCode.stringCode:
                case NativeTypeCode.tagCode:
                    return AnyValue.PackedStringValue;
                case NativeTypeCode.arrayCode:
                    // Element type index 0 is fetched and disposed by the using block.
                    // GetManagedType throws for an element code it does not know, so an array of
                    // such elements throws here instead of returning a tag.
                    using (var elementType = InteropLibrary.GetNativeDataTypeElementType(type, 0))
                    {
                        // An element type with a blittable managed type selects the blittable tag.
                        // For example, an iL element gives typeof(int) and so
                        // PackedBlittableArrayValue, while a string element gives null and so
                        // PackedArrayValue.
                        return GetManagedType(elementType, true) != null ? AnyValue.PackedBlittableArrayValue : AnyValue.PackedArrayValue;
                    }
                case NativeTypeCode.clusterCode:
                    return AnyValue.PackedClusterValue;
                case NativeTypeCode.cS:
                    return AnyValue.PackedComplexFloat32Value;
                case NativeTypeCode.cD:
                    return AnyValue.PackedComplexFloat64Value;
                case NativeTypeCode.measureDataCode:
                    return AnyValue.PackedWaveformValue;
                case NativeTypeCode.lvVariantCode:
                    return AnyValue.PackedVariantValue;
                default:
                    return AnyValue.NONE;
            }
        }

        /// <summary>
        /// With blittableOnly set, only fixed-width numeric, complex and boolean codes return a
        /// type; every other listed code returns null. Without it, waveform, refnum and
        /// external-data types are resolved by their helper classes. An unlisted code throws in
        /// both modes.
        /// </summary>
        internal Type GetManagedType(NativeDataType type, bool blittableOnly)
        {
            switch (type.NativeTypeCode)
            {
                case NativeTypeCode.iB:
                    return typeof(sbyte);
                case NativeTypeCode.iW:
                    return typeof(short);
                case NativeTypeCode.iL:
                    return typeof(int);
                case NativeTypeCode.iQ:
                    return typeof(long);
                case NativeTypeCode.uB:
                case NativeTypeCode.eB:
                    return typeof(byte);
                case NativeTypeCode.uW:
                case NativeTypeCode.eW:
                    return typeof(ushort);
                case NativeTypeCode.uL:
                case NativeTypeCode.eL:
                    return typeof(uint);
                case NativeTypeCode.uQ:
                    return typeof(ulong);
                case NativeTypeCode.fS:
                    return typeof(float);
                case NativeTypeCode.fD:
                    return typeof(double);
                case NativeTypeCode.cS:
                    return typeof(ComplexSingle);
                case NativeTypeCode.cD:
                    return typeof(ComplexDouble);
                case NativeTypeCode.cX:
                case NativeTypeCode.FixedPointCode:
                    return blittableOnly ? null : typeof(Number);
                case NativeTypeCode.booleanCode:
                    return typeof(bool);
                case NativeTypeCode.stringCode:
                case NativeTypeCode.tagCode:
                case NativeTypeCode.substringCode:
                    return blittableOnly ? null : typeof(string);
                case NativeTypeCode.pathCode:
                    return blittableOnly ? null : typeof(NIPath);
                case NativeTypeCode.clusterCode:
                    return blittableOnly ? null : typeof(ICluster);
                case NativeTypeCode.measureDataCode:
                    return blittableOnly ? null : MeasurementDataCopiers.GetMeasurementDataManagedType(type);
                case NativeTypeCode.cfpCode:
                    return blittableOnly ? null : typeof(ComplexNumber);
                case NativeTypeCode.refNumCode:
                    return blittableOnly ? null : ScalarDataCopiers.GetRefnumManagedType(this, type);
                case NativeTypeCode.lvVariantCode:
                    return blittableOnly ? null : typeof(NIVariant);
                case NativeTypeCode.extDataCode:
                    return blittableOnly ? null : ActiveXExternalDataCopiers.GetManagedTypeForExternalData(type);
                default:
                    throw new NativeMarshalException(string.Format(CultureInfo.InvariantCulture, "Cannot get CLR type for type code <{0}>.", type.NativeTypeCode));
            }
        }

        /// <summary>
        /// Overridable hook. The default forwards to the runtime library singleton. It is passed as
        /// a delegate to the variant writer and variant unpacker.
        /// </summary>
        protected virtual NativeDataType GetNativeDataTypeFromValriTor(ValriTor valriTor)
        {
            return NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeFromValriTor(valriTor);
        }

        /// <summary>
        /// Overridable hook passed to the variant reader. The default forwards to the runtime
        /// library singleton.
        /// </summary>
        protected virtual void CollectValriTorToNativeDataType(ValriTor valriTor, NativeDataType nativeDataType)
        {
            NativeRuntimeExecutionLibrary.Instance.CollectValriTorToNativeDataType(valriTor, nativeDataType);
        }

        /// <summary>
        /// Maps each checked-in type to one copier. A lock on the dictionary guards every read and
        /// write. The factory runs outside the lock.
        /// </summary>
        private sealed class ThreadSafeCopierCache<TCopier>
        {
            private readonly Dictionary<NativeDataType, TCopier> _cache = new Dictionary<NativeDataType, TCopier>();
            private readonly Func<NativeDataType, TCopier> _createCopier;
            private TdrCache _tdrCache;

            public ThreadSafeCopierCache(Func<NativeDataType, TCopier> createCopier, TdrCache tdrCache)
            {
                _createCopier = createCopier;
                _tdrCache = tdrCache;
            }

            public TCopier GetCopier(NativeDataType nativeType)
            {
                // Rejects both a null type and a type whose TDR pointer is null before anything is
                // checked in.
                if (nativeType == null || nativeType.TdrPointer.IsNull())
                {
                    throw new NativeMarshalException("Type cannot be null.");
                }

                // The returned key, not the caller's instance, is used for lookup, storage and the
                // factory call. Equal types from different callers therefore share one entry.
                var key = _tdrCache.CheckInPermanentType(nativeType);

                TCopier typeCopier;
                lock (_cache)
                {
                    if (_cache.TryGetValue(key, out typeCopier))
                    {
                        return typeCopier;
                    }
                }

                // call create without a lock, since it might call reentrant.  This may cause duplicate construction,
                // but we accept this to avoid lock ordering issues.
                var newCopier = _createCopier(key);
                // Looks up the key again because another thread may have stored a copier while
                // this one was building. In that case the stored copier is returned and the new
                // one is dropped, so every caller sees a single copier per key.
                lock (_cache)
                {
                    if (_cache.TryGetValue(key, out typeCopier))
                    {
                        return typeCopier;
                    }

                    // Add cannot hit a duplicate key here, because the check just above ran under
                    // the same lock.
                    _cache.Add(key, newCopier);
                    return newCopier;
                }
            }
        }
    }
}
