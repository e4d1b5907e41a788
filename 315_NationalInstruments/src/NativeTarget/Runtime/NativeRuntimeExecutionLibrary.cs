/*
 * Wraps the execution entry points of the native runtime as managed methods. Each method resolves
 * a named export as one of the Cdecl delegate types declared at the end of the class, passes
 * references as uint and strings as UTF-8, and converts the result back to a managed type. Calls
 * that act on running VIs either go through NativeUIThreadDispatcher (synchronously with
 * InvokeIfNecessary, or as a task with InvokeAsync) or call straight through and leave threading
 * to the caller. Array results such as clone lists and call stacks arrive as a count plus a
 * runtime-allocated block, which is copied into managed objects and then handed back to
 * DSDisposePointer. A concurrent map keeps owned copies of native types, keyed by ValriTor.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The execution half of the native runtime library: application contexts, VI references and their execution,
    /// dataspaces, call stacks, events and .NET cookies. The loaded library is a singleton: the first instance of a
    /// derived library (the execution library of the target) becomes <see cref="Instance"/>. Every native call goes to
    /// the entry point of the same name (NCG prefix) in the loaded library; the library itself is not in the tree.
    /// </summary>
    public abstract class NativeRuntimeExecutionLibrary : NativeDataLibrary
    {
        /// <summary>
        /// Set at most once, by the constructor of the first derived library. Later instances still
        /// work but never replace it.
        /// </summary>
        private static NativeRuntimeExecutionLibrary _instance;

        /// <summary>
        /// The managed mapping from NI types to the native types made for them (filled as variants are read).
        /// </summary>
        private readonly ConcurrentDictionary<ValriTor, NativeDataType> _valriTorToNativeDataType = new ConcurrentDictionary<ValriTor, NativeDataType>();

        /// <summary>
        /// Loads the execution library; the first instance becomes <see cref="Instance"/>.
        /// </summary>
        protected NativeRuntimeExecutionLibrary()
            : base(NcgLibraryKind.Execution)
        {
            // CompareExchange writes this only while the field is still null, so two libraries
            // constructed at the same time cannot both become Instance. The one that loses the
            // race is not published anywhere.
            System.Threading.Interlocked.CompareExchange(ref _instance, this, null);
        }

        /// <summary>
        /// Gets the loaded execution library.
        /// </summary>
        /// <exception cref="InvalidOperationException">No execution library has been loaded.</exception>
        public static NativeRuntimeExecutionLibrary Instance => _instance ?? throw new InvalidOperationException("The native runtime execution library is not loaded.");

        /// <summary>Checks that the native runtime execution library is loaded; without it, stops with its not-loaded error (258's data-comms plug-in manager calls it before its native calls).</summary>
        public static void VerifyLoaded() => _ = Instance;

        #region Contexts and references

        /// <summary>
        /// The GUID is marshalled as UTF-8 (see AllocateContextDelegate), and the native context
        /// handle is returned as is.
        /// </summary>
        public NativeLVContext AllocateLVContext(string uniqueGuid) => EntryPoint<AllocateContextDelegate>("NCGAllocateLVContext")(uniqueGuid);

        public void DisposeLVContext(NativeLVContext context) => EntryPoint<ContextAction>("NCGDisposeLVContext")(context);

        /// <summary>
        /// The export returns a pointer to null-terminated UTF-8, which NativeToString reads up to
        /// the terminator. A null pointer becomes a null string.
        /// </summary>
        public string GetComponentPathFromName(NativeLVContext context, string encodedName) => Utf8Marshaler.NativeToString(EntryPoint<ComponentPathDelegate>("NCGGetComponentPathFromName")(context, encodedName));

        /// <summary>
        /// The export returns a plain uint, which is cast to ApplicationReference unchanged.
        /// </summary>
        public ApplicationReference GetApplicationReferenceFromContext(NativeLVContext context) => (ApplicationReference)EntryPoint<ContextToUInt>("NCGGetApplicationReferenceFromContext")(context);

        public VIReference GetVIReference(string runtimeName, int cloneNumber, NativeLVContext context) => (VIReference)EntryPoint<GetVIReferenceDelegate>("NCGGetVIReference")(runtimeName, cloneNumber, context);

        /// <summary>
        /// Every reference crosses the boundary as a uint, and the export's uint result is cast
        /// back to VIReference.
        /// </summary>
        public VIReference GetThisVIReference(VIReference viReference) => (VIReference)EntryPoint<VIToUInt>("NCGGetThisVIReference")((uint)viReference);

        public void CloseVIReference(VIReference viReference) => EntryPoint<VIAction>("NCGCloseVIReference")((uint)viReference);

        /// <summary>
        /// Shares the void(uint) VIAction signature with CloseVIReference, so the component
        /// reference is passed as its uint value.
        /// </summary>
        public void CloseGllReference(ComponentReference component) => EntryPoint<VIAction>("NCGCloseGllReference")((uint)component);

        public void ReleaseClassReference(string runtimeName, NativeLVContext context) => EntryPoint<ReleaseClassDelegate>("NCGReleaseClassReference")(runtimeName, context);

        /// <summary>
        /// Gets the app domain that owns a VI reference (the handle the library was given for that domain); null when
        /// the runtime names none.
        /// </summary>
        public AppDomain GetVIReferenceAppDomain(VIReference viReference)
        {
            // The export returns a GCHandle that has been turned into an IntPtr, or zero.
            var handle = EntryPoint<VIToPointer>("NCGGetVIReferenceAppDomain")((uint)viReference);
            // GCHandle.FromIntPtr rebuilds the handle, and its Target is cast to AppDomain. The
            // handle is not freed here.
            return handle == IntPtr.Zero ? null : (AppDomain)GCHandle.FromIntPtr(handle).Target;
        }

        /// <summary>
        /// Registers the callbacks through which the runtime reports execution state changes, event registrations and
        /// event source data types of the VIs of a context. The caller keeps the delegates alive.
        /// </summary>
        internal void RegisterExecutionCallbacks(NativeLVContext context, ExecutionStateChangedCallback executionStateChanged, EventRegisteredCallback eventRegistered, GetEventSourceDataTypeCallback getEventSourceDataType)
        {
            // The delegates are marshalled to native function pointers, so their signatures must
            // match what the runtime calls.
            EntryPoint<RegisterExecutionCallbacksDelegate>("NCGRegisterExecutionCallbacks")(context, executionStateChanged, eventRegistered, getEventSourceDataType);
        }

        /// <summary>
        /// Unregisters the runtime callbacks of a context (its targets' lifetime), before the context is closed.
        /// </summary>
        public void UnregisterLifetimeCallbacks(NativeLVContext context) => EntryPoint<ContextAction>("NCGUnregisterLifetimeCallbacks")(context);

        /// <summary>
        /// Gets the clones of a VI (by its runtime name) that the runtime holds in a context.
        /// </summary>
        public IEnumerable<CloneVIInfo> GetAllClones(string runtimeName, NativeLVContext context)
        {
            // The runtime fills count and a pointer to count consecutive NativeCloneEntry records.
            EntryPoint<GetAllClonesDelegate>("NCGGetAllClones")(runtimeName, context, out var count, out var entries);
            // A negative count is clamped to zero, which gives an empty array and skips the loop,
            // so entries is never read.
            var clones = new CloneVIInfo[Math.Max(count, 0)];
            // The stride is the marshalled struct size, uint plus int, which is 8 bytes. For
            // example, entry 2 is read at entries + 16.
            var size = Marshal.SizeOf<NativeCloneEntry>();
            for (int i = 0; i < clones.Length; i++)
            {
                var entry = Marshal.PtrToStructure<NativeCloneEntry>(entries + (i * size));
                clones[i] = new CloneVIInfo((VIReference)entry.VIReference, entry.CloneNumber);
            }
            // The block belongs to the runtime's memory manager and is released only after every
            // entry has been copied. A zero pointer is skipped.
            if (entries != IntPtr.Zero)
            {
                DSDisposePointer(entries);
            }
            return clones;
        }

        /// <summary>
        /// Gets the clones of a VI on the runtime's UI thread; none when <paramref name="isMasterStillValid"/> says the master
        /// went away before the list is read there.
        /// </summary>
        public Task<IEnumerable<CloneVIInfo>> GetAllClonesAsync(string runtimeName, NativeLVContext context, Func<bool> isMasterStillValid)
        {
            // The validity check runs inside the lambda, on the UI thread at the moment the work
            // starts, not when the task is queued.
            return NativeUIThreadDispatcher.InvokeAsync(
                PlatformDispatcherPriority.Normal,
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () => isMasterStillValid() ? GetAllClones(runtimeName, context) : Enumerable.Empty<CloneVIInfo>(),
                CancellationToken.None);
        }

        /// <summary>
        /// The field order and types must match the native record, because PtrToStructure reads it
        /// byte for byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NativeCloneEntry
        {
            public uint VIReference;
            public int CloneNumber;
        }

        /// <summary>
        /// Registers the callbacks through which the runtime reports the execution errors and test-set changes of the VIs of a
        /// context. The caller keeps the delegates alive.
        /// </summary>
        public void RegisterTargetCallbacks(NativeLVContext context, ReportExecutionErrorCallback reportExecutionError, AddedToTestSetCallback addedToTestSet, RemovedFromTestSetCallback removedFromTestSet)
        {
            EntryPoint<RegisterTargetCallbacksDelegate>("NCGRegisterTargetCallbacks")(context, reportExecutionError, addedToTestSet, removedFromTestSet);
        }

        /// <summary>
        /// Both the open and the conversion of the result to VIReference run on the native UI
        /// thread. The flags are passed as their uint value.
        /// </summary>
        internal Task<VIReference> OpenVIFromComponentAsync(NativeLVContext context, ComponentReference component, string viName, OpenVIReferenceFlags options)
        {
            return NativeUIThreadDispatcher.InvokeAsync(
                PlatformDispatcherPriority.Normal,
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () => (VIReference)EntryPoint<OpenVIDelegate>("NCGOpenVIFromComponent")(context, (uint)component, viName, (uint)options),
                CancellationToken.None);
        }

        #endregion

        #region Execution

        /// <summary>
        /// Calls the export on the current thread with no dispatching. GetExecutionState is the
        /// variant that routes the call through the UI thread dispatcher.
        /// </summary>
        public ExecutionState GetExecutionStateFromUIThread(VIReference viReference) => (ExecutionState)EntryPoint<VIToInt>("NCGGetExecutionState")((uint)viReference);

        public ExecutionState GetExecutionState(VIReference viReference)
        {
            // Starts as default(ExecutionState) and is assigned inside the closure. The value
            // returned is whatever the lambda has stored by the time InvokeIfNecessary returns.
            var state = default(ExecutionState);
            NativeUIThreadDispatcher.InvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, () => state = GetExecutionStateFromUIThread(viReference), nameof(GetExecutionState));
            return state;
        }

        /// <summary>
        /// Run, abort, panel visibility and purge all go through InvokeOnNativeUIThread. That
        /// helper dispatches the call and passes the returned RuntimeErrorCode to ThrowIfError.
        /// </summary>
        public void RunVirtualInstrument(VIReference viReference) => InvokeOnNativeUIThread("NCGRunVirtualInstrument", viReference);

        public void AbortVirtualInstrument(VIReference viReference) => InvokeOnNativeUIThread("NCGAbortVirtualInstrument", viReference);

        public void SetPanelShown(VIReference viReference) => InvokeOnNativeUIThread("NCGSetPanelShown", viReference);

        public void SetPanelHidden(VIReference viReference) => InvokeOnNativeUIThread("NCGSetPanelHidden", viReference);

        public void Purge(VIReference viReference) => InvokeOnNativeUIThread("NCGPurge", viReference);

        /// <summary>
        /// Called directly on the current thread, and the export returns nothing, so there is no
        /// error code to check. The bool is marshalled as one byte (U1).
        /// </summary>
        public void SetUnsetHackyCheatingFlags(VIReference viReference, bool set) => EntryPoint<VIBoolAction>("NCGSetUnsetHackyCheatingFlags")((uint)viReference, set);

        internal void OccurEvent(uint eventOracleId, uint timeout, uint nativeEventCode, int flags, uint timeStamp, uint instanceId, IntPtr eventData, EventCompleteCallback eventComplete)
        {
            // The returned RuntimeErrorCode goes to ThrowIfError, tagged with the export name. The
            // eventComplete delegate is marshalled to a function pointer for this call.
            EntryPoint<OccurEventDelegate>("NCGOccurEvent")(eventOracleId, timeout, nativeEventCode, flags, timeStamp, instanceId, eventData, eventComplete).ThrowIfError("NCGOccurEvent");
        }

        /// <summary>
        /// Shared by the void-argument VI actions whose exports return an error code.
        /// </summary>
        private void InvokeOnNativeUIThread(string entryPointName, VIReference viReference)
        {
            // The export is looked up on the calling thread, so only the native call itself is
            // dispatched.
            var entryPoint = EntryPoint<VIToError>(entryPointName);
            // ThrowIfError runs inside the dispatched action, on the thread where the call was
            // made. The export name is used both as the error context and as the dispatch label.
            NativeUIThreadDispatcher.InvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, () => entryPoint((uint)viReference).ThrowIfError(entryPointName), entryPointName);
        }

        #endregion

        #region Call stacks

        public CallStackEntry[] GetFullCallStack(VIReference viReference) => ReadCallStack("NCGGetFullCallStack", viReference);

        /// <summary>
        /// Returns the same array type as GetFullCallStack, exposed as IEnumerable.
        /// </summary>
        public IEnumerable<CallStackEntry> GetCloneCallStack(VIReference viReference) => ReadCallStack("NCGGetCloneCallStack", viReference);

        public Task<CallStackEntry[]> GetRunningCalleesAsync(VIReference viReference)
        {
            // The whole read, including the copy and the release of the block, runs on the native
            // UI thread.
            return NativeUIThreadDispatcher.InvokeAsync(PlatformDispatcherPriority.Normal, PlatformDispatcher.AsyncOperationAlwaysValid, () => ReadCallStack("NCGGetRunningCallees", viReference), CancellationToken.None);
        }

        /// <summary>
        /// Follows the same protocol as GetAllClones: a count plus a runtime-allocated array, with
        /// a negative count giving an empty result.
        /// </summary>
        private CallStackEntry[] ReadCallStack(string entryPointName, VIReference viReference)
        {
            EntryPoint<CallStackDelegate>(entryPointName)((uint)viReference, out var count, out var entries);
            var callStack = new CallStackEntry[Math.Max(count, 0)];
            var size = Marshal.SizeOf<NativeCallStackEntry>();
            for (int i = 0; i < callStack.Length; i++)
            {
                // Each of the three string fields is a UTF-8 pointer, read up to its terminator. A
                // null pointer gives a null string.
                var entry = Marshal.PtrToStructure<NativeCallStackEntry>(entries + (i * size));
                callStack[i] = new CallStackEntry(
                    Utf8Marshaler.NativeToString(entry.VIName),
                    Utf8Marshaler.NativeToString(entry.CallerIdentifier),
                    entry.CloneNumber,
                    Utf8Marshaler.NativeToString(entry.CompiledOwningComponentRuntimeName));
            }
            // Only the array block is passed to DSDisposePointer.
            if (entries != IntPtr.Zero)
            {
                DSDisposePointer(entries);
            }
            return callStack;
        }

        /// <summary>
        /// The layout is three pointers and then an int. On 64-bit that is 28 bytes padded to 32,
        /// so entry i sits at entries + 32 * i; on 32-bit the stride is 16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NativeCallStackEntry
        {
            public IntPtr CallerIdentifier;
            public IntPtr VIName;
            public IntPtr CompiledOwningComponentRuntimeName;
            public int CloneNumber;
        }

        #endregion

        #region Dataspaces

        /// <summary>
        /// DcoIndex is passed as its int Value.
        /// </summary>
        public IntPtr GetOperateDataPointer(VIReference viReference, DcoIndex dataIndex) => EntryPoint<DcoToPointer>("NCGGetOperateDataPointer")((uint)viReference, dataIndex.Value);

        /// <summary>
        /// The returned TdrPointer is wrapped in a NativeDataType bound to this library.
        /// </summary>
        public NativeDataType GetDataItemType(VIReference viReference, DcoIndex dataIndex) => new NativeDataType(EntryPoint<DcoToTdr>("NCGGetDataItemType")((uint)viReference, dataIndex.Value), this);

        /// <summary>
        /// Takes a raw int index rather than a DcoIndex. Any nonzero result counts as true.
        /// </summary>
        public bool DoesBindingNeedUpdate(VIReference viReference, int dataIndex) => EntryPoint<DcoToInt>("NCGDoesBindingNeedUpdate")((uint)viReference, dataIndex) != 0;

        public void ReinitializeToDefaultValue(VIReference viReference, DcoIndex dataIndex) => EntryPoint<DcoAction>("NCGReinitializeToDefaultValue")((uint)viReference, dataIndex.Value);

        public void ReadDataspace(VIReference viReference, DcoIndex dataIndex, IntPtr operateDataPointer, UnmanagedCopyProcedureedure copyProcedure)
        {
            // The copy procedure is marshalled to a function pointer, which the runtime calls to
            // move the data.
            EntryPoint<ReadDataspaceDelegate>("NCGReadDataspace")((uint)viReference, dataIndex.Value, operateDataPointer, copyProcedure);
            // Keeps the delegate reachable until after the native call returns, so the collector
            // cannot reclaim it while the runtime may still call back through it.
            GC.KeepAlive(copyProcedure);
        }

        public void WriteDataspace(VIReference viReference, DcoIndex dataIndex, IntPtr operateDataPointer, ManagedToUnmanagedCopyProcedure copyProcedure)
        {
            EntryPoint<WriteDataspaceDelegate>("NCGWriteDataspace")((uint)viReference, dataIndex.Value, operateDataPointer, copyProcedure);
            GC.KeepAlive(copyProcedure);
        }

        #endregion

        #region Classes and .NET objects

        internal unsafe string GetClassInstanceNameAndData(void* buffer, UnmanagedClassDataCopyProcedure readData)
        {
            // buffer is an unmanaged address, passed as an IntPtr. The export returns a UTF-8 name
            // pointer, and readData is called back to copy the class data.
            var name = EntryPoint<ClassInstanceDelegate>("NCGGetClassInstanceNameAndData")((IntPtr)buffer, readData);
            GC.KeepAlive(readData);
            return Utf8Marshaler.NativeToString(name);
        }

        /// <summary>
        /// The class name is marshalled as UTF-8. The type descriptor tells the runtime what layout
        /// writeData fills in.
        /// </summary>
        internal unsafe void SetClassInstanceNameAndData(void* buffer, TdrPointer tdr, string className, UnmanagedClassDataCopyProcedure writeData)
        {
            EntryPoint<SetClassInstanceDelegate>("NCGSetClassInstanceNameAndData")((IntPtr)buffer, tdr, className, writeData);
            GC.KeepAlive(writeData);
        }

        public uint GetCookieForDotNetObject(NativeLVContext context, object toRegister)
        {
            // A normal, unpinned handle, so the runtime receives an opaque IntPtr that refers to
            // the object.
            var handle = GCHandle.Alloc(toRegister);
            try
            {
                return EntryPoint<DotNetCookieDelegate>("NCGGetCookieForDotNetObject")(context, GCHandle.ToIntPtr(handle));
            }
            finally
            {
                // Freed in finally even if the native call throws, so the handle pointer is valid
                // only for the duration of the call. Afterwards the returned cookie is what refers
                // to the object, and DotNetReleaseCookie releases it.
                handle.Free();
            }
        }

        /// <summary>
        /// Uses the same void(uint) signature as the reference-closing calls.
        /// </summary>
        public void DotNetReleaseCookie(uint cookie) => EntryPoint<VIAction>("NCGDotNetReleaseCookie")(cookie);

        #endregion

        #region NI types

        /// <summary>
        /// Gets the native type made for an NI type, as recorded by <see cref="CollectValriTorToNativeDataType"/>; the
        /// caller owns the copy returned. Null when none was recorded.
        /// </summary>
        public NativeDataType GetNativeDataTypeFromValriTor(ValriTor valriTor)
        {
            // A null key is checked first because ConcurrentDictionary throws on a null key. A
            // copy is returned so the caller can dispose it without affecting the cached entry.
            return valriTor != null && _valriTorToNativeDataType.TryGetValue(valriTor, out var nativeDataType) ? nativeDataType.Copy() : null;
        }

        /// <summary>
        /// Records the native type of an NI type (a copy is kept; the first recorded stays).
        /// </summary>
        public void CollectValriTorToNativeDataType(ValriTor valriTor, NativeDataType nativeDataType)
        {
            // Nulls are ignored, and checking ContainsKey first avoids making a copy when an entry
            // already exists.
            if (valriTor == null || nativeDataType == null || _valriTorToNativeDataType.ContainsKey(valriTor))
            {
                return;
            }
            var copy = nativeDataType.Copy();
            // Another thread can add the same key between ContainsKey and TryAdd. The loser
            // disposes its own copy, so the first entry stays and the extra copy is not kept.
            if (!_valriTorToNativeDataType.TryAdd(valriTor, copy))
            {
                copy.Dispose();
            }
        }

        #endregion

        #region Entry point signatures

        /// <summary>
        /// Every signature is Cdecl, and strings are marshalled as null-terminated UTF-8. A
        /// signature must match its export exactly, since a mismatch corrupts the stack or the
        /// arguments.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate NativeLVContext AllocateContextDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string uniqueGuid);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void ContextAction(NativeLVContext context);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr ComponentPathDelegate(NativeLVContext context, [MarshalAs(UnmanagedType.LPUTF8Str)] string encodedName);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint ContextToUInt(NativeLVContext context);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint GetVIReferenceDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string runtimeName, int cloneNumber, NativeLVContext context);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint VIToUInt(uint viReference);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int VIToInt(uint viReference);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr VIToPointer(uint viReference);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void RegisterExecutionCallbacksDelegate(NativeLVContext context, ExecutionStateChangedCallback executionStateChanged, EventRegisteredCallback eventRegistered, GetEventSourceDataTypeCallback getEventSourceDataType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate RuntimeErrorCode VIToError(uint viReference);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void VIAction(uint reference);
        /// <summary>
        /// U1 marshals the bool as a single byte rather than the default 4-byte Win32 BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void VIBoolAction(uint viReference, [MarshalAs(UnmanagedType.U1)] bool value);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void ReleaseClassDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string runtimeName, NativeLVContext context);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint OpenVIDelegate(NativeLVContext context, uint component, [MarshalAs(UnmanagedType.LPUTF8Str)] string viName, uint options);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate RuntimeErrorCode OccurEventDelegate(uint eventOracleId, uint timeout, uint nativeEventCode, int flags, uint timeStamp, uint instanceId, IntPtr eventData, EventCompleteCallback eventComplete);
        /// <summary>
        /// The runtime returns the array through two out parameters, the count and the block
        /// pointer, instead of a return value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void CallStackDelegate(uint viReference, out int count, out IntPtr entries);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr DcoToPointer(uint viReference, int dataIndex);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate TdrPointer DcoToTdr(uint viReference, int dataIndex);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int DcoToInt(uint viReference, int dataIndex);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void DcoAction(uint viReference, int dataIndex);
        /// <summary>
        /// The copy procedure is marshalled as a function pointer. Its managed delegate is kept
        /// alive by ReadDataspace and WriteDataspace.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void ReadDataspaceDelegate(uint viReference, int dataIndex, IntPtr operateDataPointer, UnmanagedCopyProcedureedure copyProcedure);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void WriteDataspaceDelegate(uint viReference, int dataIndex, IntPtr operateDataPointer, ManagedToUnmanagedCopyProcedure copyProcedure);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr ClassInstanceDelegate(IntPtr buffer, UnmanagedClassDataCopyProcedure readData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void SetClassInstanceDelegate(IntPtr buffer, TdrPointer tdr, [MarshalAs(UnmanagedType.LPUTF8Str)] string className, UnmanagedClassDataCopyProcedure writeData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void RegisterTargetCallbacksDelegate(NativeLVContext context, ReportExecutionErrorCallback reportExecutionError, AddedToTestSetCallback addedToTestSet, RemovedFromTestSetCallback removedFromTestSet);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void GetAllClonesDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string runtimeName, NativeLVContext context, out int count, out IntPtr entries);
        /// <summary>
        /// objectHandle is the IntPtr form of a GCHandle, and the export returns the cookie.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint DotNetCookieDelegate(NativeLVContext context, IntPtr objectHandle);

        #endregion
    }
}
