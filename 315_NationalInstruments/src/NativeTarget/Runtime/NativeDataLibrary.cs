/*
 * Wraps the data entry points of a loaded native library as typed delegates. Each method fetches
 * its delegate by name through EntryPoint, which loads it once and caches it for later calls, and
 * passes it the TdrPointer of a NativeDataType. A returned TdrPointer is given back wrapped in a
 * new NativeDataType bound to this library. A returned UTF-8 pointer goes through Utf8Marshaler,
 * and a native array of pointers is read one slot at a time with Marshal.ReadIntPtr. Calls that
 * return a RuntimeErrorCode throw through ThrowIfError, and flattened bytes the runtime allocates
 * are copied out and freed by TakeBytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using NationalInstruments.NativeTarget.Runtime.Marshaling;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The data half of the native NCG library: native type descriptors (TDRs), native data buffers, variants and
    /// paths. Every call goes to the entry point of the same name in the loaded library (native code, loaded through
    /// <see cref="NcgLibrary.NativeInstance"/>; written here from the callers, the library itself is not in the
    /// tree). The entry-point names follow the library's NCG prefix; the memory-manager calls keep their DS names.
    /// </summary>
    public class NativeDataLibrary : NcgLibrary
    {
        /// <summary>The attribute of a VI refnum type that holds its number of connector pane elements.</summary>
        public const string NumberOfElementsName = "Elements";

        /// <summary>The attribute of a VI refnum type that holds its flags.</summary>
        public const string FlagsAttributeName = "Flags";

        /// <summary>The attribute of a VI refnum type that holds its connector pane pattern.</summary>
        public const string PatternAttributeName = "Pattern";

        /// <summary>The attribute of a connector pane parameter that holds its index.</summary>
        public const string IndexAttributeName = "Index";

        /// <summary>The attribute of a connector pane parameter that holds its position in the parameter table.</summary>
        public const string PtabAttributeName = "Ptab";

        /// <summary>
        /// The kind of a native measurement (waveform, time stamp, digital) data type.
        /// </summary>
        public enum MeasurementDataFlavor
        {
#pragma warning disable 1591
            /// <summary>
            /// The values are implicit, from 0 (Timestamp) to 14 (DigitalTable), and
            /// GetMeasurementDataFlavor casts the native integer straight to this enum, so
            /// inserting or reordering members changes what every native number means.
            /// </summary>
            Timestamp,
            UniformFloat32Waveform,
            UniformFloat64Waveform,
            UniformComplex64Waveform,
            UniformComplex128Waveform,
            UniformInt8Waveform,
            UniformInt16Waveform,
            UniformInt32Waveform,
            UniformInt64Waveform,
            UniformUInt8Waveform,
            UniformUInt16Waveform,
            UniformUInt32Waveform,
            UniformUInt64Waveform,
            DigitalWaveform,
            DigitalTable,
#pragma warning restore 1591
        }

        /// <summary>
        /// The kind of a native refnum type; the values are those of <see cref="RefnumKind"/>, which numbers the same
        /// native kinds.
        /// </summary>
        public enum RefnumFlavor
        {
#pragma warning disable 1591
            /// <summary>
            /// Each value is taken from RefnumKind rather than written out, so the cast in
            /// GetRefnumFlavor is right only as long as RefnumKind numbers the kinds as the native
            /// side does.
            /// </summary>
            GenericRefnumKind = RefnumKind.GenericRefnum,
            DataLogRefnumKind = RefnumKind.DataLogRefnum,
            ByteStreamRefnumKind = RefnumKind.ByteStreamRefnum,
            DeviceRefnumKind = RefnumKind.DeviceRefnum,
            OccurRefnumKind = RefnumKind.OccurRefnum,
            TcpNetConnRefnumKind = RefnumKind.TcpNetConnRefnum,
            OldVisaRefnumKind = RefnumKind.OldVisaRefnum,
            AutoRefnumKind = RefnumKind.AutoRefnum,
            LabVIEWObjectRefnumKind = RefnumKind.LVObjRefnum,
            MenuRefnumKind = RefnumKind.MenuRefnum,
            OldIviRefnumKind = RefnumKind.OldIviRefnum,
            DataSocketRefnumKind = RefnumKind.DataSocketRefnum,
            VisaRefnumKind = RefnumKind.VisaRefnum,
            IviRefnumKind = RefnumKind.IviRefnum,
            UdpNetConnRefnumKind = RefnumKind.UdpNetConnRefnum,
            NotifierRefnumKind = RefnumKind.NotifierRefnum,
            QueueRefnumKind = RefnumKind.QueueRefnum,
            IrdaNetConnRefnumKind = RefnumKind.IrdaNetConnRefnum,
            GenClassRefnumKind = RefnumKind.GenClassRefnum,
            GenClassTagRefnumKind = RefnumKind.GenClassTagRefnum,
            DaqmxRefnumKind = RefnumKind.DaqMxRefnum,
            UnusedRefnumKind = RefnumKind.Unused1Refnum,
            GenClassTagFlattenRefnumKind = RefnumKind.GenClassTagFlattenRefnum,
            UDClassInstanceRefnumKind = RefnumKind.UDClassInstanceRefnum,
            /// <summary>
            /// This shares its value with UDClassInstanceRefnumKind, so a switch over the enum can
            /// name only one of the two, and formatting that value may print either name.
            /// </summary>
            UDClassInstRefnumKind = RefnumKind.UDClassInstanceRefnum,
            // Named by 313's refnum execution helpers (event registration, .NET and data value references).
            EventRegistrationRefnumKind = RefnumKind.EventRegistrationReference,
            DotNetRefnumKind = RefnumKind.DotNetReference,
            DataValueRefnumKind = RefnumKind.DataValRefnum,
            // A VI reference (313's CoreRefnumNativeExecutionHelper): no native refnum kind numbers it, so it takes the first value past them.
            VIRef = RefnumKind.NumRefnumKind,
            // A UDR class's refnum flavors (351's UDR native execution helper; the kind where RefnumKind names one, else the next free value).
            ClassTypedef = RefnumKind.ClassTypedef,
            ClassTypeUdref = RefnumKind.ClassTypeUDRef,
            /// <summary>
            /// This is defined from VIRef, so it is RefnumKind.NumRefnumKind plus one and moves
            /// whenever NumRefnumKind moves.
            /// </summary>
            ClassTypeRef = VIRef + 1,
#pragma warning restore 1591
        }

        /// <summary>
        /// The kind of a native path (the memory manager's path types).
        /// </summary>
        public enum NativePathType
        {
#pragma warning disable 1591
            /// <summary>
            /// The numbers are explicit because ReadNativePath casts the native integer to this
            /// enum and WriteNativePath passes (int)pathType back.
            /// </summary>
            AbsolutePath = 0,
            RelativePath = 1,
            NotAPath = 2,
            UncPath = 3,
#pragma warning restore 1591
        }

        /// <summary>
        /// How one dimension of a native array is sized.
        /// </summary>
        public enum ArrayType
        {
#pragma warning disable 1591
            /// <summary>
            /// The values are implicit (Variable 0, Bounded 1, Fixed 2) and are marshaled as the
            /// int field of DimInfo, so their order has to stay as the native side numbers them.
            /// </summary>
            Variable,
            Bounded,
            Fixed,
#pragma warning restore 1591
        }

        /// <summary>
        /// One dimension of a native array type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DimInfo
        {
            /// <summary>How the dimension is sized.</summary>
            public ArrayType ArrayType;

            /// <summary>The size (the bound of a bounded dimension), 0 for a variable one.</summary>
            public int DimSize;
        }

        /// <summary>
        /// The encoding of a native fixed-point type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FixedPointInfo
        {
            /// <summary>Whether the values are signed.</summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool IsSigned;

            /// <summary>The bits left of the binary point (the integer word length).</summary>
            public int LeftBits;

            /// <summary>The bits right of the binary point.</summary>
            public int RightBits;

            /// <summary>Whether the values carry an overflow status.</summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool IncludeOverflow;
        }

        /// <summary>
        /// Every method shares this cache of loaded delegates, keyed by entry-point name. A name is
        /// stored with the delegate type first asked for, so asking for the same name with a
        /// different T fails the cast in EntryPoint with an InvalidCastException.
        /// </summary>
        private readonly Dictionary<string, Delegate> _entryPoints = new Dictionary<string, Delegate>();
        /// <summary>
        /// Dictionary is not safe for concurrent writes, so every lookup and insert in EntryPoint
        /// takes this lock.
        /// </summary>
        private readonly object _entryPointsLock = new object();

        /// <summary>
        /// Loads the library of a kind, in the current UI language.
        /// </summary>
        public NativeDataLibrary(NcgLibraryKind kind)
            : base(kind, CultureInfo.CurrentUICulture.Name)
        {
        }

        /// <summary>
        /// Gets the entry point of a name, loading it on first use.
        /// </summary>
        protected T EntryPoint<T>(string name) where T : class
        {
            // The lookup, the load and the insert all happen under the lock, so two threads asking
            // for a new name load it only once. The native call itself runs after EntryPoint
            // returns, outside the lock.
            lock (_entryPointsLock)
            {
                if (!_entryPoints.TryGetValue(name, out var entryPoint))
                {
                    // If T is not a delegate type, this cast throws InvalidCastException before
                    // anything is stored, so a failed load leaves no cache entry.
                    entryPoint = (Delegate)(object)NativeInstance.LoadFunction<T>(name);
                    _entryPoints[name] = entryPoint;
                }
                // A name's second and later calls skip LoadFunction and return the cached delegate
                // as T.
                return (T)(object)entryPoint;
            }
        }

        /// <summary>
        /// Each call makes a new wrapper, so two calls that return the same native type give two
        /// distinct NativeDataType objects.
        /// </summary>
        private NativeDataType Wrap(TdrPointer tdr) => new NativeDataType(tdr, this);

        #region Types

        public NativeTypeCode GetNativeDataTypeTypeCode(NativeDataType type) => EntryPoint<TdrToTypeCode>("NCGGetNativeDataTypeTypeCode")(type.TdrPointer);

        /// <summary>
        /// The native integer is cast without a range check, so an unknown number becomes an
        /// unnamed enum value rather than an exception. GetRefnumFlavor and GetExternalDataTypeKind
        /// behave the same way.
        /// </summary>
        public MeasurementDataFlavor GetMeasurementDataFlavor(NativeDataType type) => (MeasurementDataFlavor)EntryPoint<TdrToInt>("NCGGetMeasurementDataFlavor")(type.TdrPointer);

        public RefnumFlavor GetRefnumFlavor(NativeDataType type) => (RefnumFlavor)EntryPoint<TdrToInt>("NCGGetRefnumFlavor")(type.TdrPointer);

        public ExternalDataTypeKind GetExternalDataTypeKind(NativeDataType type) => (ExternalDataTypeKind)EntryPoint<TdrToInt>("NCGGetExternalDataTypeKind")(type.TdrPointer);

        public int GetNativeDataTypeArrayRank(NativeDataType type) => EntryPoint<TdrToInt>("NCGGetNativeDataTypeArrayRank")(type.TdrPointer);

        public int GetNativeDataSize(NativeDataType type) => EntryPoint<TdrToInt>("NCGGetNativeDataSize")(type.TdrPointer);

        /// <summary>
        /// The native int is reinterpreted as unsigned; in an unchecked context a native -1 comes
        /// back as 4294967295.
        /// </summary>
        public uint GetNativeDataTypeNumberOfElements(NativeDataType type) => (uint)EntryPoint<TdrToInt>("NCGGetNativeDataTypeNumberOfElements")(type.TdrPointer);

        /// <summary>
        /// The offset goes to the native side unchanged, and its result is returned as is.
        /// </summary>
        public long GetNativeDataSpaceAlignmentOffset(NativeDataType type, long offset) => EntryPoint<AlignmentOffset>("NCGGetNativeDataSpaceAlignmentOffset")(type.TdrPointer, offset);

        public IntPtr GetNativeDataTypeKey(NativeDataType type) => EntryPoint<TdrToPointer>("NCGGetNativeDataTypeKey")(type.TdrPointer);

        /// <summary>
        /// Any nonzero native result counts as true, and HasTypedef reads its result the same way.
        /// </summary>
        public bool IsDataValueReferenceExternal(NativeDataType type) => EntryPoint<TdrToInt>("NCGIsDataValueReferenceExternal")(type.TdrPointer) != 0;

        public bool HasTypedef(NativeDataType type) => EntryPoint<TdrToInt>("NCGHasTypedef")(type.TdrPointer) != 0;

        /// <summary>
        /// Only the text is copied into a managed string; this method does not free the returned
        /// pointer.
        /// </summary>
        public string GetNativeDataTypeName(NativeDataType type) => Utf8Marshaler.NativeToString(EntryPoint<TdrToPointer>("NCGGetNativeDataTypeName")(type.TdrPointer));

        public void GetRefnumTypeAndClassNames(NativeDataType type, out string typeName, out string className)
        {
            // Both names come back through out pointers from a single native call, and each is
            // then converted on its own.
            EntryPoint<RefnumNamesDelegate>("NCGGetRefnumTypeAndClassNames")(type.TdrPointer, out var typeNamePointer, out var classNamePointer);
            typeName = Utf8Marshaler.NativeToString(typeNamePointer);
            className = Utf8Marshaler.NativeToString(classNamePointer);
        }

        public string GetTypedefName(NativeDataType type) => Utf8Marshaler.NativeToString(EntryPoint<TdrToPointer>("NCGGetTypedefName")(type.TdrPointer));

        public string GetNativeDataTypeAssemblyQualifiedName(NativeDataType type) => Utf8Marshaler.NativeToString(EntryPoint<TdrToPointer>("NCGGetNativeDataTypeAssemblyQualifiedName")(type.TdrPointer));

        public NativeDataType GetNativeDataTypeElementType(NativeDataType type, uint index) => Wrap(EntryPoint<ElementType>("NCGGetNativeDataTypeElementType")(type.TdrPointer, index));

        public NativeDataType GetArrayTypeFromSubArrayType(NativeDataType type) => Wrap(EntryPoint<TdrToTdr>("NCGGetArrayTypeFromSubArrayType")(type.TdrPointer));

        public NativeDataType GetStringTypeFromSubStringType(NativeDataType type) => Wrap(EntryPoint<TdrToTdr>("NCGGetStringTypeFromSubStringType")(type.TdrPointer));

        public NativeDataType CopyNativeDataType(NativeDataType type) => Wrap(EntryPoint<TdrToTdr>("NCGCopyNativeDataType")(type.TdrPointer));

        /// <summary>
        /// Unlike the other type methods, this takes a raw TdrPointer rather than a NativeDataType.
        /// </summary>
        public void DeleteNativeType(TdrPointer tdr) => EntryPoint<TdrAction>("NCGDeleteNativeType")(tdr);

        public FixedPointInfo GetFixedPointInfo(NativeDataType type)
        {
            // The native side fills the struct in place, and its two bools are read as one byte
            // each, as FixedPointInfo's MarshalAs attributes require.
            EntryPoint<GetFixedPointInfoDelegate>("NCGGetFixedPointInfo")(type.TdrPointer, out var info);
            return info;
        }

        public DimInfo[] GetArrayInfo(NativeDataType type, out NativeDataType elementType)
        {
            // The array is sized from the rank before the native call, and a negative rank gives
            // an empty array. For rank 2, two DimInfo slots are passed with length 2, and the
            // [Out] attribute on the signature copies the filled entries back.
            var dimInfos = new DimInfo[Math.Max(GetNativeDataTypeArrayRank(type), 0)];
            EntryPoint<GetArrayInfoDelegate>("NCGGetArrayInfo")(type.TdrPointer, dimInfos, dimInfos.Length, out var elementTdr);
            elementType = Wrap(elementTdr);
            return dimInfos;
        }

        public string[] GetEnumInfo(NativeDataType type)
        {
            // The count is fetched first; a negative count gives an empty array, and no label is
            // requested.
            var count = EntryPoint<TdrToInt>("NCGGetEnumCount")(type.TdrPointer);
            var labels = new string[Math.Max(count, 0)];
            for (int i = 0; i < labels.Length; i++)
            {
                // Each label needs its own native call with its index, so an enum of n labels
                // costs n + 1 calls.
                labels[i] = Utf8Marshaler.NativeToString(EntryPoint<ElementName>("NCGGetEnumLabel")(type.TdrPointer, (uint)i));
            }
            return labels;
        }

        public NativeDataType UnflattenNativeDataType(NativeLVContext context, byte[] flattenedType)
        {
            // The whole array is passed with its length, so a null array throws before the native
            // call is reached.
            return Wrap(EntryPoint<UnflattenTypeDelegate>("NCGUnflattenNativeDataType")(context, flattenedType, flattenedType.Length));
        }

        /// <summary>
        /// Flattens a type (not as a variant) into bytes.
        /// </summary>
        public byte[] FlattenNativeDataType(NativeLVContext context, NativeDataType type)
        {
            // ThrowIfError runs before TakeBytes, so on a native error nothing is copied and the
            // returned pointer is not freed here.
            EntryPoint<FlattenTypeDelegate>("NCGFlattenNativeDataType")(context, type.TdrPointer, out var size, out var flattened).ThrowIfError("NCGFlattenNativeDataType");
            return TakeBytes(flattened, size);
        }

        /// <summary>
        /// Flattens a type into the bytes of a typed variant, in the form of an application's major version.
        /// </summary>
        public byte[] FlattenNativeDataTypeAsVariant(NativeLVContext context, NativeDataType type, int majorApplicationVersion)
        {
            // The version number goes to the native side unchanged; the error and copy steps are
            // the same as in FlattenNativeDataType.
            EntryPoint<FlattenTypeAsVariantDelegate>("NCGFlattenNativeDataTypeAsVariant")(context, type.TdrPointer, majorApplicationVersion, out var size, out var flattened).ThrowIfError("NCGFlattenNativeDataTypeAsVariant");
            return TakeBytes(flattened, size);
        }

        public NativeDataType ExtractNativeDataTypeFromFlattenedVariant(NativeLVContext context, byte[] flattenedVariant)
        {
            // This uses the same signature as UnflattenNativeDataType, with the variant's bytes in
            // place of the type's bytes.
            return Wrap(EntryPoint<UnflattenTypeDelegate>("NCGExtractNativeDataTypeFromFlattenedVariant")(context, flattenedVariant, flattenedVariant.Length));
        }

        /// <summary>
        /// Makes the native type of a JSON-encoded flat type descriptor in a context (types such as .NET refnums need a valid one).
        /// </summary>
        public NativeDataType CreateNativeDataTypeFromJsonFlatTdrWithContext(string jsonEncodedTdr, string topLevelTypeName, NativeLVContext context)
        {
            // Both strings are marshaled as UTF-8 by the JsonTypeDelegate signature.
            return Wrap(EntryPoint<JsonTypeDelegate>("NCGCreateNativeDataTypeFromJsonFlatTdrWithContext")(jsonEncodedTdr, topLevelTypeName, context));
        }

        /// <summary>
        /// Copies bytes the runtime allocated into a managed array and frees them.
        /// </summary>
        private byte[] TakeBytes(IntPtr data, uint size)
        {
            // The array is sized before the null check, so a null data pointer with a size of 16
            // gives sixteen zero bytes rather than an empty array.
            var bytes = new byte[size];
            if (data != IntPtr.Zero)
            {
                Marshal.Copy(data, bytes, 0, bytes.Length);
                // The free comes after the copy; reversing the two would copy from memory that has
                // already been released.
                DSDisposePointer(data);
            }
            return bytes;
        }

        #endregion

        #region Data

        /// <summary>
        /// The bool crosses as a single byte, per the U1 marshaling on AllocateDelegate.
        /// </summary>
        public IntPtr AllocateTdrDataBuffer(NativeDataType type, bool initializeToDefault) => EntryPoint<AllocateDelegate>("NCGAllocateTdrDataBuffer")(type.TdrPointer, initializeToDefault);

        public void UnflattenDataToTdrDataPointer(byte[] data, int length, int offset, NativeDataType type, IntPtr dataPointer)
        {
            // The length and offset go to the native side as given; a nonzero error code throws,
            // named after this entry point.
            EntryPoint<UnflattenDataDelegate>("NCGUnflattenDataToTdrDataPointer")(data, length, offset, type.TdrPointer, dataPointer).ThrowIfError("NCGUnflattenDataToTdrDataPointer");
        }

        /// <summary>
        /// The copy comes back through the out parameter from the native side; it is not wrapped or
        /// tracked here.
        /// </summary>
        public void CopyNativeData(NativeDataType type, IntPtr data, out IntPtr copy) => EntryPoint<CopyDataDelegate>("NCGCopyNativeData")(type.TdrPointer, data, out copy);

        public void CopyNativeSubArrayToArray(NativeDataType type, IntPtr data, out IntPtr copy) => EntryPoint<CopyDataDelegate>("NCGCopyNativeSubArrayToArray")(type.TdrPointer, data, out copy);

        public void CopyNativeSubStringToString(NativeDataType type, IntPtr data, out IntPtr copy) => EntryPoint<CopyDataDelegate>("NCGCopyNativeSubStringToString")(type.TdrPointer, data, out copy);

        public void DeflateNativeData(NativeDataType type, IntPtr data) => EntryPoint<TdrDataAction>("NCGDeflateNativeData")(type.TdrPointer, data);

        /// <summary>Releases what a buffer of the type holds and fills it with the type's default data again (the inflate
        /// entry point 313's TDMS interop loads).</summary>
        public void ResetToNativeDefaultData(NativeDataType type, IntPtr data)
        {
            // Deflation must come first, so the inflate step writes default data into a buffer
            // whose old contents have already been released.
            DeflateNativeData(type, data);
            EntryPoint<TdrDataAction>("NCGInflateDefaultData")(type.TdrPointer, data);
        }

        /// <summary>
        /// DSNewHandle and DSNewPointer share one signature but call different entry points,
        /// DSNewHandle and DSNewPtr.
        /// </summary>
        public IntPtr DSNewHandle(UIntPtr size) => EntryPoint<NewHandleDelegate>("DSNewHandle")(size);

        public void DSDisposeHandle(IntPtr handle) => EntryPoint<PointerAction>("DSDisposeHandle")(handle);

        /// <summary>
        /// The entry point is named DSDisposePtr, not the method's name; TakeBytes frees
        /// runtime-allocated bytes through this method.
        /// </summary>
        public void DSDisposePointer(IntPtr pointer) => EntryPoint<PointerAction>("DSDisposePtr")(pointer);

        public IntPtr DSNewPointer(UIntPtr size) => EntryPoint<NewHandleDelegate>("DSNewPtr")(size);

        public UIntPtr DSGetHandleSize(IntPtr handle) => EntryPoint<HandleSizeDelegate>("DSGetHandleSize")(handle);

        /// <summary>
        /// Resizes a handle of the runtime's memory manager; a failure to grow it is reported as out of memory.
        /// </summary>
        public void DSSetHandleSize(IntPtr handle, UIntPtr size)
        {
            // Any nonzero status is treated as failure, and the native code is not carried into
            // the exception.
            if (EntryPoint<SetHandleSizeDelegate>("DSSetHandleSize")(handle, size) != 0)
            {
                throw new OutOfMemoryException();
            }
        }

        public void ReadNativePath(IntPtr buffer, out NativePathType pathType, out string[] components)
        {
            var read = EntryPoint<ReadPathDelegate>("NCGReadNativePath");
            read(buffer, out var type, out var count, out var componentPointers);
            // The native integer is cast unchecked, so a number outside NativePathType becomes an
            // unnamed value.
            pathType = (NativePathType)type;
            components = new string[Math.Max(count, 0)];
            for (int i = 0; i < components.Length; i++)
            {
                // The components pointer is read as an array of pointers, each IntPtr.Size wide;
                // on a 64-bit process the third component's pointer is at byte offset 16. The
                // pointers are not freed here.
                components[i] = Utf8Marshaler.NativeToString(Marshal.ReadIntPtr(componentPointers, i * IntPtr.Size));
            }
        }

        public void WriteNativePath(IntPtr buffer, NativePathType pathType, IList<string> components)
        {
            // A null list becomes an empty array, so the native side then receives a count of 0.
            var array = new string[components?.Count ?? 0];
            components?.CopyTo(array, 0);
            // The strings are marshaled as an array of UTF-8 string pointers, and its length is
            // passed as the count.
            EntryPoint<WritePathDelegate>("NCGWriteNativePath")(buffer, (int)pathType, array, array.Length);
        }

        /// <summary>
        /// The name is marshaled as UTF-8 and comes back as a number. WriteNameRefObj writes that
        /// number, and ExtractNameFromRefObj and UseEnregisteredName read it back.
        /// </summary>
        public uint EnregisterName(string name) => EntryPoint<EnregisterNameDelegate>("NCGEnregisterName")(name);

        public void WriteNameRefObj(IntPtr buffer, TdrPointer tdr, uint name) => EntryPoint<WriteNameRefObjDelegate>("NCGWriteNameRefObj")(buffer, tdr, name);

        /// <summary>
        /// Only the number is read; the callback decides what to do with it and supplies the
        /// result.
        /// </summary>
        public T ExtractNameFromRefObj<T>(IntPtr buffer, Func<uint, T> useName) => useName(EntryPoint<PointerToUInt>("NCGExtractNameFromRefObj")(buffer));

        /// <summary>
        /// The name is converted to a managed string before the callback runs, so the callback
        /// never sees the native pointer.
        /// </summary>
        public T UseEnregisteredName<T>(uint name, Func<string, T> useName) => useName(Utf8Marshaler.NativeToString(EntryPoint<UIntToPointer>("NCGGetEnregisteredName")(name)));

        /// <summary>
        /// This passes TdrPointer.NullTdr where AllocateCookieForClassData passes a caller's type;
        /// the two calls go to different entry points.
        /// </summary>
        internal ClassDataMagicCookie AllocateCookieForClassDataItem(IntPtr buffer) => EntryPoint<AllocateCookieDelegate>("NCGAllocateCookieForClassDataItem")(buffer, TdrPointer.NullTdr);

        internal ClassDataMagicCookie AllocateCookieForClassData(IntPtr buffer, TdrPointer tdr) => EntryPoint<AllocateCookieDelegate>("NCGAllocateCookieForClassData")(buffer, tdr);

        internal string GetClassNameFromCookie(ClassDataMagicCookie cookie) => Utf8Marshaler.NativeToString(EntryPoint<CookieToPointer>("NCGGetClassNameFromCookie")(cookie));

        internal void ReleaseClassDataCookie(ClassDataMagicCookie cookie) => EntryPoint<CookieAction>("NCGReleaseClassDataCookie")(cookie);

        #endregion

        #region Variants

        public IntPtr CreateVariant() => EntryPoint<CreateVariantDelegate>("NCGCreateVariant")();

        /// <summary>
        /// The inner type is returned wrapped, and the data pointer comes back raw through the out
        /// parameter.
        /// </summary>
        public NativeDataType GetInnerTypeAndDataPointerOfVariant(IntPtr variant, out IntPtr dataPointer) => Wrap(EntryPoint<InnerTypeDelegate>("NCGGetInnerTypeAndDataPointerOfVariant")(variant, out dataPointer));

        public void SetVariantInnerTypeAndInflateDefaultData(IntPtr variant, NativeDataType type) => EntryPoint<PointerTdrAction>("NCGSetVariantInnerTypeAndInflateDefaultData")(variant, type.TdrPointer);

        public void GetNamesAndValuePtrsOfVariantAttributes(IntPtr variant, out string[] names, out IntPtr[] valuePointers, out int numberOfAttributes)
        {
            EntryPoint<AttributesDelegate>("NCGGetNamesAndValuePtrsOfVariantAttributes")(variant, out var count, out var namePointers, out var values);
            // A negative count is clamped to 0, and both arrays get that length, so a name and its
            // value share an index.
            numberOfAttributes = Math.Max(count, 0);
            names = new string[numberOfAttributes];
            valuePointers = new IntPtr[numberOfAttributes];
            for (int i = 0; i < numberOfAttributes; i++)
            {
                names[i] = Utf8Marshaler.NativeToString(Marshal.ReadIntPtr(namePointers, i * IntPtr.Size));
                // The value pointers are copied raw. DeallocateCopiedAttributes takes such an
                // array back along with its count.
                valuePointers[i] = Marshal.ReadIntPtr(values, i * IntPtr.Size);
            }
        }

        /// <summary>
        /// The count is passed as given and is not checked against the array's length.
        /// </summary>
        public void DeallocateCopiedAttributes(IntPtr[] valuePointers, int numberOfAttributes) => EntryPoint<PointersAction>("NCGDeallocateCopiedAttributes")(valuePointers, numberOfAttributes);

        public void AddAttributeToVariant(IntPtr variant, IList<string> names, IntPtr[] valuePointers, int numberOfAttributes)
        {
            var array = new string[names?.Count ?? 0];
            names?.CopyTo(array, 0);
            // The names array's length may differ from numberOfAttributes, which goes to the
            // native side unchecked, as does the length of valuePointers.
            EntryPoint<AddAttributesDelegate>("NCGAddAttributeToVariant")(variant, array, valuePointers, numberOfAttributes);
        }

        internal ActiveXVariantInformationStruct GetActiveXVariantInformation(IntPtr variant)
        {
            EntryPoint<GetActiveXVariantDelegate>("NCGGetActiveXVariantInformation")(variant, out var information);
            return information;
        }

        /// <summary>
        /// The struct is passed by ref from the method's own parameter, so any change the native
        /// side makes lands in that copy and does not reach the caller.
        /// </summary>
        internal void SetActiveXVariantInformation(IntPtr variant, ActiveXVariantInformationStruct information) => EntryPoint<SetActiveXVariantDelegate>("NCGSetActiveXVariantInformation")(variant, ref information);

        #endregion

        #region Entry point signatures

        /// <summary>
        /// Every delegate declares Cdecl, so each signature here must match its native entry point
        /// exactly, or the call corrupts the stack or its arguments.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate NativeTypeCode TdrToTypeCode(TdrPointer tdr);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int TdrToInt(TdrPointer tdr);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr TdrToPointer(TdrPointer tdr);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate TdrPointer TdrToTdr(TdrPointer tdr);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void TdrAction(TdrPointer tdr);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate long AlignmentOffset(TdrPointer tdr, long offset);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate TdrPointer ElementType(TdrPointer tdr, uint index);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr ElementName(TdrPointer tdr, uint index);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void RefnumNamesDelegate(TdrPointer tdr, out IntPtr typeName, out IntPtr className);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void GetFixedPointInfoDelegate(TdrPointer tdr, out FixedPointInfo info);
        /// <summary>
        /// The [Out] attribute makes the marshaler copy the filled DimInfo entries back into the
        /// caller's array.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void GetArrayInfoDelegate(TdrPointer tdr, [Out] DimInfo[] dimInfos, int rank, out TdrPointer elementTdr);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate TdrPointer UnflattenTypeDelegate(NativeLVContext context, byte[] flattenedType, int length);
        /// <summary>
        /// The bool is marshaled as one byte instead of the default four-byte form.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr AllocateDelegate(TdrPointer tdr, [MarshalAs(UnmanagedType.U1)] bool initializeToDefault);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate RuntimeErrorCode UnflattenDataDelegate(byte[] data, int length, int offset, TdrPointer tdr, IntPtr dataPointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void CopyDataDelegate(TdrPointer tdr, IntPtr data, out IntPtr copy);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void TdrDataAction(TdrPointer tdr, IntPtr data);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr NewHandleDelegate(UIntPtr size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate UIntPtr HandleSizeDelegate(IntPtr handle);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate RuntimeErrorCode FlattenTypeDelegate(NativeLVContext context, TdrPointer tdr, out uint size, out IntPtr flattened);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate RuntimeErrorCode FlattenTypeAsVariantDelegate(NativeLVContext context, TdrPointer tdr, int majorApplicationVersion, out uint size, out IntPtr flattened);
        /// <summary>
        /// Both strings cross as UTF-8 rather than the platform default encoding.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate TdrPointer JsonTypeDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string jsonEncodedTdr, [MarshalAs(UnmanagedType.LPUTF8Str)] string topLevelTypeName, NativeLVContext context);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void PointerAction(IntPtr pointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int SetHandleSizeDelegate(IntPtr handle, UIntPtr size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint PointerToUInt(IntPtr pointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr UIntToPointer(uint value);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate ClassDataMagicCookie AllocateCookieDelegate(IntPtr buffer, TdrPointer tdr);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr CookieToPointer(ClassDataMagicCookie cookie);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void CookieAction(ClassDataMagicCookie cookie);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void ReadPathDelegate(IntPtr buffer, out int pathType, out int count, out IntPtr components);
        /// <summary>
        /// Each element crosses as a UTF-8 string pointer inside a native array.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void WritePathDelegate(IntPtr buffer, int pathType, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPUTF8Str)] string[] components, int count);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint EnregisterNameDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string name);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void WriteNameRefObjDelegate(IntPtr buffer, TdrPointer tdr, uint name);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr CreateVariantDelegate();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate TdrPointer InnerTypeDelegate(IntPtr variant, out IntPtr dataPointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void PointerTdrAction(IntPtr pointer, TdrPointer tdr);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void AttributesDelegate(IntPtr variant, out int count, out IntPtr names, out IntPtr values);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void PointersAction(IntPtr[] pointers, int count);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void AddAttributesDelegate(IntPtr variant, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPUTF8Str)] string[] names, IntPtr[] values, int count);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void GetActiveXVariantDelegate(IntPtr variant, out ActiveXVariantInformationStruct information);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void SetActiveXVariantDelegate(IntPtr variant, ref ActiveXVariantInformationStruct information);

        #endregion
    }
}
