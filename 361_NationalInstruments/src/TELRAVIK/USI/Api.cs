/*
 * Binds functions of the native uUSI library to static extern methods, so the rest of the assembly
 * reaches environments, stores, instances, matrices, containers and bulk data through this one
 * internal class. Native objects cross the boundary only as bare IntPtr handles: results come back
 * as handles, and those handles are passed into further calls. Names, paths and text values are
 * taken as IntPtr rather than string, and usiStringCreateW is the entry point here that turns a
 * .NET string into such a pointer. Every call except usiInit, usiCleanup and usiRelease takes a
 * tUsiStatus by reference for the native side to fill. Nothing in these declarations turns a
 * failed status into an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace TELRAVIK.USI
{
    /// <summary>
    /// The entry points of the native USI library (the uUSI.h interface: environments, stores, instances, containers, bulk
    /// data) as Tdm and AutoInit call them (written new: the tree holds their callers and the header's types, not these
    /// declarations). The native library is not in the tree, so the first call stops with its DllNotFoundException.
    /// </summary>
    internal static class Api
    {
        /// <summary>
        /// The runtime adds the platform's library extension to this name and resolves each export
        /// on the first call of that method, not when the class loads. No EntryPoint is set on any
        /// declaration, so each method name is the export that is looked up, and renaming a method
        /// here raises EntryPointNotFoundException at its first call.
        /// </summary>
        private const string Library = "uUSI";

        /// <summary>
        /// Cdecl means the caller removes the arguments from the stack, and it has to match the
        /// native declarations. On 32-bit x86 a mismatch unbalances the stack, while on x64 there
        /// is one convention and this setting has no effect.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiInit();
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiCleanup();
        /// <summary>
        /// Results are plain IntPtr values and no SafeHandle wraps them, so the runtime never
        /// releases a native object by itself; release happens only through explicit calls such as
        /// this one.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiRelease(IntPtr handle);
        /// <summary>
        /// LPWStr marshals the text as a null-terminated UTF-16 buffer for the duration of the
        /// call. A null string reaches the native side as a null pointer, and what that yields is
        /// decided natively.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiStringCreateW([MarshalAs(UnmanagedType.LPWStr)] string text, ref tUsiStatus status);
        /// <summary>
        /// The returned IntPtr is neither read nor freed by the marshaller, so the caller has to
        /// read the characters from that address explicitly.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiStringCStrW(IntPtr usiString, ref tUsiStatus status);
        /// <summary>
        /// Unlike usiRelease, this free call reports its outcome through a status.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiStringFree(IntPtr usiString, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiCreateContainer(ref tUsiStatus status);
        /// <summary>
        /// Container sizes and indices are 32-bit unsigned throughout, unlike the 64-bit bulk
        /// indices further down.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint usiContainerSize(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern tUsiType usiContainerGetType(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiContainerChangeType(IntPtr container, tUsiType type, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiContainerClear(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiContainerResize(IntPtr container, uint size, ref tUsiStatus status);
        /// <summary>
        /// Each C# return type has the width named in the export: Int8 is sbyte, UInt8 is byte,
        /// Float32 is float and Float64 is double. A wrongly typed declaration would read the
        /// returned value with the wrong width.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern sbyte usiContainerGetScalarInt8(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern short usiContainerGetScalarInt16(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int usiContainerGetScalarInt32(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long usiContainerGetScalarInt64(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern byte usiContainerGetScalarUInt8(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ushort usiContainerGetScalarUInt16(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint usiContainerGetScalarUInt32(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ulong usiContainerGetScalarUInt64(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern float usiContainerGetScalarFloat32(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern double usiContainerGetScalarFloat64(IntPtr container, ref tUsiStatus status);
        /// <summary>
        /// String values go in and out as IntPtr, so they use the same pointer form as
        /// usiStringCreateW and usiStringCFreeW.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetScalarString(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiContainerSetScalarString(IntPtr container, IntPtr value, ref tUsiStatus status);
        /// <summary>
        /// These array getters return only a start address and no length. The element count has to
        /// come from a separate call before any element is read.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayInt8(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayInt16(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayInt32(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayInt64(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayUInt8(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayUInt16(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayUInt32(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayUInt64(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayFloat32(IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetArrayFloat64(IntPtr container, ref tUsiStatus status);
        /// <summary>
        /// Passing ref values[0] gives the native side the address of the first element. For
        /// double, int and long the array is pinned for the call only, and count says how many
        /// elements follow: for a three-element array, pass ref values[0] and 3. With an empty
        /// array, values[0] throws IndexOutOfRangeException before the native call is made.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiContainerSetArrayFloat64(IntPtr container, ref double values, uint count, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiContainerSetArrayInt32(IntPtr container, ref int values, uint count, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiContainerSetArrayInt64(IntPtr container, ref long values, uint count, ref tUsiStatus status);
        /// <summary>
        /// The tUsiTime struct's field order and sizes have to match the native layout, because the
        /// native side reads count structs in a row from this address.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiContainerSetArrayTime(IntPtr container, ref tUsiTime values, uint count, ref tUsiStatus status);
        /// <summary>
        /// The index is a 32-bit unsigned container position, like the sizes returned by
        /// usiContainerSize.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiContainerGetStringByIndex(IntPtr container, uint index, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiContainerSetStringByIndex(IntPtr container, uint index, IntPtr value, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern tUsiType usiBulkGetType(IntPtr bulk, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiBulkGetValues(IntPtr bulk, ref tUsiStatus status);
        /// <summary>
        /// Skip and count are 64-bit, so a subset can be requested anywhere in a bulk whose length
        /// only usiBulkSize64 can report.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiBulkGetValuesSubset(IntPtr bulk, ulong skip, ulong count, ref tUsiStatus status);
        /// <summary>
        /// These per-element setters pass the value directly and address it with a 64-bit index, so
        /// no container is needed for a single value.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiBulkScalarSetScalarFloat64(IntPtr bulk, ulong index, double value, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiBulkScalarSetScalarInt32(IntPtr bulk, ulong index, int value, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiBulkScalarSetScalarString(IntPtr bulk, ulong index, IntPtr value, ref tUsiStatus status);
        /// <summary>
        /// Here tUsiTime goes by value, while usiContainerSetArrayTime takes it by reference as the
        /// start of an array.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiBulkScalarSetScalarTime(IntPtr bulk, ulong index, tUsiTime value, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiBulkSetRetrievalType(IntPtr bulk, tUsiType type, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiBulkSetUnitString(IntPtr bulk, IntPtr unit, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiBulkSetValues(IntPtr bulk, IntPtr container, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiBulkSetValuesSubset(IntPtr bulk, ulong offset, IntPtr container, ref tUsiStatus status);
        /// <summary>
        /// A uint count tops out at 4294967295, so a bulk with 5,000,000,000 values can only be
        /// reported correctly by usiBulkSize64 below.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint usiBulkSize(IntPtr bulk, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ulong usiBulkSize64(IntPtr bulk, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern tUsiType usiEntityGetAttributeType(IntPtr entity, IntPtr attributeName, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiEntityListAttributes(IntPtr entity, ref tUsiStatus status);
        /// <summary>
        /// Resource, store type, parameter and the reserved argument are all raw pointers, so the
        /// compiler cannot tell which IntPtr goes in which place. Their order has to follow the
        /// native signature exactly.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiEnvironmentConnectParameter(IntPtr environment, IntPtr resource, IntPtr storeType, IntPtr parameter, IntPtr reserved, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiEnvironmentConnectStoreName(IntPtr environment, IntPtr storeName, IntPtr reserved, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiEnvironmentSetParameter(IntPtr environment, IntPtr parameter, IntPtr value, ref tUsiStatus status);
        /// <summary>
        /// The client id and version are passed as 32-bit unsigned values, and the name as a
        /// pointer like every other text argument.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiGetEnvironment(uint clientId, IntPtr name, uint version, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiInstListGetAt(IntPtr instanceList, uint index, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint usiInstListSize(IntPtr instanceList, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiInstanceCreateChild(IntPtr instance, IntPtr name, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiInstanceCreateInstAttr(IntPtr instance, IntPtr name, tUsiType type, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiInstanceGetBulk(IntPtr instance, IntPtr name, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiInstanceGetInstanceAttributes(IntPtr instance, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiInstanceGetStore(IntPtr instance, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiInstanceGetTypedMatrix(IntPtr instance, uint matrixType, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiMatrixCreateChannel(IntPtr matrix, IntPtr name, tUsiType type, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiMatrixGetBulk(IntPtr matrix, IntPtr channel, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiMatrixSetProperty(IntPtr matrix, uint property, int value, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiModelGetEntityOfInstance(IntPtr model, IntPtr instance, ref tUsiStatus status);
        /// <summary>
        /// The list and single-instance lookups take the same node-and-path pair and differ only in
        /// what comes back: a list handle, read with usiInstListSize and usiInstListGetAt, or one
        /// instance handle.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiNodeGetInstList(IntPtr node, IntPtr path, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiNodeGetInstance(IntPtr node, IntPtr path, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiNodeGetScalarString(IntPtr node, IntPtr path, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiNodeGetValue(IntPtr node, IntPtr path, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiNodeSetScalarString(IntPtr node, IntPtr path, IntPtr value, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void usiStoreCommitTransaction(IntPtr store, ref tUsiStatus status);
        /// <summary>
        /// The entity name is a pointer like every other text argument, and the new instance comes
        /// back as a handle.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiStoreCreateInstanceByEntityName(IntPtr store, IntPtr entityName, ref tUsiStatus status);
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr usiStoreGetModel(IntPtr store, ref tUsiStatus status);
    }
}
