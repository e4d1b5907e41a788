using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
#nullable enable
namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// An executable source that runs locally in the calling application's process space.
    /// </summary>
    [DebuggerDisplay("NativeExecutable: CompileName={CompiledName}")]
    public class LocalNativeExecutableFunction : LocalNativeRuntimeExecutableFunction, IExecutableDataRecordingProvider
    {
        private Runtime.Synchronization _disposeSynchronization;
        private LocalNativeExecutionTarget NativeTarget => ExecutionTarget as LocalNativeExecutionTarget;
        private RecordCompleteCallback _currentCallback;

        /// <summary>
        /// Constructs a new LocalNativeExecutable.
        /// </summary>
        /// <param name="id">The NativeExecutableEditorId that identifies the source.</param>
        /// <param name="runtimeIdentity">The identity for this source's dataspace.</param>
        /// <param name="viRef">The <see cref="VIReference"/> for this source.</param>
        /// <param name="target">The LocalNativeExecutionTarget for the runtime.</param>
        public LocalNativeExecutableFunction(Restricted.NativeTarget.NativeExecutableEditorId id, string runtimeIdentity, VIReference viRef, NativeExecutionTarget target)
            : this(id, runtimeIdentity, viRef, null, null, target)
        {
        }

        /// <summary>
        /// Constructs a new LocalNativeExecutable.
        /// </summary>
        /// <param name="editorName">The CompilableDefinitionName that identifies the source.</param>
        /// <param name="runtimeName">The identity for this source's dataspace.</param>
        /// <param name="viRef">The <see cref="VIReference"/> for this source.</param>
        /// <param name="target">The LocalNativeExecutionTarget for the runtime.</param>
        public LocalNativeExecutableFunction(CompilableDefinitionName editorName, string runtimeName, VIReference viRef, NativeExecutionTarget target)
            : this(new Restricted.NativeTarget.NativeExecutableEditorId(editorName, target.LVContext), runtimeName, viRef, target)
        {
        }

        /// <summary>
        /// Constructs a new LocalNativeExecutable.
        /// </summary>
        /// <param name="id">The NativeExecutableEditorId that identifies the source.</param>
        /// <param name="runtimeIdentity">The identity for this source's dataspace.</param>
        /// <param name="viRef">The <see cref="VIReference"/> for this source.</param>
        /// <param name="dataspace">An optional dataspace for this executable to use.</param>
        /// <param name="panel">For nonfunctional in-editor front panels this is the longname of the panel</param>
        /// <param name="target">The LocalNativeExecutionTarget for the runtime.</param>
        public LocalNativeExecutableFunction(Restricted.NativeTarget.NativeExecutableEditorId id, string runtimeIdentity, VIReference viRef, IDataspace dataspace, string panel, NativeExecutionTarget target)
            : base(viRef, id.CompiledSourceName, runtimeIdentity, target, target.UIDispatcher, dataspace as NativeDataspace, panel)
        {
            // This editor id decides in DisposeCore whether this instance owns the native
            // instrument.
            NativeExecutableEditorId = id;
        }

        /// <summary>
        /// Constructs a new LocalNativeExecutable as a clone of an existing one.
        /// </summary>
        /// <param name="nativeExecutableFunction">The original native executable.</param>
        /// <param name="cloneNumber">The clone number for this source's dataspace.</param>
        /// <param name="cloneReference">A clone of the reference count for this source's dataspace (or null).</param>
        protected LocalNativeExecutableFunction(LocalNativeExecutableFunction nativeExecutableFunction, int cloneNumber, VIReference cloneReference)
        : base(nativeExecutableFunction, nativeExecutableFunction.CloneDataspace(cloneReference), cloneReference)
        {
            // A clone keeps the compiled source name of the original and adds its own clone
            // number, which marks its editor id as a clone so disposing it leaves the shared
            // instrument open.
            NativeExecutableEditorId = new Restricted.NativeTarget.NativeExecutableEditorId(nativeExecutableFunction.NativeExecutableEditorId.CompiledSourceName, cloneNumber, nativeExecutableFunction.LVContext);
        }

        /// <summary>
        /// The NativeExecutableEditorId for this executable.
        /// </summary>
        public Restricted.NativeTarget.NativeExecutableEditorId NativeExecutableEditorId { get; }

        /// <inheritdoc />
        public override bool MatchesUnmodifiedSource
        {
            // Only an executable compiled without a subscope counts as built from the unmodified
            // source.
            get { return string.IsNullOrEmpty(CompiledName.Subscope); }
        }

        /// <inheritdoc />
        public override LocalNativeRuntimeExecutableFunction CloneNativeExecutable(int cloneNumber, VIReference cloneReference)
        {
            return CloneLocalNativeExecutableFunction(cloneNumber, cloneReference);
        }

        /// <summary>
        /// Makes a clone of this executable.
        /// </summary>
        /// <param name="cloneNumber">The clone number for this source's dataspace.</param>
        /// <param name="cloneReference">A clone of the reference count for this source's dataspace (or null).</param>
        public LocalNativeExecutableFunction CloneLocalNativeExecutableFunction(int cloneNumber, VIReference cloneReference)
        {
            return new LocalNativeExecutableFunction(this, cloneNumber, cloneReference);
        }

        /// <summary>
        /// Gets the VIReference for this source.
        /// </summary>
        /// <returns>The VIReference for this source.</returns>
        protected internal VIReference GetVIReference()
        {
            ThrowIfDisposed();
            return VIReference;
        }

        /// <summary>
        /// Determines if this source has the same VIReference as the specified other.
        /// </summary>
        /// <param name="other">The other executable.</param>
        /// <returns><see langword="true"/> if this source has the same VIReference as the specified other; otherwise, <see langword="false"/>.</returns>
        public bool HasSameVIReferenceAs(LocalNativeExecutableFunction other)
        {
            // Compares in the other direction, so both this executable and other must not be
            // disposed; either one throws otherwise.
            return other.HasSameVIReferenceAs(GetVIReference());
        }

        /// <summary>
        /// Determines if this source has the specified VIReference.
        /// </summary>
        /// <param name="viRef">The VIReference to test.</param>
        /// <returns><see langword="true"/> if this source has the specified VIReference; otherwise, <see langword="false"/>.</returns>
        public bool HasSameVIReferenceAs(VIReference viRef)
        {
            return viRef == GetVIReference();
        }

        /// <summary>
        /// Gets an appropriate clone number with respect to the VIReference from a caller and callee pair.
        /// </summary>
        /// <param name="caller">The caller VI.</param>
        /// <param name="callee">The called VI.</param>
        /// <param name="callIdentifier">The callsite's node ID, which is a compile generated unique tag given to native code.</param>
        /// <returns>The clone number to use for the callee.</returns>
        public static int GetCloneNumberForReferencedVIOrClone(LocalNativeExecutableFunction caller, LocalNativeExecutableFunction callee, string callIdentifier)
        {
            Verifier.VerifyArgumentIsNotNull(caller, nameof(caller));
            Verifier.VerifyArgumentIsNotNull(callee, nameof(callee));
            // The call identifier together with the two references picks the clone number for a
            // call site, so it has to be present.
            Verifier.VerifyArgumentIsNotNullOrEmpty(callIdentifier, nameof(callIdentifier));

            VIReference callerReference = caller.GetVIReference();
            VIReference calleeReference = callee.GetVIReference();
            return NativeExecutionLibrary.Instance.GetCloneNumberForReferencedVIOrClone(callerReference, calleeReference, callIdentifier);
        }

        /// <summary>
        /// Hands ownership of the reference to the caller: the field is cleared before Dispose, so
        /// DisposeCore sees None and leaves the instrument open.
        /// </summary>
        internal VIReference DisavowReference()
        {
            ThrowIfDisposed();
            VIReference result = VIReference;
            ClearVIReference();
            Dispose();

            return result;
        }

        /// <summary>
        /// Enables that the object can be disposed asynchronously.
        /// </summary>
        public void EnableAsyncDispose()
        {
            // Changes how DisposeCore asks the native library to close the instrument; it has to
            // be called before Dispose to have any effect.
            _disposeSynchronization = Runtime.Synchronization.Asynchronous;
        }

        /// <inheritdoc/>
        protected override void DisposeCore()
        {
            // Invariants are checked before teardown so a missing native target is reported before
            // any native close is attempted.
            CheckObjectInvariants();

            // Only the non-clone owner closes the instrument in the native library; clones share
            // the instrument and must not close it. A reference that is already None, whether
            // cleared by DisavowReference or never opened, is skipped.
            if (!NativeExecutableEditorId.IsClone && VIReference != VIReference.None)
            {
                NativeExecutionLibrary.Instance.CloseVirtualInstrument(VIReference, RuntimeName, LVContext, _disposeSynchronization);
            }
            // The reference is cleared even when no close happened, so later calls see None and
            // treat the instrument as gone.
            ClearVIReference();
            base.DisposeCore();
        }

        /// <summary>
        /// Notifies the Debug Managed how to refer back to this VI when FinishedHighlighting is called.
        /// </summary>
        public void FinishedHighlighting(uint finishedHighlightingOpaqueCookieArgument)
        {
            // Once the reference has been cleared there is no instrument left to notify, so the
            // call is silently skipped.
            if (VIReference != VIReference.None)
                NativeExecutionLibrary.Instance.FinishedHighlighting(VIReference, finishedHighlightingOpaqueCookieArgument);
        }

        /// <summary>
        /// Queries the current debug state fo this executable.
        /// </summary>
        /// <returns>The debug state of this executable.</returns>
        public DebugState QueryCurrentDebugState()
        {
            // A disposed or disavowed executable reports DebugState.None and never queries the
            // native library.
            if (VIReference == VIReference.None)
                return DebugState.None;
            return NativeExecutionLibrary.Instance.QueryDebugState(VIReference);
        }

        /// <summary>
        /// Gets a string which is the current pending node with an abort.
        /// </summary>
        public virtual string PendingNode
        {
            get
            {
                // Unlike the debug commands below this getter does not check for disposal, so a
                // cleared reference is passed to the native library as is.
                return NativeExecutionLibrary.Instance.GetPendingNode(VIReference);
            }
        }

        /// <summary>
        /// Return the caller for the instrument we stopped at.
        /// </summary>
        /// <returns>Returns instance of CallStackRuntimeElement that is the immediate caller of the instrument we are stopped at. Returns null if we are the top level instrument.</returns>
        public CallStackRuntimeElement GetImmediateCaller()
        {
            // The call stack lists the top-level instrument first and the stopped instrument last.
            // For a stack of 3 the immediate caller is at index 1; with one entry or none there is
            // no caller, so the result is null.
            var currentCallstack = GetCallStack();

            if (currentCallstack != null && currentCallstack.Count > 1)
            {
                return currentCallstack.ElementAt(currentCallstack.Count - 2);
            }

            return null;
        }

        /// <summary>
        /// Requests to pause at the first opportunity. If there is no opportunity the VI will stop when it can.
        /// </summary>
        public void PauseWhenPossible()
        {
            ThrowIfDisposed();
            NativeExecutionLibrary.Instance.SetPaused(VIReference);
        }

        /// <summary>
        /// Resumes a VI that is paused or stopped whens stepping.
        /// </summary>
        public void Resume()
        {
            ThrowIfDisposed();
            NativeExecutionLibrary.Instance.ResumeVirtualInstrument(VIReference);
        }

        /// <summary>
        /// Steps into the current function node, pausing on the first assignment point. Does nothing if
        /// current node is not a function node.
        /// </summary>
        public void StepInHack()
        {
            ThrowIfDisposed();
            NativeExecutionLibrary.Instance.StepIn(VIReference);
        }

        /// <summary>
        /// Steps over the current function node, pausing on the first assignment point after the function
        /// node finishes execution. If current node is a sub vi it will pause on the assignment points of that sibvi.
        /// </summary>
        public void StepOverHack()
        {
            ThrowIfDisposed();
            NativeExecutionLibrary.Instance.StepOver(VIReference);
        }

        /// <summary>
        /// Adds a probe 
        /// </summary>
        public virtual bool AddProbe(string node)
        {
            ThrowIfDisposed();
            return NativeExecutionLibrary.Instance.AddProbe(VIReference, node);
        }

        /// <summary>
        /// Removes probe on a specific node.  
        /// </summary>
        /// <param name="node">Node identifier whose probes are removed</param>
        public virtual bool RemoveProbe(string node)
        {
            ThrowIfDisposed();
            return NativeExecutionLibrary.Instance.RemoveProbe(VIReference, node);
        }

        /// <summary>
        /// Asynchonously sets a breakpoint at the specified location with no break condition.
        /// </summary>
        /// <param name="locationIdentifier">The location to set the breakpoint.</param>
        /// <returns>A <see cref="Task"/> with value true if the breakpoint was set, false otherwise.</returns>
        public virtual Task<bool> SetUnconditionalBreakpointAsync(string locationIdentifier)
        {
            ThrowIfDisposed();
            Verifier.VerifyArgumentIsNotNull(locationIdentifier, nameof(locationIdentifier));

            // An empty condition string tells the shared native call to set a breakpoint with no
            // break condition.
            return NativeExecutionLibrary.Instance.SetBreakpointAsync(VIReference, locationIdentifier, string.Empty);
        }

        /// <summary>
        /// Asynchonously sets a breakpoint at the specified location with a break condition.
        /// </summary>
        /// <param name="locationIdentifier">The location to set the breakpoint.</param>
        /// <param name="breakpointConditionJsonString">A json string representing the condition of this breakpoint.</param>
        /// <returns>A <see cref="Task"/> with value true if the breakpoint was set, false otherwise.</returns>
        internal Task<bool> SetConditionalBreakpointAsync(string locationIdentifier, string breakpointConditionJsonString)
        {
            ThrowIfDisposed();
            Verifier.VerifyArgumentIsNotNull(locationIdentifier, nameof(locationIdentifier));
            // The condition must not be empty, because an empty string is what marks a breakpoint
            // as unconditional.
            Verifier.VerifyArgumentIsNotNullOrEmpty(breakpointConditionJsonString, nameof(breakpointConditionJsonString));

            return NativeExecutionLibrary.Instance.SetBreakpointAsync(VIReference, locationIdentifier, breakpointConditionJsonString);
        }

        /// <summary>
        /// Asynchonously clears a breakpoint at the specified location 
        /// </summary>
        /// <param name="locationIdentifier">The location to clear the breakpoint.</param>
        /// <returns>A <see cref="Task"/> with value true if the breakpoint was cleared, false otherwise.</returns>
        public virtual Task<bool> ClearBreakpointAsync(string locationIdentifier)
        {
            ThrowIfDisposed();
            Verifier.VerifyArgumentIsNotNull(locationIdentifier, nameof(locationIdentifier));
            return NativeExecutionLibrary.Instance.ClearBreakpointAsync(VIReference, locationIdentifier);
        }

        /// <summary>Enables the highlight execution mode for the VI</summary>
        public Task EnableHighlightExecutionAsync()
        {
            ThrowIfDisposed();
            return NativeExecutionLibrary.Instance.EnableHighlightExecutionAsync(VIReference);
        }

        /// <summary>Disables the highlight execution mode for the VI</summary>
        public Task DisableHighlightExecutionAsync()
        {
            ThrowIfDisposed();
            return NativeExecutionLibrary.Instance.DisableHighlightExecutionAsync(VIReference);
        }

        /// <summary>Enables the retain wire values mode for the VI</summary>
        public Task EnableRetainWireValuesAsync()
        {
            ThrowIfDisposed();
            return NativeExecutionLibrary.Instance.EnableRetainWireValuesAsync(VIReference);
        }

        /// <summary>Disables the retain wire values mode for the VI</summary>
        public Task DisableRetainWireValuesAsync()
        {
            ThrowIfDisposed();
            return NativeExecutionLibrary.Instance.DisableRetainWireValuesAsync(VIReference);
        }

        /// <summary>
        /// Clears the "yellow node" flag for a clump node
        /// </summary>
        /// <param name="nodeIdentifier">The identifier of the node</param>
        public void ClearSingleStepDebugFlag(string nodeIdentifier)
        {
            ThrowIfDisposed();
            NativeExecutionLibrary.Instance.ClearSingleStepDebugFlag(VIReference, nodeIdentifier);
        }

        /// <summary>
        /// Return the precedent node for a specified node. Precedent means "most immediate node of a wire that executed before the specified node".
        /// </summary>
        /// <param name="nodeIdentifier">The node id</param>
        /// <returns>The precedent node</returns>
        public string PrecedentNode(string nodeIdentifier)
        {
            ThrowIfDisposed();
            return NativeExecutionLibrary.Instance.PrecedentNode(VIReference, nodeIdentifier);
        }

        /// <summary>
        /// Set a temporary breakpoint on the node after the function that encompass the current location
        /// </summary>
        public void SetCallerTempBreakpoint()
        {
            ThrowIfDisposed();
            NativeExecutionLibrary.Instance.SetCallerTempBreakpoint(VIReference);
        }

        /// <summary>
        /// Resume execution and pause at the specified node identifier
        /// </summary>
        /// <param name="nodeIdentifier">The node identifier to stop at</param>
        public void RunAndPause(string nodeIdentifier)
        {
            ThrowIfDisposed();
            NativeExecutionLibrary.Instance.RunAndPause(VIReference, nodeIdentifier);
        }

        /// <summary>
        /// Hack to more predictably step-out of a function node. Note that this will work even if
        /// the user does not have the preference set to "step out of function", so that ctrl+click
        /// does a temporary execution highlighting preference change instead of step out.
        /// </summary>
        public void ForceStepOverHack()
        {
            ThrowIfDisposed();
            NativeExecutionLibrary.Instance.ForceStepOutDebugging(VIReference);
        }

        internal void StepOut(string nodeIdentifier)
        {
            ThrowIfDisposed();
            NativeExecutionLibrary.Instance.StepOut(VIReference, nodeIdentifier);
        }

        /// <inheritdoc/>
        protected override void CheckObjectInvariants()
        {
            // Every operation that uses the Marshaler or native close relies on the execution
            // target being a LocalNativeExecutionTarget; the cast in NativeTarget yields null for
            // any other target type.
            Verifier.VerifyValueIsNotNull(NativeTarget, nameof(NativeTarget));
            base.CheckObjectInvariants();
        }

        public bool IsRecording { get; private set; }
        public void StartPanelRecording(
            Composition.ICompositionHost host,
            string logFilePath,
            PrecisionDateTime timestamp,
            string[] compiledControlNames,
            string[] controlNames,
            RecordCompleteCallback onComplete)
        {
            // Only one recording may be active per executable; starting again would replace the
            // stored callback.
            Log.Assert(0x60F14DD8u, !IsRecording, "Starting recording when already recording?!");
            // The wrapper is stored in a field, not only passed to the native call, so the
            // delegate stays referenced for as long as native code may call it. It forwards to
            // onComplete first, then clears IsRecording and drops itself, so a new recording can
            // start once completion is reported.
            _currentCallback = (logFileName, logFileLength) =>
            {
                onComplete.Invoke(logFileName, logFileLength);
                IsRecording = false;
                _currentCallback = null;
            };
            // Recording counts as started only when the native call returns NoError; any other
            // code leaves IsRecording false and falls through to the immediate failure callback
            // below.
            IsRecording = NativeExecutionLibrary.Instance.StartPanelRecording(
                host,
                VIReference,
                logFilePath,
                timestamp,
                compiledControlNames,
                controlNames,
                _currentCallback,
                this.NativeTarget.Marshaler) == RuntimeErrorCode.NoError;
            // On a failed start the native side never calls back, so the wrapped callback is
            // invoked here with a zero pointer and zero length to report completion to the caller
            // and reset the recording state.
            if (!IsRecording)
                _currentCallback.Invoke(IntPtr.Zero, 0);
        }

        public void StopPanelRecording()
        {
            NativeExecutionLibrary.Instance.StopPanelRecording(VIReference);
            // The assert relies on StopPanelRecording having already run the completion callback
            // synchronously, because that callback is what sets IsRecording back to false.
            Log.Assert(0x1BC79BEFu, !IsRecording, "why do we think we are still recording?");
        }
    }
}
