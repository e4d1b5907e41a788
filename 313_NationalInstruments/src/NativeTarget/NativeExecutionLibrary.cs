using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.EventTracing;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Wraps the NativeExecutionLibrary type for communication to the test target.
    /// </summary>
    public sealed partial class NativeExecutionLibrary : NativeRuntimeExecutionLibrary
    {
        #region Entry points

        private GetDebugMapsDelegate _getSourceUidToStringIdentifier;
        private GetDebugMapsDelegate _getSignalUidToWireInfo;
        private GetDebugMapsDelegate _getNodeAfterDebugIndexToNodeUid;
        private GetDebugMapsDelegate _getUidToBeforeDebugIndex;
        private GetDebugMapsDelegate _getSignalDebugIndexToSignalInfo;
        private GetPendingNodeDelegate _getPendingNode;
        private GetThreadCallerVIReferenceDelegate _getThreadCallerVIReference;
        private ToggleHighlightDelegate _toggleHighlight;
        private GetErrorMessageDelegate _getErrorMessage;
        private ResumeVirtualInstrumentDelegate _resumeVirtualInstrument;
        private QueryDebugStateDelegate _queryDebugState;

        // Interactive component functions
        private LoadInteractiveComponentDelegate _loadInteractiveComponent;
        private UnloadInteractiveComponentDelegate _unloadInteractiveComponent;
        private ReloadInteractiveComponentDelegate _reloadInteractiveComponent;

        private LoadClassDelegate _loadClass;
        private UnloadClassDelegate _unloadClass;

        private OpenVirtualInstrumentDelegate _openVirtualInstrument;
        private ReloadVirtualInstrumentDelegate _reloadVirtualInstrument;
        private CloseVirtualInstrumentDelegate _closeVirtualInstrument;
        private RegisterShowNodeCallbackDelegate _registerShowNodeCallback;
        private RegisterSubVIExecutionStartAndStopCallbackDelegate _registerSubVIExecutionStartAndStopCallback;
        private RegisterLogOutputMessageCallbackDelegate _registerLogOutputMessageCallback;
        private RegisterStartHighlightingCallbackDelegate _registerStartHighlightingCallback;
        private RegisterProbeDataAvailableCallbackDelegate _registerProbeDataAvailableCallback;
        private RegisterIsInByReferenceComponentCallbackDelegate _registerIsInByReferenceComponentCallback;
        private RegisterDeployComponentFromSourceCallbackDelegate _registerDeployComponentFromSourceCallback;
        private DeployComponentIfNecessaryDelegate _deployComponentIfNecessary;
        private RegisterComponentReferenceCallbacksDelegate _registerComponentReferenceCallbacks;

        private SetBreakpointDelegate _setBreakpoint;
        private ClearBreakpointDelegate _clearBreakpoint;
        private MarkSignalProbedDelegate _addProbe;
        private UnmarkSignalProbedDelegate _removeProbe;
        private SetRetainWireValuesDelegate _setRetainWireValues;
        private ClearSingleStepDebugFlagDelegate _clearSingleStepDebugFlag;
        private SetCallerTempBreakpointDelegate _setCallerTempBreakpoint;
        private FinishedHighlightingDelegate _finishedHighlighting;
        private StepInDelegate _stepIn;
        private StepOverDelegate _stepOver;
        private PrecedentNodeDelegate _precedentNode;
        private SetPausedDelegate _setPaused;
        private RunAndPauseDelegate _runAndPause;
        /// <summary>
        /// Static, yet assigned from the instance initializer. This relies on the class having a
        /// single instance.
        /// </summary>
        private static StartPanelRecordingDelegate _startRecording;
        private static StopPanelRecordingDelegate _stopRecording;

        private AddSimulationDelegate _addSimulation;
        private CheckHostAndCleanupSharedResourcesDelegate _checkHostAndCleanupSharedResourcesDelegate;
        private SetSimulationIdForVIDelegate _setSimulationIdForVI;
        private GetSimulationIdForVIDelegate _getSimulationIdForVI;
        /// <summary>
        /// Static like the recording delegates; it is set when the singleton is first created.
        /// </summary>
        private static FpgaGetActiveSimulationIdDelegate _fpgaGetActiveSimulationIdDelegate;
        private ForceStepOutDebuggingDelegate _forceStepOutDebugging;
        private StepOutDelegate _stepOut;

        //flatten and unflatten tdrs
        private FlattenTdrDataDelegate _flattenTdrData;
        private FreeTdrDataBufferDelegate _freeTdrDataBuffer;
        private RegisterContextLogEntryCallbackDelegate _registerContextLogEntryCallback;

        private GetCloneNumberForReferencedVIOrCloneDelegate _getCloneNumberForReferencedVIOrClone;
        private UnloadSharedLibraryDelegate _unloadSharedLibrary;
        private ReloadSharedLibraryDelegate _reloadSharedLibrary;

        private SetExtFunctionExceptionCatchingModeDelegate _setExtFunctionExceptionCatchingMode;
        private UnflattenLVXmlDelegate _unflattenLVXml;

        private RegisterVIServerCallbacksDelegate _registerVIServerCallbacks;
        // Component location callbacks
        private SetGetProjectPathCallback _setGetProjectPathCallback;
        private SetGetComponentPathCallback _setGetComponentPathCallback;
        private SetGetComponentPathFromNameCallback _setGetComponentPathFromNameCallback;
        private SetGetComponentPropertiesCallback _setGetComponentPropertiesCallback;
        private RegisterGetQualifiedTargetNameCallbackDelegate _registerGetQualifiedTargetNameCallback;

        #endregion

        /// <summary>
        /// Lazy with the default thread-safety mode, so the native entry points are loaded once, on
        /// first access to Instance, even when several threads ask at the same time.
        /// </summary>
        private static readonly Lazy<NativeExecutionLibrary> _lazyNativeExecutionLibrary = new Lazy<NativeExecutionLibrary>(
            () => new NativeExecutionLibrary());

        /// <summary>
        /// The loaded Execution library, which can be used to retrieve entities within the Execution library.
        /// </summary>
        public static NativeExecutionLibrary Instance
        {
            get
            {
                return _lazyNativeExecutionLibrary.Value;
            }
        }

        /// <summary>
        /// Verify that the execution library is loaded.
        /// </summary>
        public static void VerifyLoaded()
        {
            // Accessing Instance creates the library if needed, so this check runs after the entry
            // points have been loaded. A failure while loading surfaces as an exception from
            // Instance, not through the assert.
            Instance.Log.Assert(Instance != null, "Execution library not loaded");
        }

        private NativeExecutionLibrary()
        {
            // All entry points are resolved eagerly here, so a missing native export fails
            // construction instead of failing later on first use.
            InitializeEntryPointDelegates();
        }

        /// <summary>
        /// Initialize the entry point delegates.
        /// </summary>
        private void InitializeEntryPointDelegates()
        {
            // The debugging entry points are loaded first. They do not depend on the others, so
            // the order only groups them.
            InitializeDebuggingDelegates();
            _getThreadCallerVIReference = NativeInstance.LoadFunction<GetThreadCallerVIReferenceDelegate>("NCGGetThreadCallerVIReference");
            _getErrorMessage = NativeInstance.LoadFunction<GetErrorMessageDelegate>("NCGGetErrorMessage");
            _loadInteractiveComponent = NativeInstance.LoadFunction<LoadInteractiveComponentDelegate>("NCGLoadInteractiveComponent");
            _unloadInteractiveComponent = NativeInstance.LoadFunction<UnloadInteractiveComponentDelegate>("NCGUnloadInteractiveComponent");
            _reloadInteractiveComponent = NativeInstance.LoadFunction<ReloadInteractiveComponentDelegate>("NCGReloadInteractiveComponent");
            _loadClass = NativeInstance.LoadFunction<LoadClassDelegate>("NCGLoadClass");
            _unloadClass = NativeInstance.LoadFunction<UnloadClassDelegate>("NCGUnloadClass");
            _openVirtualInstrument = NativeInstance.LoadFunction<OpenVirtualInstrumentDelegate>("NCGOpenVirtualInstrument");
            _reloadVirtualInstrument = NativeInstance.LoadFunction<ReloadVirtualInstrumentDelegate>("NCGReloadVirtualInstrument");
            _closeVirtualInstrument = NativeInstance.LoadFunction<CloseVirtualInstrumentDelegate>("NCGCloseVirtualInstrument");
            _registerLogOutputMessageCallback = NativeInstance.LoadFunction<RegisterLogOutputMessageCallbackDelegate>("NCGRegisterLogOutputMessageCallback");
            _registerIsInByReferenceComponentCallback = NativeInstance.LoadFunction<RegisterIsInByReferenceComponentCallbackDelegate>("NCGRegisterIsInByReferenceComponentCallback");
            _registerDeployComponentFromSourceCallback = NativeInstance.LoadFunction<RegisterDeployComponentFromSourceCallbackDelegate>("NCGRegisterDeployComponentFromSourceCallback");
            _registerComponentReferenceCallbacks = NativeInstance.LoadFunction<RegisterComponentReferenceCallbacksDelegate>("NCGRegisterComponentReferenceCallbacks");
            _deployComponentIfNecessary = NativeInstance.LoadFunction<DeployComponentIfNecessaryDelegate>("NCGDeployComponentIfNecessary");
            _registerVIServerCallbacks = NativeInstance.LoadFunction<RegisterVIServerCallbacksDelegate>("NCGSetVIServerCallbacks");
            _getCloneNumberForReferencedVIOrClone = NativeInstance.LoadFunction<GetCloneNumberForReferencedVIOrCloneDelegate>("NCGGetCloneNumberForReferencedVIorClone");
            _registerContextLogEntryCallback = NativeInstance.LoadFunction<RegisterContextLogEntryCallbackDelegate>("NCGRegisterContextLogEntryCallback");
            _flattenTdrData = NativeInstance.LoadFunction<FlattenTdrDataDelegate>("NCGFlattenTdrData");
            _freeTdrDataBuffer = NativeInstance.LoadFunction<FreeTdrDataBufferDelegate>("NCGFreeTdrDataBuffer");
            _getSourceUidToStringIdentifier = NativeInstance.LoadFunction<GetDebugMapsDelegate>("NCGGetSourceUidToStringIdentifier");
            _getSignalUidToWireInfo = NativeInstance.LoadFunction<GetDebugMapsDelegate>("NCGGetSignalUidToWireInfo");
            _startRecording = NativeInstance.LoadFunction<StartPanelRecordingDelegate>("NCGStartPanelRecording");
            _stopRecording = NativeInstance.LoadFunction<StopPanelRecordingDelegate>("NCGStopPanelRecording");

            // Reload Shared Library
            _unloadSharedLibrary = NativeInstance.LoadFunction<UnloadSharedLibraryDelegate>(
                "NCGUnloadSharedLibrary");
            _reloadSharedLibrary = NativeInstance.LoadFunction<ReloadSharedLibraryDelegate>(
                "NCGReloadSharedLibrary");
            _setExtFunctionExceptionCatchingMode = NativeInstance.LoadFunction<SetExtFunctionExceptionCatchingModeDelegate>(
                "SetExtFuncExceptionCatchingMode");

            // Component location callbacks
            _setGetProjectPathCallback = NativeInstance.LoadFunction<SetGetProjectPathCallback>(
                "NCGSetGetProjectPathCallback");
            _setGetComponentPathCallback = NativeInstance.LoadFunction<SetGetComponentPathCallback>(
                "NCGSetGetComponentPathCallback");
            _setGetComponentPathFromNameCallback = NativeInstance.LoadFunction<SetGetComponentPathFromNameCallback>(
                "NCGSetGetComponentPathFromNameCallback");
            _setGetComponentPropertiesCallback = NativeInstance.LoadFunction<SetGetComponentPropertiesCallback>(
                "NCGSetGetComponentPropertiesCallback");

            _registerGetQualifiedTargetNameCallback = NativeInstance.LoadFunction<RegisterGetQualifiedTargetNameCallbackDelegate>(
                "NCGRegisterGetQualifiedTargetNameCallback");

            // Unflatten
            _unflattenLVXml = NativeInstance.LoadFunction<UnflattenLVXmlDelegate>("NCGUnflattenLVXML");

#pragma warning disable 618
            _addSimulation = NativeInstance.LoadFunction<AddSimulationDelegate>("AddSimulation");
            _setSimulationIdForVI = NativeInstance.LoadFunction<SetSimulationIdForVIDelegate>("SetSimulationIDForVI");
            _checkHostAndCleanupSharedResourcesDelegate = NativeInstance.LoadFunction<CheckHostAndCleanupSharedResourcesDelegate>("NextGen_CheckHostAndCleanupSharedResources");
            _getSimulationIdForVI = NativeInstance.LoadFunction<GetSimulationIdForVIDelegate>("GetSimulationIDForVI");
            _fpgaGetActiveSimulationIdDelegate = NativeInstance.LoadFunction<FpgaGetActiveSimulationIdDelegate>("FpgaGetActiveSimID");
            _getFormattedErrorDescription = NativeInstance.LoadFunction<GetFormattedErrorDescriptionDelegate>(
                "NCGGetFormattedDescription");
        }

        #region Entry points

        /// <summary>
        /// Initialize entry point delegates
        /// </summary>
        private void InitializeDebuggingDelegates()
        {
            _registerSubVIExecutionStartAndStopCallback = NativeInstance.LoadFunction<RegisterSubVIExecutionStartAndStopCallbackDelegate>("NCGRegisterSubVICallCallback");
            _registerShowNodeCallback = NativeInstance.LoadFunction<RegisterShowNodeCallbackDelegate>("NCGRegisterShowNodeCallback");
            _queryDebugState = NativeInstance.LoadFunction<QueryDebugStateDelegate>("NCGQueryDebugState");
            _getNodeAfterDebugIndexToNodeUid = NativeInstance.LoadFunction<GetDebugMapsDelegate>("NCGGetNodeAfterDebugIndexToNodeUid");
            _getUidToBeforeDebugIndex = NativeInstance.LoadFunction<GetDebugMapsDelegate>("NCGGetUidToBeforeDebugIndex");
            _getSignalDebugIndexToSignalInfo = NativeInstance.LoadFunction<GetDebugMapsDelegate>("NCGGetSignalDebugIndexToSignalInfo");
            _getPendingNode = NativeInstance.LoadFunction<GetPendingNodeDelegate>("NCGGetPendingNode");
            _precedentNode = NativeInstance.LoadFunction<PrecedentNodeDelegate>("NCGPrecedentNode");
            _setPaused = NativeInstance.LoadFunction<SetPausedDelegate>("NCGSetPaused");
            _runAndPause = NativeInstance.LoadFunction<RunAndPauseDelegate>("NCGRunAndPause");
            _resumeVirtualInstrument = NativeInstance.LoadFunction<ResumeVirtualInstrumentDelegate>("NCGResumeVirtualInstrument");
            _clearSingleStepDebugFlag = NativeInstance.LoadFunction<ClearSingleStepDebugFlagDelegate>("NCGClearSingleStepDebugFlag");
            _stepIn = NativeInstance.LoadFunction<StepInDelegate>("NCGStepIn");
            _stepOver = NativeInstance.LoadFunction<StepOverDelegate>("NCGStepOver");
            _stepOut = NativeInstance.LoadFunction<StepOutDelegate>("NCGStepOut");
            _forceStepOutDebugging = NativeInstance.LoadFunction<ForceStepOutDebuggingDelegate>("NCGForceStepOutDebugging");
            _setBreakpoint = NativeInstance.LoadFunction<SetBreakpointDelegate>("NCGSetBreakpoint");
            _clearBreakpoint = NativeInstance.LoadFunction<ClearBreakpointDelegate>("NCGClearBreakpoint");
            _setCallerTempBreakpoint = NativeInstance.LoadFunction<SetCallerTempBreakpointDelegate>("NCGSetCallerTempBreakpoint");
            _addProbe = NativeInstance.LoadFunction<MarkSignalProbedDelegate>("NCGMarkSignalProbed");
            _removeProbe = NativeInstance.LoadFunction<UnmarkSignalProbedDelegate>("NCGUnmarkSignalProbed");
            _registerProbeDataAvailableCallback = NativeInstance.LoadFunction<RegisterProbeDataAvailableCallbackDelegate>("NCGRegisterProbeDataAvailableCallback");
            _setRetainWireValues = NativeInstance.LoadFunction<SetRetainWireValuesDelegate>("NCGSetRetainWireValues");
            _registerStartHighlightingCallback = NativeInstance.LoadFunction<RegisterStartHighlightingCallbackDelegate>("NCGRegisterStartHilitingCallback");
            _toggleHighlight = NativeInstance.LoadFunction<ToggleHighlightDelegate>("NCGToggleHilite");
            _finishedHighlighting = NativeInstance.LoadFunction<FinishedHighlightingDelegate>("NCGFinishedHiliting");
        }

        #endregion

        #region Public exposed functionality

        /// <summary>
        /// Returns a reference to a newly opened instance of the VI described in the flattened VI.
        /// </summary>
        /// <param name="flattenedVI">The flattened description of a virtual instrument.</param>
        /// <param name="viName">The name of the top-level VI (without any extension).</param>
        /// <param name="containingContext">The App context to contain this instance of the VI.</param>
        /// <returns>The VIReference.</returns>
        internal VIReference OpenVirtualInstrument(NativeFlattenedObjectBuffer flattenedVI, string viName, NativeLVContext containingContext)
        {
            NativeTargetEventSource.Log.NcgOpenVirtualInstrument(viName, containingContext);
            return (VIReference)NativeUIThreadDispatcher.Invoke(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                _openVirtualInstrument,
                flattenedVI,
                viName,
                containingContext);
        }
        /// <summary>
        /// Returns a reference to a newly loaded type declared in the flattened class.
        /// </summary>
        /// <param name="flattenedClass">The flattened description of a virtual instrument class for a class containing native methods.</param>
        /// <param name="className">The name of the class (without any extension) to be loaded.</param>
        /// <param name="context">The App context to contain this instance of the class.</param>
        /// <returns>The TypeReference.</returns>
        internal TypeReference LoadClass(NativeFlattenedObjectBuffer flattenedClass, string className, NativeLVContext context)
        {
            NativeTargetEventSource.Log.NcgLoadClass(className, context);
            var typeReference = TypeReference.NotAReference;
            // The native result is captured through the closure because Invoke with an Action
            // returns nothing. TypeReference.NotAReference stays in place if the action never assigns it.
            Action action = () =>
            {
                typeReference = _loadClass(flattenedClass, className, context);
            };
            NativeUIThreadDispatcher.Invoke(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                action);
            return typeReference;
        }
        /// <summary>
        /// Unloads type declared in the flattened (already loaded) class.
        /// </summary>
        /// <param name="className">The name of the class (without any extension) to be unloaded.</param>
        /// <param name="context">The App context to contain this instance of the class.</param>
        /// <returns>The error code.</returns>
        internal RuntimeErrorCode UnloadClass(string className, NativeLVContext context)
        {
            NativeTargetEventSource.Log.NcgUnloadClass(className, context);
            // Starts at NoError and is overwritten by the native result inside the dispatched
            // action.
            var err = RuntimeErrorCode.NoError;
            Action action = () =>
            {
                err = _unloadClass(className, context);
            };
            NativeUIThreadDispatcher.Invoke(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                action);
            return err;
        }

        internal ExecutableComponentToken LoadInteractiveComponent(NativeLVContext containingContext, QualifiedName targetName, string componentName, string componentPath,
            string[] encodedMemberNames, string[] encodedTopLevelMemberNames,  string[] encodedExportedMemberNames)
        {
            // Each name array is passed with its length before it, as the native signature
            // expects. A null array throws NullReferenceException here before any native call is
            // made.
            var componentToken = (ExecutableComponentToken)NativeUIThreadDispatcher.Invoke(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                _loadInteractiveComponent,
                containingContext,
                componentName,
                componentPath,
                encodedMemberNames.Length,
                encodedMemberNames,
                encodedTopLevelMemberNames.Length,
                encodedTopLevelMemberNames,
                encodedExportedMemberNames.Length,
                encodedExportedMemberNames
                );
            // Logged after the call so the returned token can be recorded; a failed load is still
            // logged.
            NativeTargetEventSource.Log.NcgLoadInteractiveComponent(componentName, componentToken, containingContext);
            return componentToken;
        }

        internal RuntimeErrorCode UnloadInteractiveComponent(NativeLVContext containingContext, ExecutableComponentToken componentToken)
        {
            NativeTargetEventSource.Log.NcgUnloadInteractiveComponent(componentToken, containingContext);
            return (RuntimeErrorCode)NativeUIThreadDispatcher.Invoke(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                _unloadInteractiveComponent,
                containingContext,
                componentToken);
        }

        internal ExecutableComponentToken ReloadInteractiveComponent(NativeLVContext containingContext, ExecutableComponentToken componentToken, QualifiedName targetName,
            string componentName, string componentPath,
            string[] encodedMemberNames, string[] encodedTopLevelMemberNames,  string[] encodedExportedMemberNames)
        {
            // The native side may return a different token from the one passed in. Callers must
            // use the returned token from now on.
            var returnToken = (ExecutableComponentToken)NativeUIThreadDispatcher.Invoke(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                _reloadInteractiveComponent,
                containingContext,
                componentToken,
                componentName,
                componentPath,
                encodedMemberNames.Length,
                encodedMemberNames,
                encodedTopLevelMemberNames.Length,
                encodedTopLevelMemberNames,
                encodedExportedMemberNames.Length,
                encodedExportedMemberNames
                );
            NativeTargetEventSource.Log.NcgReloadInteractiveComponent(componentName, componentToken, returnToken, containingContext);
            return returnToken;
        }

        /// <summary>
        /// Reloads the virtual instrument(s) described by the flattened VI.
        /// </summary>
        /// <param name="viReference">The VI reference previously returned by OpenVirtualInstrument.</param>
        /// <param name="flattenedVI">Flattened bytes describing the VI.</param>
        /// <returns>The VI reference for the new virtual instrument.</returns>
        internal VIReference ReloadVirtualInstrument(VIReference viReference, NativeFlattenedObjectBuffer flattenedVI)
        {
            // This is only reported, not prevented. The Invoke below still runs even when the
            // caller is on the UI thread.
            if (NativeUIThreadDispatcher.CheckAccess())
            {
                Log.ReportError("Should not call ReloadVirtualInstrument while already in UI thread.");
            }
            VIReference newVIReference = (VIReference)NativeUIThreadDispatcher.Invoke(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                _reloadVirtualInstrument,
                viReference,
                flattenedVI);
            NativeTargetEventSource.Log.NcgReloadVirtualInstrument(viReference, newVIReference);
            return newVIReference;
        }

        /// <summary>
        /// Closes a virtual instrument (must have been previously opened using <see cref="OpenVirtualInstrument"/>).
        /// </summary>
        /// <param name="viReference">The VI reference.</param>
        [Obsolete("This method is obsolete because it does not correctly dispose of clones. " +
                  "Don't directly call CloseVirtualInstrument, it should only be called from Dispose.")]
        public void CloseVirtualInstrument(VIReference viReference)
        {
            if (NativeUIThreadDispatcher.CheckAccess())
            {
                Log.ReportError("Should not call CloseVirtualInstrument while already in UI thread.");
            }
            NativeTargetEventSource.Log.NcgCloseVirtualInstrument(viReference, Synchronization.Synchronous);
            // Closes only the given reference; clones of the VI are not closed here.
            Action<VIReference> closeAction = ((VIReference reference) =>
            {
                _closeVirtualInstrument(reference);
            });
           NativeUIThreadDispatcher.InvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, closeAction, viReference);
        }


        /// <summary>
        /// Closes a virtual instrument (must have been previously opened using <see cref="OpenVirtualInstrument"/>).
        /// </summary>
        /// <param name="viReference">The VI reference.</param>
        /// <param name="runtimeName">Name of the vi</param>
        /// <param name="context">context of the Native Executable</param>
        /// <param name="synchronization">Whether this should run synchronously or asynchronously on the MTA.</param>
        internal void CloseVirtualInstrument(VIReference viReference, string runtimeName, NativeLVContext context, Synchronization synchronization)
        {
            // Calling from the native UI thread is only reported, not blocked; execution goes on
            // and InvokeIfNecessary runs the close inline.
            if (NativeUIThreadDispatcher.CheckAccess())
            {
                Log.ReportError("Should not call CloseVirtualInstrument while already in Native UI thread.");
            }
            NativeTargetEventSource.Log.NcgCloseVirtualInstrument(viReference, synchronization);
            Action closeAction = () =>
            {
                // Clones are closed before the VI they came from. Entries with a null VI reference
                // are skipped so the native close is never called on them.
                foreach (var clone in Instance.GetAllClones(runtimeName, context))
                {
                    if (clone.VIReference != VIReference.Null)
                    {
                        _closeVirtualInstrument(clone.VIReference);
                    }
                }

                _closeVirtualInstrument(viReference);
            };
            // Asynchronous closing queues the work and returns at once. Synchronous closing blocks
            // until the native close has run, or runs it in place when already on the native UI
            // thread.
            if (synchronization == Synchronization.Asynchronous)
            {
                NativeUIThreadDispatcher.BeginInvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, closeAction, "CloseVirtualInstrument");
            }
            else
            {
                NativeUIThreadDispatcher.InvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, closeAction, "CloseVirtualInstrument");
            }
        }

        /// <summary>
        /// Resumes the VI if it is currently paused.
        /// </summary>
        /// <param name="viReference">The VI reference.</param>
        public void ResumeVirtualInstrument(VIReference viReference)
        {
            NativeTargetEventSource.Log.NcgResumeVirtualInstrument(viReference);
            NativeUIThreadDispatcher.BeginInvokeLogMgErr(
                "NCGResumeVirtualInstrument",
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    // The resume runs later on the native UI thread; by then the paused check
                    // reflects the state at that time, not at the time of the call.
                    return ResumeVirtualInstrumentInRuntime(viReference);
                });
        }

        /// <summary>
        /// Deploys a component if it is required
        /// </summary>
        /// <param name="context">Target App context</param>
        /// <param name="componentName">Name of component to deploy</param>
        internal RuntimeErrorCode DeployComponentIfNecessary(NativeLVContext context, string componentName)
        {
            RuntimeErrorCode error = RuntimeErrorCode.NoError;
            // The error is captured by the lambda; it stays NoError if the dispatched action never
            // runs.
            NativeUIThreadDispatcher.InvokeIfNecessary(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () => error = _deployComponentIfNecessary(context, componentName),
                nameof(DeployComponentIfNecessary));
            return error;
        }

        private RuntimeErrorCode ResumeVirtualInstrumentInRuntime(VIReference viReference)
        {
            // Resuming is skipped unless the runtime reports the VI as paused, so a resume on a
            // running VI is a no-op that returns NoError.
            if (IsPaused(viReference))
            {
              return _resumeVirtualInstrument(viReference);
            }

            return RuntimeErrorCode.NoError;
        }
        private bool IsPaused(VIReference viReference)
        {
            return QueryDebugState(viReference).IsExecutionPaused();
        }
        #region Recording

        /// <summary>
        /// Stop the panel recording.
        /// </summary>
        /// <param name="viReference">>The VI reference.</param>
        public void StopPanelRecording(VIReference viReference)
        {
            try
            {
                // Runs on the calling thread with no dispatch. The returned error code is ignored.
                _stopRecording(viReference);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }
        #endregion Recording

        /// <summary>
        /// Queries the runtime for the current debug state of the given VI.
        /// </summary>
        /// <param name="viReference">The VI reference.</param>
        /// <returns>A value indicating the current state of debugging.</returns>
        public DebugState QueryDebugState(VIReference viReference)
        {
            int nativeState;
            RuntimeErrorCode error;
            try
            {
                // An exception from the native call is logged and rethrown. A returned error code
                // is raised separately after the call, so both failure kinds surface as
                // exceptions.
                error = _queryDebugState(viReference, out nativeState);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
            error.ThrowIfError("NCGQueryDebugState");
            // The raw int is cast to DebugState without validation, so values unknown to the enum
            // pass through unchanged.
            return (DebugState)nativeState;
        }

        /// <summary>
        /// Shared wrapper for the debug map entry points: size and the buffer pointer are filled by
        /// native code, and exceptions are logged before they are rethrown.
        /// </summary>
        private RuntimeErrorCode ExtractDebugInfoFromCompiledVI(NativeFlattenedObjectBuffer flattenedVI, GetDebugMapsDelegate func,
            ref IntPtr inPointers, ref int size)
        {
            try
            {
                return func(flattenedVI, ref size, ref inPointers);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Copies size ints out of the native buffer, hands them to the deserializer, then releases
        /// the buffer. If deserializeAction throws, the buffer is not freed.
        /// </summary>
        private void DeserializeDebugInfo(IntPtr inPointers, int size, Action<int[], int> deserializeAction)
        {
            var outPointers = new int[size];
            Marshal.Copy(inPointers, outPointers, 0, size);

            deserializeAction(outPointers, size);
            // Freed only after deserializeAction has read from the managed copy; the managed array
            // does not depend on this memory.
            Marshal.FreeCoTaskMem(inPointers);
        }

        /// <summary>
        /// Gets the serialized source UID to string identifier map for the given flattened VI
        /// </summary>
        /// <param name="flattenedVI">The flattened VI to get the map from</param>
        /// <returns>The source UID to string identifier map for the given flattened VI</returns>
        internal IDictionary<Uid, string> GetSourceUidToStringIdentifier(NativeFlattenedObjectBuffer flattenedVI)
        {
            int size = 0;
            IntPtr inPointers = IntPtr.Zero;
            var pointerToStringMap = new Dictionary<Uid, string>();
            // When the native call fails or reports zero entries, nothing is copied or freed and
            // an empty map is returned.
            if (ExtractDebugInfoFromCompiledVI(flattenedVI, _getSourceUidToStringIdentifier, ref inPointers, ref size) == RuntimeErrorCode.NoError
                && size > 0)
            {
                // The native side returns an array of string pointers, one per uid, with the uid
                // equal to the array position. Each string and the outer array are freed here with
                // FreeCoTaskMem after copying, so the native side must allocate them with the
                // matching COM task allocator.
                var ptrs = new IntPtr[size];
                Marshal.Copy(inPointers, ptrs, 0, size);

                for (int i = 0; i < size; i++)
                {
                    // The string is copied before its native memory is freed; the free must stay
                    // after the copy.
                    pointerToStringMap[new Uid(i)] = Utf8Marshaler.NativeToString(ptrs[i]);
                    Marshal.FreeCoTaskMem(ptrs[i]);
                }
                Marshal.FreeCoTaskMem(inPointers);
            }

            return pointerToStringMap;
        }

        /// <summary>
        /// Gets the serialized signal UID to wire info map for the given flattened VI
        /// </summary>
        /// <param name="flattenedVI">The flattened VI to get the map from</param>
        /// <returns>The signal UID to wire info map for the given flattened VI</returns>
        internal IDictionary<Uid, WireInfo> GetSignalUidToWireInfo(NativeFlattenedObjectBuffer flattenedVI)
        {
            var signalUidToWireInfo = new Dictionary<Uid, WireInfo>();
            var inPointers = IntPtr.Zero;
            int size = 0;
            if (ExtractDebugInfoFromCompiledVI(flattenedVI, _getSignalUidToWireInfo, ref inPointers, ref size) == RuntimeErrorCode.NoError
                && size > 0)
            {
                DeserializeDebugInfo(inPointers, size, (outPointers, deserializedSize) =>
                {
                    // Each record is variable-length: node uid, signal uid, a count N, then N
                    // affected signal uids, so the cursor advances by 3 + N. Example: [7, 12, 2,
                    // 30, 31, 8, 13, 0] yields signal 12 -> (node 7, affected {30, 31}) and signal
                    // 13 -> (node 8, none), with i moving 0 -> 5 -> 8. The loop trusts the native
                    // count; a record cut short reads past the copied array and throws.
                    for (int i = 0; i < deserializedSize;)
                    {
                        // The format is:
                        // - 1 node uid
                        // - 1 signal uid
                        // - 1 number of affected signal uids
                        // - N affected signal uids (where N = # of affected signal uids)
                        var nodeUid = new Uid(outPointers[i]);
                        var signalUid = new Uid(outPointers[i + 1]);
                        var affectedSignalsSize = outPointers[i + 2];

                        var affectedSignalUids = new List<Uid>();
                        for (int j = 0; j < affectedSignalsSize; ++j)
                        {
                            affectedSignalUids.Add(new Uid(outPointers[i + 3 + j]));
                        }

                        var wireInfo = new WireInfo(nodeUid, affectedSignalUids);
                        signalUidToWireInfo[signalUid] = wireInfo;
                        i += 3 + affectedSignalsSize;
                    }
                });
            }

            return signalUidToWireInfo;
        }

        /// <summary>
        /// Gets the serialized debug index to node uid map for the given flattened VI
        /// </summary>
        /// <param name="flattenedVI">The flattened VI to get the map from</param>
        /// <returns>The debug index to node uid map for the given flattened VI</returns>
        internal IDictionary<DebugIndex, Uid> GetNodeAfterDebugIndexToNodeUid(NativeFlattenedObjectBuffer flattenedVI)
        {
            var debugIndexToNodeUidMap = new Dictionary<DebugIndex, Uid>();
            var inPointers = IntPtr.Zero;
            int size = 0;
            if (ExtractDebugInfoFromCompiledVI(flattenedVI, _getNodeAfterDebugIndexToNodeUid, ref inPointers, ref size) == RuntimeErrorCode.NoError
                && size > 0)
            {
                DeserializeDebugInfo(inPointers, size, (outPointers, deserializedSize) =>
                {
                    // The position in the buffer is the debug index itself; only node uids are
                    // stored. Example: [40, 41, 40] maps indices 0, 1 and 2 to uids 40, 41 and 40.
                    for (int i = 0; i < size; i++)
                    {
                        debugIndexToNodeUidMap[new DebugIndex(i)] = new Uid(outPointers[i]);
                    }
                });
            }

            return debugIndexToNodeUidMap;
        }

        /// <summary>
        /// Gets the serialized node uid to debug index map for the given flattened VI
        /// </summary>
        /// <param name="flattenedVI">The flattened VI to get the map from</param>
        /// <returns>The node uid to debug index map for the given flattened VI</returns>
        internal IDictionary<Uid, DebugIndex> GetNodeUidToBeforeDebugIndex(NativeFlattenedObjectBuffer flattenedVI)
        {
            var nodeUidToDebugIndexMap = new Dictionary<Uid, DebugIndex>();
            var inPointers = IntPtr.Zero;
            int size = 0;
            if (ExtractDebugInfoFromCompiledVI(flattenedVI, _getUidToBeforeDebugIndex, ref inPointers, ref size) == RuntimeErrorCode.NoError
                && size > 0)
            {
                DeserializeDebugInfo(inPointers, size, (outPointers, deserializedSize) =>
                {
                    // The buffer is a flat list of (node uid, debug index) pairs read two ints at
                    // a time. A repeated uid overwrites the earlier entry, so the last pair wins.
                    for (int i = 0; i < size; i += 2)
                    {
                        nodeUidToDebugIndexMap[new Uid(outPointers[i])] = new DebugIndex(outPointers[i + 1]);
                    }
                });
            }

            return nodeUidToDebugIndexMap;
        }

        /// <summary>
        /// Gets the serialized signal debug index to signal info map for the given flattened VI
        /// </summary>
        /// <param name="flattenedVI">The flattened VI to get the map from</param>
        /// <returns>The signal debug index to signal info map for the given flattened VI</returns>
        internal IDictionary<SignalIndex, SignalInfo> GetSignalIndexToSignalInfo(NativeFlattenedObjectBuffer flattenedVI)
        {
            var signalIndexToSignalInfoMap = new Dictionary<SignalIndex, SignalInfo>();
            var inPointers = IntPtr.Zero;
            int size = 0;
            if (ExtractDebugInfoFromCompiledVI(flattenedVI, _getSignalDebugIndexToSignalInfo, ref inPointers, ref size) == RuntimeErrorCode.NoError
                && size > 0)
            {
                DeserializeDebugInfo(inPointers, size, (outPointers, deserializedSize) =>
                {
                    // The buffer holds pairs of ints (node uid, debug index), so the entry count
                    // is half the int count. Example: size 6 gives three signals, indices 0..2,
                    // read from positions (0,1), (2,3), (4,5). An odd trailing int is ignored.
                    int deserializedSizeAdjusted = deserializedSize / 2;
                    for (int i = 0; i < deserializedSizeAdjusted; i++)
                    {
                        int curIndexIn2Ints = i * 2;
                        var signalInfo = new SignalInfo(new Uid(outPointers[curIndexIn2Ints]), new DebugIndex(outPointers[curIndexIn2Ints + 1]));
                        signalIndexToSignalInfoMap[new SignalIndex(i)] = signalInfo;
                    }
                });
            }

            return signalIndexToSignalInfoMap;
        }

        /// <summary>
        /// Gets the pending node for the given VI
        /// </summary>
        /// <param name="viReference">The VI reference to get the pending node for</param>
        /// <returns>The pending node for the given VI</returns>
        public string GetPendingNode(VIReference viReference)
        {
            // Runs on the native UI thread when needed. The returned UTF-8 string is copied, and
            // the native pointer is not freed here.
            return Utf8Marshaler.NativeToString(
                (IntPtr)NativeUIThreadDispatcher.InvokeIfNecessary(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    _getPendingNode,
                    viReference));
        }

        /// <summary>
        /// Gets the native executable id of the calling vi in single-threaded debugging.
        /// </summary>
        /// <param name="targetName"> The target name of the app the the caller VI is running in. </param>
        /// <returns>The native executable id of the UI thread caller VI.</returns>
        internal NativeExecutableRuntimeId GetThreadCallerVIReference(QualifiedName targetName)
        {
            IntPtr qualifiedName;
            int cloneNumber;
            IntPtr context;
            RuntimeErrorCode err;
            try
            {
                // Calls the native side directly, not through the dispatcher, so it reports the
                // caller for whichever thread makes this call.
                err = _getThreadCallerVIReference(out qualifiedName, out cloneNumber, out context);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
            err.ThrowIfError("NCGGetThreadCallerVIReference");
            // Built only after the error check, so a failed query never wraps an unset context
            // pointer.
            var targetContext = new NativeLVContext(context);

            var virtualInstrumentName = Utf8Marshaler.NativeToString(qualifiedName);
            // The component name is taken from the runtime name string, so it is only as good as
            // the name the native side returned.
            var componentName = RuntimeNameHelper.GetComponentNameFromRuntimeString(virtualInstrumentName);
            return new NativeExecutableRuntimeId(virtualInstrumentName, cloneNumber, targetContext, componentName);
        }

        /// <summary>
        /// Enable highlighting execution
        /// </summary>
        /// <param name="viReference">VI reference</param>
        public Task EnableHighlightExecutionAsync(VIReference viReference)
        {
            return ToggleHighlightingAsync(viReference, true);
        }

        /// <summary>
        /// Disable highlighting execution
        /// </summary>
        /// <param name="viReference">VI reference</param>
        public Task DisableHighlightExecutionAsync(VIReference viReference)
        {
            return ToggleHighlightingAsync(viReference, false);
        }

        private Task ToggleHighlightingAsync(VIReference viReference, bool enable)
        {
            // When already on the native UI thread, the call is made directly and a completed task
            // is returned. Dispatching from that thread and waiting on the result could block the
            // thread that has to run it.
            if (IsNativeUIThread())
            {
                _toggleHighlight(viReference, enable);
                return Task.CompletedTask;
            }
            
            return NativeUIThreadDispatcher.InvokeAsync(
                   PlatformDispatcherPriority.Send,
                   PlatformDispatcher.AsyncOperationAlwaysValid,
                   () => _toggleHighlight(viReference, enable), CancellationToken.None, "NCGToggleHilite");
        }

        /// <summary>
        /// Registers a function to be called every time VI execution starts or stops
        /// </summary>
        /// <param name="callback">The callback function for the VI execution start and stop</param>
        /// <param name="context">The context of the VI</param>
        internal void RegisterSubVIExecutionStartAndStopCallback(NativeLVContext context, SubVIExecutionStartAndStopCallback callback)
        {
            try
            {
                _registerSubVIExecutionStartAndStopCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Registers a show node callback to be executed when a node is hit
        /// </summary>
        /// <param name="context">The context of the VI</param>
        /// <param name="callback">The method to call on a node</param>
        internal void RegisterShowNodeCallback(NativeLVContext context, ShowNodeCallback callback)
        {
            try
            {
                _registerShowNodeCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        internal void RegisterLogOutputMessageCallback(NativeLVContext context, LogOutputMessageCallback callback)
        {
            try
            {
                _registerLogOutputMessageCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Registers a start highlighting callback to be executed when the VI starts highlighting
        /// </summary>
        /// <param name="context">The context of the VI</param>
        /// <param name="callback">The method to call when the VI starts highlighting</param>
        internal void RegisterStartHighlightingCallback(NativeLVContext context, StartHighlightingCallback callback)
        {
            try
            {
                _registerStartHighlightingCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Sets a breakpoint at the specified location for the specified VI
        /// </summary>
        /// <param name="viReference">The VI reference to set the breakpoint on</param>
        /// <param name="locationIdentifier">The string identifier for the location to set the breakpoint</param>
        /// <param name="conditionJsonString">Json string that represents which argument to break on and what value to break on</param>
        /// <returns>True if breakpoint was set</returns>
        internal async Task<bool> SetBreakpointAsync(VIReference viReference, string locationIdentifier,
            string conditionJsonString)
        {
            // Send priority places the breakpoint change ahead of work already queued on the
            // dispatcher. Any error code other than NoError becomes false; the code itself is not
            // surfaced.
            var error = await NativeUIThreadDispatcher.InvokeAsync(PlatformDispatcherPriority.Send, PlatformDispatcher.AsyncOperationAlwaysValid, () =>
            {
                return _setBreakpoint(viReference, locationIdentifier, conditionJsonString);
            }, CancellationToken.None, "trying to set breakpoint on " + locationIdentifier);
            return error == RuntimeErrorCode.NoError;
        }

        /// <summary>
        /// Clears a breakpoint at the specified location for the specified VI
        /// </summary>
        /// <param name="viReference">The VI reference to clear the breakpoint on</param>
        /// <param name="locationIdentifier">The string identifier to clear the breakpoint</param>
        /// <returns>True if breakpoint was cleared</returns>
        internal async Task<bool> ClearBreakpointAsync(VIReference viReference, string locationIdentifier)
        {
            var error = await NativeUIThreadDispatcher.InvokeAsync(PlatformDispatcherPriority.Send, PlatformDispatcher.AsyncOperationAlwaysValid, () =>
            {
                return _clearBreakpoint(viReference, locationIdentifier);
            }, CancellationToken.None, "trying to clear breakpoint on " + locationIdentifier);
            return error == RuntimeErrorCode.NoError;
        }


        /// <summary>
        /// Registers a callback to handle VIServerOpenVIReference callbacks in LabVIEW Targets, deploying from source if necessary.
        /// The newly-deployed component will be deployed as part of a batch with the rest of the components reachable from the root component.
        /// If restrictToVISources is set to true, then loading or deploying ONLY from .vi files will be allowed.
        /// </summary>
        /// <param name="context">The context of the VI</param>
        /// <param name="callback">The callback method to deploy a VI from source</param>
        internal void RegisterVIServerCallbacks(NativeLVContext context, DeployFromSourceForOpenVIReferenceCallback callback)
        {
            try
            {
                _registerVIServerCallbacks(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }


        /// <summary>
        /// Registers a callback to handle changes to the probe data
        /// </summary>
        /// <param name="context">the context of the VI</param>
        /// <param name="callback">the method to call when probe data are available</param>
        internal void RegisterProbeDataAvailableCallback(NativeLVContext context, NotifyProbeDataAvailableCallback callback)
        {
            try
            {
                _registerProbeDataAvailableCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Registers a callback for log output in the native target.
        /// </summary>
        /// <param name="context">The context of the VI</param>
        /// <param name="minimumLevel">The minimum debug output level to log</param>
        /// <param name="callback">The method to call when there is log output for the specified minimum log level</param>
        internal void RegisterContextLogEntryCallback(NativeLVContext context, DebugOutputLevel minimumLevel, LogEntryCallback callback)
        {
            try
            {
                _registerContextLogEntryCallback(context, minimumLevel, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Registers a callback to determine if a component is contained within by-ref component
        /// </summary>
        /// <param name="context">The context of the runtime</param>
        /// <param name="isInByReferenceComponentCallback">The method to call on whether a component is contained within a by-ref component.</param>
        internal void RegisterIsInByReferenceComponentCallback(NativeLVContext context, IsInByReferenceComponentCallback isInByReferenceComponentCallback)
        {
            // Null is rejected before any native call is made, so the runtime never receives a
            // null function pointer from here.
            Verifier.VerifyArgumentIsNotNull(isInByReferenceComponentCallback, nameof(isInByReferenceComponentCallback));
            try
            {
                _registerIsInByReferenceComponentCallback(context, isInByReferenceComponentCallback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Registers a method to deploya component.
        /// </summary>
        /// <param name="context">The context of the runtime</param>
        /// <param name="deployComponentFromSourceCallback">The helper methtod used for deploying a component during a batch deploy</param>
        internal void RegisterDeployComponentFromSourceCallback(NativeLVContext context, DeployComponentFromSourceCallback deployComponentFromSourceCallback)
        {
            // Same null guard as for the by-reference callback.
            Verifier.VerifyArgumentIsNotNull(deployComponentFromSourceCallback, nameof(deployComponentFromSourceCallback));
            try
            {
                _registerDeployComponentFromSourceCallback(context, deployComponentFromSourceCallback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Registers a callback to handle when a component reference is opened/closed on the target
        /// </summary>
        /// <param name="context">The context of the runtime</param>
        /// <param name="componentReferenceOpened">The method to call when a component reference is opened</param>
        /// <param name="componentReferenceClosed">The method to call when a component reference is closed</param>
        internal void RegisterComponentReferenceCallbacks(NativeLVContext context, ComponentReferenceOpenedCallback componentReferenceOpened,
            ComponentReferenceClosedCallback componentReferenceClosed)
        {
            // Unlike the other registration methods, exceptions here are not logged before they
            // propagate.
            _registerComponentReferenceCallbacks(context, componentReferenceOpened, componentReferenceClosed);
        }

        /// <summary>
        /// Marks the given signal as having a probe on it
        /// </summary>
        /// <param name="viReference">The VI reference to mark the given signal on</param>
        /// <param name="signalIdentifier">The string identifier for the signal that is being marked</param>
        /// <returns>True if the signal is marked</returns>
        internal bool AddProbe(VIReference viReference, string signalIdentifier)
        {
            RuntimeErrorCode error;
            try
            {
                error = _addProbe(viReference, signalIdentifier);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
            return error == RuntimeErrorCode.NoError;
        }

        /// <summary>
        /// Removes the given signal from having a probe on it
        /// </summary>
        /// <param name="viReference">The VI reference to unmark the given signal on</param>
        /// <param name="signalIdentifier">The string identifier for the singal that is being unmarked</param>
        /// <returns>True if the signal is unmarked</returns>
        internal bool RemoveProbe(VIReference viReference, string signalIdentifier)
        {
            RuntimeErrorCode error;
            try
            {
                error = _removeProbe(viReference, signalIdentifier);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
            return error == RuntimeErrorCode.NoError;
        }

        /// <summary>
        /// Enables retain wire values
        /// </summary>
        /// <param name="viReference">VI reference</param>

        public Task EnableRetainWireValuesAsync(VIReference viReference)
        {
            return SetRetainWireValuesAsync(viReference, true);
        }

        /// <summary>
        /// Disables retain wire values
        /// </summary>
        /// <param name="viReference">VI reference</param>
        public Task DisableRetainWireValuesAsync(VIReference viReference)
        {
            return SetRetainWireValuesAsync(viReference, false);
        }

        private Task SetRetainWireValuesAsync(VIReference viReference, bool enable)
        {
            // Same thread rule as for highlighting: call directly on the native UI thread,
            // otherwise dispatch at Send priority.
            if (IsNativeUIThread())
            {
                // The returned error code is discarded in both paths, so a failure to change the
                // setting is not reported to the caller.
                _setRetainWireValues(viReference, enable);
                return Task.CompletedTask;
            }

            return NativeUIThreadDispatcher.InvokeAsync(
                PlatformDispatcherPriority.Send,
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () => _setRetainWireValues(viReference, enable),
                CancellationToken.None,
                "NCGSetRetainWireValues");
        }

        /// <summary>
        /// Clears the given node's debug flags believing that we are stepping over them
        /// </summary>
        /// <param name="viReference">The VI reference</param>
        /// <param name="nodeIdentifier">The node string identifier</param>
        internal void ClearSingleStepDebugFlag(VIReference viReference, string nodeIdentifier)
        {
            NativeUIThreadDispatcher.BeginInvokeIfNecessaryLogMgErr(
                "NCGClearSingleStepDebugFlag",
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    return _clearSingleStepDebugFlag(viReference, nodeIdentifier);
                });
        }

        /// <summary>
        /// Sets a temporary breakpoint at the location just before the given VI ends execution.
        /// </summary>
        /// <param name="viReference">The VI reference to add breakpoint to.</param>
        internal void SetCallerTempBreakpoint(VIReference viReference)
        {
            NativeUIThreadDispatcher.BeginInvokeIfNecessaryLogMgErr(
                "NCGSetCallerTempBreakpoint",
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    return _setCallerTempBreakpoint(viReference);
                });
        }

        /// <summary>
        /// Gets the preceding node
        /// </summary>
        /// <param name="viReference">The VI reference to get the preceding node</param>
        /// <param name="nodeIdentifier">The node string identifier to get the preceding node</param>
        /// <returns>The identifier for the preceding node</returns>
        internal string PrecedentNode(VIReference viReference, string nodeIdentifier)
        {
            // Like GetPendingNode, this copies the native string without freeing the pointer.
            return Utf8Marshaler.NativeToString(
                (IntPtr)NativeUIThreadDispatcher.InvokeIfNecessary(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    _precedentNode,
                    viReference,
                    nodeIdentifier));
        }

        /// <summary>
        /// Sets the VI into a paused state
        /// </summary>
        /// <param name="viReference">VI reference</param>
        internal void SetPaused(VIReference viReference)
        {
            // Fire-and-forget: the error code from the native call is discarded and is not logged.
            NativeUIThreadDispatcher.BeginInvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
            {
                _setPaused(viReference);
            }, nameof(SetPaused));
        }

        /// <summary>
        /// Runs VI till the specified node and then pauses
        /// </summary>
        /// <param name="viReference">The reference to the VI to set to paused</param>
        /// <param name="nodeIdentifier">The string identifier for the node to which the VI should be paused</param>
        internal void RunAndPause(VIReference viReference, string nodeIdentifier)
        {
            // Unlike the IfNecessary variants, this always queues the call, even when already on
            // the native UI thread.
            NativeUIThreadDispatcher.BeginInvokeLogMgErr("RunAndPause",
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    return _runAndPause(viReference, nodeIdentifier);
                });
        }

        /// <summary>
        /// Finished highlighting
        /// </summary>
        internal void FinishedHighlighting(VIReference viReference, uint opaqueCookieArgument)
        {
            NativeUIThreadDispatcher.BeginInvokeIfNecessaryLogMgErr(
                "NCGFinishedHilighting",
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    return _finishedHighlighting(viReference, opaqueCookieArgument);
                });
        }

        /// <summary>
        /// Step Into
        /// </summary>
        /// <param name="viRef">The VI Reference</param>
        internal void StepIn(VIReference viRef)
        {
            NativeUIThreadDispatcher.BeginInvokeLogMgErr("NCGStepIn",
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    return _stepIn(viRef);
                });
        }

        /// <summary>
        /// Step Over
        /// </summary>
        /// <param name="viRef">The VI Reference</param>
        internal void StepOver(VIReference viRef)
        {
            NativeUIThreadDispatcher.BeginInvokeLogMgErr("NCGStepOver",
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    return _stepOver(viRef);
                });
        }

        /// <summary>
        /// Query the runtime for the current active simulation id if we are in FPGA simulation mode
        /// Since it uses a shared resource raising an error in the runtime since FPGA Simulation Host might not have been launched out of process we do not need to report it
        /// </summary>
        /// <param name="simulationId">0 indicates no simulation happening and anything greater than zero is associated with the treeIndex of the entry in the simulation tree</param>
        public bool FpgaGetActiveSimulationId(out int simulationId)
        {
            var successful = false;
            try
            {
                // Set before the native call because the parameter is passed by ref. The value -1
                // is left in place if the native side does not write it. The return value tells
                // whether the value can be trusted.
                simulationId = -1;
                // Any error code other than NoError gives false, not an exception; only exceptions
                // raised by the call itself are logged and rethrown.
                if (_fpgaGetActiveSimulationIdDelegate(ref simulationId) == RuntimeErrorCode.NoError)
                {
                    successful = true;
                }
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
            return successful;
        }

        /// <summary>
        /// Add simulation with appropriate tree entry in the native implementation
        /// </summary>
        public int AddSimulation()
        {
            try
            {
                return _addSimulation();
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Set the simulation id for the openvi call
        /// </summary>
        public int SetSimulationIdForVI(ref VIReference viReference, int simulationId)
        {
            try
            {
                return _setSimulationIdForVI(ref viReference, simulationId);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Check the host and remove the simulation from the tree if the host is shut down
        /// </summary>
        /// <returns>Error status</returns>
        public int CheckHostAndCleanupSharedResources(NativeLVContext targetContext)
        {
            try
            {
                return _checkHostAndCleanupSharedResourcesDelegate(targetContext);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Get the simulation Id for the VI
        /// </summary>
        /// <param name="viReference">Reference to the VI whose simulation id we want</param>
        public int GetSimulationIdForVI(ref VIReference viReference)
        {
            try
            {
                return _getSimulationIdForVI(ref viReference);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the clone number that corresponds to the given caller clone VI,
        /// callee reference VI, and strictTypeDef of the invoke node that calls that callee.
        /// </summary>
        internal int GetCloneNumberForReferencedVIOrClone(VIReference callerVIRef, VIReference calleeVIRef, string nodeIdentifier)
        {
            try
            {
                return _getCloneNumberForReferencedVIOrClone(callerVIRef, calleeVIRef, nodeIdentifier);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Force Step Out debugging to disable old states
        /// </summary>
        /// <param name="viRef">The VI Reference</param>
        internal void ForceStepOutDebugging(VIReference viRef)
        {
            NativeUIThreadDispatcher.BeginInvokeLogMgErr("NCGForceStepOutDebugging",
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    return _forceStepOutDebugging(viRef);
                });
        }

        /// <summary>
        /// Step Over of all instances of a node.
        /// </summary>
        /// <param name="viReference">CallerVI to StepOver until.</param>
        /// <param name="nodeIdentifier">String identifier of the node on which we want to stepOver until.</param>
        internal void StepOut(VIReference viReference, string nodeIdentifier)
        {
            NativeUIThreadDispatcher.BeginInvokeLogMgErr("NCGStepOut",
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    return _stepOut(viReference, nodeIdentifier);
                });
        }

        /// <summary>
        /// Releases the native buffer allocated for TdrData unflatten operation
        /// </summary>
        /// <param name="nativeType">The native type that this TDR data belongs to</param>
        /// <param name="tdrDataBuffer">The tdr data buffer to be freed.</param>
        internal unsafe void FreeTdrDataBuffer(NativeDataType nativeType, IntPtr tdrDataBuffer)
        {
            RuntimeErrorCode err;
            try
            {
                // The TDR pointer of the native type has to match the type that produced the
                // buffer.
                err = (RuntimeErrorCode)NativeUIThreadDispatcher.InvokeIfNecessary(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    _freeTdrDataBuffer,
                    nativeType.TdrPointer,
                    tdrDataBuffer);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
            // Only exceptions thrown by the call are rethrown as they are; an error code returned
            // by the native side is turned into an exception here.
            err.ThrowIfError("NCGFreeTdrDataBuffer");
        }

        /// <summary>
        /// Unload/Closes the specified shared library and its referenced libraries recursively if not used be others 
        /// </summary>
        /// <param name="searchName">Name of lvlib that shared library call node refers</param>
        /// <param name="unloadedContextList">List of contexts in which shared library was loaded</param>
        /// <returns>Error status</returns>
        public RuntimeErrorCode UnloadSharedLibrary(string searchName, out NativeLVContext[] unloadedContextList)
        {
            RuntimeErrorCode nativeCallResult;
            NativeLVContext[] unloadedContexts;
            int numberOfUnloadedContexts;
            try
            {
                nativeCallResult = RuntimeErrorCode.NoError;
                unloadedContexts = null;
                // The native call runs on the native UI thread. Its out values are handed back
                // through captured locals, which are initialised first so they are always
                // assigned.
                NativeUIThreadDispatcher.Invoke(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                {
                    nativeCallResult = _unloadSharedLibrary(searchName, out unloadedContexts, out numberOfUnloadedContexts);
                });
                // May be null when the native side reports no unloaded contexts. The count
                // returned beside it is not passed on to the caller.
                unloadedContextList = unloadedContexts;
                return nativeCallResult;
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Reload the shared library if it was not already
        /// </summary>
        /// <param name="context">LV context for the BD VI library that we want to unload/reload</param>
        /// <param name="fullName">Ring name of the shared library that we will attempt to reload</param>
        /// <returns>Error status</returns>
        public RuntimeErrorCode ReloadSharedLibrary(NativeLVContext context, string fullName)
        {
            try
            {
                return (RuntimeErrorCode)NativeUIThreadDispatcher.Invoke(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    _reloadSharedLibrary,
                    context,
                    fullName);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Set exception catching mode for "External Call To Function"
        /// 
        /// Mode 0: Do not catch any exception.
        /// Mode 1: Only catch SEH exceptions on Windows (default).
        /// Mode 2: Only catch C++ exceptions.
        /// Mode 3: Catch all exceptions.
        /// </summary>
        /// <param name="mode">Exception catching mode.</param>
        /// <returns>Error status</returns>
        public RuntimeErrorCode SetExtFunctionExceptionCatchingMode(int mode)
        {
            try
            {
                return (RuntimeErrorCode)NativeUIThreadDispatcher.Invoke(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    _setExtFunctionExceptionCatchingMode,
                    mode);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// This method calls LVTypeDescriptor::UnflattenXML to unflatten the xml to data using the type specified.
        /// The `marshaler` parameter must be the same type that was used to MarshalToCsharp.
        /// </summary>
        /// <param name="flattenedXmlValue">The xml that should be unflattened.</param>
        /// <param name="type">The ValriTor of the memory where the data will be unflattened.</param>
        /// <param name="marshaler">The marshaler that should be used to convert the data into a C# object</param>
        /// <returns>The c# object that was converted from the data pointer with the type and marshaler</returns>
        public object UnflattenLVXml(string flattenedXmlValue, ValriTor type, NativeMarshal marshaler)
        {

            IntPtr dataPointer = IntPtr.Zero;
            // The cleanup action frees whatever dataPointer holds when the using block exits,
            // including after an error or after the marshaler has thrown. Freeing IntPtr.Zero is
            // expected to be harmless.
            var cleanup = new DisposeAction(() =>
            {
                Marshal.FreeCoTaskMem(dataPointer);
            });

            try
            {
                // The cleanup is declared before nativeType, so nativeType is disposed first and
                // the data buffer is freed after it.
                using (cleanup)
                using (NativeDataType nativeType = NativeDataTypeFactory.FromValriTor(type, JsonTypeSerialization.Default, this))
                {
                    RuntimeErrorCode err = _unflattenLVXml(flattenedXmlValue, nativeType.TdrPointer, out dataPointer);
                    err.ThrowIfError("NCGUnflattenLVXML");

                    // The marshaler reads the native data into a managed object before the buffer
                    // is freed by the cleanup.
                    return marshaler.Read(dataPointer, nativeType);
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Register the "Get Project Path" callback for app in runtime
        /// </summary>
        /// <param name="context">The target app context</param>
        /// <param name="callback">The callback to call</param>
        internal void RegisterGetProjectPathCallback(NativeLVContext context, GetProjectPathCallback callback)
        {
            try
            {
                _setGetProjectPathCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Register the "Get VI Path" callback for app in runtime
        /// </summary>
        /// <param name="context">The target app context</param>
        /// <param name="callback">The callback to call</param>
        internal void RegisterGetComponentPathCallback(NativeLVContext context, GetComponentPathCallback callback)
        {
            try
            {
                _setGetComponentPathCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Register the "Get VI Path From Name" callback for app in runtime
        /// </summary>
        /// <param name="context">The target app context</param>
        /// <param name="callback">The callback to call</param>
        internal void RegisterGetComponentPathFromNameCallback(NativeLVContext context, GetComponentPathFromNameCallback callback)
        {
            try
            {
                _setGetComponentPathFromNameCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Register the "Get Component Properties" callback for app in runtime
        /// </summary>
        /// <param name="context">The target app context</param>
        /// <param name="callback">The callback to call</param>
        internal void RegisterGetComponentPropertiesCallback(NativeLVContext context, GetComponentPropertiesCallback callback)
        {
            try
            {
                _setGetComponentPropertiesCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }

        /// <summary>
        /// Register the "Get Qualified Target Name" callback for app in runtime
        /// </summary>
        /// <param name="context">The target app context</param>
        /// <param name="callback">The callback to call</param>
        internal void RegisterGetQualifiedTargetNameCallback(NativeLVContext context, GetQualifiedTargetNameCallback callback)
        {
            try
            {
                _registerGetQualifiedTargetNameCallback(context, callback);
            }
            catch (Exception ex)
            {
                Log.ReportError(NcgExceptions.ExceptionAcrossBoundariesErrorMessage, ex);
                throw;
            }
        }


        /// <summary>
        /// Get formatted description of error from specified source code.
        /// </summary>
        /// <param name="status">The status of the error.</param>
        /// <param name="code">The error code.</param>
        /// <param name="source">The source of the error.</param>
        /// <returns>ErrorInformation</returns>
        internal NationalInstruments.Design.ErrorInformation GetFormattedErrorDescription(bool status, int code, string source)
        {
            string formattedSource;
            string details;
            int[] boldStart;
            int[] boldEnd;
            int boldArraySizeOut;
            // This call is not dispatched to the UI thread and not wrapped for logging, unlike the
            // other entry points. The bold size count is not passed on.
            _getFormattedErrorDescription(status, code, source, out boldStart, out boldEnd, out boldArraySizeOut,
            out formattedSource, out details);
            var errorInformation = new NationalInstruments.Design.ErrorInformation(formattedSource, details, boldStart, boldEnd);
            return errorInformation;
        }

        /// <summary>
        /// Static and shared by all instances, but assigned in the instance initializer. The
        /// constructor is private and the class has a single lazy instance, so it is set exactly
        /// once.
        /// </summary>
        private static GetFormattedErrorDescriptionDelegate _getFormattedErrorDescription = null;
        #endregion

        #region EntryPoint Delegates

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr GetPendingNodeDelegate(VIReference viReference);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetThreadCallerVIReferenceDelegate(
            out IntPtr qualifiedName,
            out int cloneNumber,
            out IntPtr context);

        /// <summary>
        /// U1 marshals the bool as a single byte rather than the default four-byte form.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void ToggleHighlightDelegate(VIReference viReference, [MarshalAs(UnmanagedType.U1)] bool set);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr GetErrorMessageDelegate(VIReference viReference);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode ResumeVirtualInstrumentDelegate(VIReference viReference);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode QueryDebugStateDelegate(VIReference viReference, out int result);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate long LoadInteractiveComponentDelegate(NativeLVContext containingContext,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String componentName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String componentPath,
            int allMembersCount,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] String[] allMemberNames,
            int topLevelMembersCount,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] String[] topLevelMemberNames,
            int exportedMembersCount,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] String[] exportedMemberNames
            );

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode UnloadInteractiveComponentDelegate(NativeLVContext containingContext, long componentToken);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate long ReloadInteractiveComponentDelegate(NativeLVContext containingContext, long componentToken,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String componentName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String componentPath,
            int allMembersCount,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] String[] allMemberNames,
            int topLevelMembersCount,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] String[] topLevelMemberNames,
            int exportedMembersCount,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] String[] exportedMemberNames
            );

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate TypeReference LoadClassDelegate(
            NativeFlattenedObjectBuffer flattenedClass,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String className,
            NativeLVContext containingContext);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode LoadVirtualInstrumentDebugInfoDelegate(
            NativeLVContext context,
            NativeFlattenedObjectBuffer flattenedVI,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 3)]
        out String[] resultBuffer,
            out int entryCount);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode UnloadClassDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String className,
            NativeLVContext containingContext);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate VIReference OpenVirtualInstrumentDelegate(NativeFlattenedObjectBuffer flattenedVI,
                   [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String viName,
                   NativeLVContext containingContext);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate VIReference ReloadVirtualInstrumentDelegate(VIReference viReference, NativeFlattenedObjectBuffer flattenedVI);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CloseVirtualInstrumentDelegate(VIReference viReference);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterShowNodeCallbackDelegate(NativeLVContext context, ShowNodeCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterSubVIExecutionStartAndStopCallbackDelegate(NativeLVContext context, SubVIExecutionStartAndStopCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterLogOutputMessageCallbackDelegate(NativeLVContext context, LogOutputMessageCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterStartHighlightingCallbackDelegate(NativeLVContext context, StartHighlightingCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate NotifierReference RegisterProbeDataAvailableCallbackDelegate(NativeLVContext context, NotifyProbeDataAvailableCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterIsInByReferenceComponentCallbackDelegate(NativeLVContext context, IsInByReferenceComponentCallback isInByReferenceComponentCallback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterDeployComponentFromSourceCallbackDelegate(NativeLVContext context, DeployComponentFromSourceCallback deployComponentFromSourceCallback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode DeployComponentIfNecessaryDelegate(
            NativeLVContext context,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String componentName);

        /// <summary>
        /// BestFitMapping off and ThrowOnUnmappableChar on make unmappable characters throw instead
        /// of being silently replaced by a near match.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal delegate RuntimeErrorCode DeployFromSourceForOpenVIReferenceCallback(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string viName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string componentName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string callingVIName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string callingVIOwningComponentName,
            [MarshalAs(UnmanagedType.U1)] bool restrictToVISourceMoc,
            out VIReference viReference
            );

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterComponentReferenceCallbacksDelegate(
            NativeLVContext context,
            ComponentReferenceOpenedCallback opened,
            ComponentReferenceClosedCallback closed);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode SetBreakpointDelegate(VIReference viReference, [
            MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String identifier,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String conditionJsonString);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode ClearBreakpointDelegate(VIReference viReference,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String identifier);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode MarkSignalProbedDelegate(VIReference viReference,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String signalIdentifier);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode UnmarkSignalProbedDelegate(VIReference viReference,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String signalIdentifier);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void MarkAllDcosToNeedUpdateDelegate(VIReference viRef);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode SetRetainWireValuesDelegate(VIReference viReference, [MarshalAs(UnmanagedType.U1)] bool set);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode ClearSingleStepDebugFlagDelegate(VIReference viReference, [
            MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String identifier);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode SetCallerTempBreakpointDelegate(VIReference viReference);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr PrecedentNodeDelegate(VIReference viReference, [
            MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String identifier);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode SetPausedDelegate(VIReference viReference);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode RunAndPauseDelegate(VIReference viReference, [
            MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String nodeIdentifier);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode FinishedHighlightingDelegate(VIReference viReference, UInt32 opaqueCookieArgument);

        /// <summary>
        /// Both name arrays take their length from numberOfControls at parameter index 3, so they
        /// must have the same number of entries.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode StartPanelRecordingDelegate(
            VIReference viRef,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string logPath,
            IntPtr timestamp,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 3)] String[] compiledControlNames,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 3)] String[] controlNames,
            Int32 numberOfControls,
            RecordCompleteCallback recordComplete
        );
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode StepInDelegate(VIReference viReference);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode StepOverDelegate(VIReference viReference);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode StopPanelRecordingDelegate(VIReference viRef);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int AddSimulationDelegate();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int SetSimulationIdForVIDelegate(ref VIReference viReference, int simulationId);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int CheckHostAndCleanupSharedResourcesDelegate(NativeLVContext targetContext);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int GetSimulationIdForVIDelegate(ref VIReference viReference);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode FpgaGetActiveSimulationIdDelegate(ref int simulationId);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode ForceStepOutDebuggingDelegate(VIReference viRef);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode StepOutDelegate(VIReference viRef,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string nodeIdentifer);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode FlattenTdrDataDelegate(TdrPointer tdr, IntPtr sourceTdrDataPointer, out UInt32 flattenedTdrDataSize, out IntPtr flattenedTdrData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode FreeTdrDataBufferDelegate(TdrPointer tdr, IntPtr tdrDataBuffer);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterContextLogEntryCallbackDelegate(NativeLVContext owningContext, DebugOutputLevel minimumLevel, LogEntryCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int GetCloneNumberForReferencedVIOrCloneDelegate(VIReference callerVIRef, VIReference calleeVIRef, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string identifier);

        /// <summary>
        /// SizeParamIndex = 2 points at numberOfUnloadedContexts, which sets how many contexts the
        /// marshaler copies back.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode UnloadSharedLibraryDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String searchName,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.AsAny, SizeParamIndex = 2)] out NativeLVContext[] unloadedContextList,
            out int numberOfUnloadedContexts);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode ReloadSharedLibraryDelegate(NativeLVContext context, [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalTypeRef = typeof(Utf8Marshaler))] String fullName);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode SetExtFunctionExceptionCatchingModeDelegate(int mode);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode UnflattenLVXmlDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] String flattenedXmlValue,
            TdrPointer tdrPtr,
            out IntPtr unflattenedData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterVIServerCallbacksDelegate(
            NativeLVContext owningContext,
            DeployFromSourceForOpenVIReferenceCallback callback);


        /// <summary>
        /// Function pointer to call back to the runtime for the client to determine the project path.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal unsafe delegate void GetProjectPathCallback(
            MarshallableExecutableRuntimeId executableId,
            IntPtr stringHandle);

        /// <summary>
        /// Function pointer to call back to the runtime for the client to determine the component path.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal unsafe delegate void GetComponentPathCallback(
            MarshallableExecutableRuntimeId executableId,
            IntPtr stringHandle);

        /// <summary>
        /// Function pointer to call back to the runtime for the client to determine the component path.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal unsafe delegate void GetComponentPathFromNameCallback(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string itemExtendedName,
            IntPtr stringHandle);

        /// <summary>
        /// Function pointer to call back to the runtime for the client to get the properties of a component.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal unsafe delegate RuntimeErrorCode GetComponentPropertiesCallback(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string componentName,
            IntPtr /* TStringHandle */ componentPropertiesPtr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void SetGetProjectPathCallback(
            NativeLVContext owningContext,
            GetProjectPathCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void SetGetComponentPathCallback(
            NativeLVContext owningContext,
            GetComponentPathCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void SetGetComponentPathFromNameCallback(
            NativeLVContext owningContext,
            GetComponentPathFromNameCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void SetGetComponentPropertiesCallback(
            NativeLVContext owningContext,
            GetComponentPropertiesCallback callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))]
        internal unsafe delegate string GetQualifiedTargetNameCallback();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RegisterGetQualifiedTargetNameCallbackDelegate(
            NativeLVContext owningContext,
            GetQualifiedTargetNameCallback callback);

        /// <summary>
        /// SizeParamIndex = 5 ties both bold arrays to boldArraySizeOut, so the two arrays always
        /// have the same length.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void GetFormattedErrorDescriptionDelegate(
            [MarshalAs(UnmanagedType.U1)] bool status,
            Int32 code,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string source,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4, SizeParamIndex = 5)] out int[] boldStart,            
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4, SizeParamIndex = 5)] out int[] boldLengths,
            out int boldArraySizeOut,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] out string sourceOut,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] out string detailsOut
            );

        /// <summary>
        /// The only entry point delegate without an UnmanagedFunctionPointer attribute, so it uses
        /// the platform default calling convention, not an explicit Cdecl.
        /// </summary>
        private delegate RuntimeErrorCode GetDebugMapsDelegate(NativeFlattenedObjectBuffer flattenedVI, ref int size, ref IntPtr array);
        #endregion
    }
}
