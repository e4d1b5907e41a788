using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget
{
   /// <summary>
   /// Holds the C++ debugger callbacks struct.  It should not live on <see cref="LocalNativeDebugVI"/>, because that
   /// would make it impossible to stop debugging and reconstruct the IDebugTargetService without losing the callbacks
   /// struct.
   /// </summary>
   [PartCreationPolicy(CreationPolicy.NonShared)]
   [TargetModel("InProcessNativeDesktopTarget", typeof(NativeTargetCompilerServices), typeof(IDebugTarget))]
   public class LocalNativeDebugTargetService : NativeDebugTargetService, IModelObserver
   {
      // Callbacks should be readonly because the native code expects to hold onto them while we are debugging.  So if
      // we update the values, the native code's saved values will not change.
      readonly SubVIExecutionStartAndStopCallback _subVIExecutionStartAndStopCallback;
      readonly ShowNodeCallback _showNodeCallback;
      readonly StartHighlightingCallback _startHighlightingCallback;
      readonly NotifyProbeDataAvailableCallback _notifyProbeDataAvailableCallback;
      LocalNativeExecutionTarget _nativeExecutionTarget;

      // We need all of these dictionaries to be thread-safe, because we look up debug VIs and their names from
      // multiple threads.
      readonly ConcurrentDictionary<NativeExecutableEditorId, LocalNativeDebugVI> _debugVIMap = new ConcurrentDictionary<NativeExecutableEditorId, LocalNativeDebugVI>();

      /// <summary>
      /// Maps from marshallable IDs to corresponding managed EditorIDs. Guarded by <see cref="_nativeExecutableIdCache"/>.
      /// </summary>
      IDictionary<MarshallableExecutableRuntimeId, NativeExecutableEditorId> _nativeExecutableIdCache =
         new Dictionary<MarshallableExecutableRuntimeId, NativeExecutableEditorId>();

      /// <summary>
      /// Stores the signal names in the ID caches. The inner <see cref="Dictionary{TKey,TValue}"/> keeps track of
      /// caching specific to the executable. The value is the string, and the key is an IntPtr that points to the
      /// memory containing the signal ID. We originally used the memory location as the key instead of strings
      /// directly so we wouldn't have to compare the entire string many times. Guarded by <see cref="_signalIdCache"/>.
      /// </summary>
      IDictionary<NativeExecutableEditorId, Dictionary<IntPtr, string>> _signalIdCache =
         new Dictionary<NativeExecutableEditorId, Dictionary<IntPtr, string>>();

      public LocalNativeDebugTargetService()
      {
         // These callbacks are marked readonly because the native code expects to be able to hold onto the callback
         // while we are debugging.  We need to create the callbacks before the constructor of
         // LocalNativeExecutableFunction so we can call RegisterDebugCallbacks from there and have a valid callback
         // to register.
         _subVIExecutionStartAndStopCallback = OnSubVIExecutionStartAndStop;
         _showNodeCallback = OnShowNode;
         _startHighlightingCallback = OnStartHighlighting;
         _notifyProbeDataAvailableCallback = OnProbeDataAvailable;
      }

      /// <summary>
      /// This function exists purely to facilitate tests refactoring from target service to service factory.
      /// </summary>
      [Obsolete("Use ILocalNativeTargetTest instead. Only here to support deprecated utilities. 2018-10-22")]
      public void InitializeForTest(IExecutionTarget executionTarget, QualifiedName targetName, Envoy targetEnvoy, ICompositionHost host)
      {
         _nativeExecutionTarget = executionTarget as LocalNativeExecutionTarget;
         RegisterDebugCallbacks();
         if (AssociatedEnvoy != null)
         {
            host.Dispatcher.Invoke(PlatformDispatcher.AsyncOperationAlwaysValid, (Action)delegate
            {
               this.TargetName = (AssociatedEnvoy).MakeAbsoluteQualifiedName();
            });
         }
         else
         {
            TargetName = targetName;
         }
      }

      QualifiedName TargetName
      {
         get;
         set;
      }

      protected override void OnAttached(Envoy associatedEnvoy)
      {
         base.OnAttached(associatedEnvoy);
         TargetName = (AssociatedEnvoy).MakeAbsoluteQualifiedName();

         // FirstOrDefault yields null when no compiler service is inherited, and a non-local
         // execution target makes the cast null; either way RegisterDebugCallbacks fails its null
         // check rather than registering against nothing.
         _nativeExecutionTarget = AssociatedEnvoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault().ExecutionTarget as LocalNativeExecutionTarget;
         RegisterDebugCallbacks();

         // Observing the envoy lets a later rename update TargetName, which is what
         // GetNativeExecutableEditorId uses to build editor IDs.
         AssociatedEnvoy.AddObserver(this);
      }

      private void RegisterDebugCallbacks()
      {
         Verifier.VerifyValueIsNotNull(_nativeExecutionTarget, nameof(_nativeExecutionTarget));
         // Initialization must be done before the callbacks are registered, because the callbacks could fire as soon as they are registered.
         _nativeExecutionTarget.Initialize();
         // The delegates passed here are the readonly fields built in the constructor, so the
         // native side keeps referencing the same instances for as long as this service lives.
         NativeExecutionLibrary.Instance.RegisterSubVIExecutionStartAndStopCallback(_nativeExecutionTarget.LVContext, _subVIExecutionStartAndStopCallback);
         NativeExecutionLibrary.Instance.RegisterShowNodeCallback(_nativeExecutionTarget.LVContext, _showNodeCallback);
         NativeExecutionLibrary.Instance.RegisterStartHighlightingCallback(_nativeExecutionTarget.LVContext, _startHighlightingCallback);
         NativeExecutionLibrary.Instance.RegisterProbeDataAvailableCallback(_nativeExecutionTarget.LVContext, _notifyProbeDataAvailableCallback);
      }

      private void OnSubVIExecutionStartAndStop(MarshallableExecutableRuntimeId calleeExecutableId, MarshallableExecutableRuntimeId callerExecutableId, string callSiteRuntimeIdentifier, bool isExecutionStart)
      {
         try
         {
            // For a stop event with no debugger on the callee there is nothing to update, so the
            // next check returns early; for a start event a missing callee debugger fails the
            // verification below and is reported by the general catch.
            NativeDebugVI debugVI = GetDebugVIIfStillLoaded(calleeExecutableId);
            if (debugVI == null && !isExecutionStart)
            {
               // If we don't have debug info on the callee, then we don't care to create it on the caller.
               return;
            }
            Verifier.VerifyValueIsNotNull(debugVI, nameof(debugVI));

            LocalNativeDebugVI executionStartingVI = GetDebugVIIfStillLoaded(callerExecutableId);
            if (executionStartingVI == null && !isExecutionStart)
            {
               // If the user halts before a subVI completes, then execution stop will be called when the memory is
               // no long valid. Do not allow a stack overflow exception to original from there.
               return;
            }

            if (isExecutionStart)
            {
               // On start, the caller debugger may be null when the caller is no longer loaded; it
               // is passed through as is.
               debugVI.OnSubVIExecutionStart(executionStartingVI, callSiteRuntimeIdentifier);
            }
            else
            {
               debugVI.OnSubVIExecutionStop(executionStartingVI, callSiteRuntimeIdentifier);
            }
         }
         catch (ObjectDisposedException)
         {
            // Ignore, since the target is closing. Don't report, because this has potential to be called out of the error context and can report a bad error.
         }
         catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
         {
            NativeExecutionLibrary.Instance.Log.ReportErrorInternal(2768928366U, ex, ex.Message);
         }
      }


      private void OnShowNode(MarshallableExecutableRuntimeId marshallableExecutableId, string sourceId, bool isNode)
      {
         try
         {
            NativeDebugVI debugVI = GetDebugVIIfStillLoaded(marshallableExecutableId);
            if (debugVI == null)
            {
               return;
            }

            // Ensuring the call stack is up to date. Since the call stack holds onto the caller VI, it needs to be
            // up to date for the Debugger Service to create debugging information for the caller. See
            // LVDebugging.OnBreakpointHit for more information.
            var callStack = ((LocalNativeExecutableFunction)debugVI.Executable).GetCallStack();

            var breakpointInfo = new BreakpointHitEventArgs(
                sourceId,
                isNode ? BreakObjectType.Node : BreakObjectType.Function,
                null);

            debugVI.OnShowNode(breakpointInfo);
         }
         catch (ObjectDisposedException)
         {
            // Ignore, since the target is closing. Don't report, because this has potential
            // to be called out of the error context and can report a bad error.
         }
         catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
         {
            NativeExecutionLibrary.Instance.Log.ReportErrorInternal(4033298413U, ex, ex.Message);
         }
      }

      private void OnStartHighlighting(MarshallableExecutableRuntimeId marshallableExecutableId, int signalDataInfoArraySize, SignalDataInfo[] signalDataInfoArray, uint finishedHighlightingOpaqueCookieArgument)
      {
         try
         {
            NativeDebugVI debugVI = GetDebugVIIfStillLoaded(marshallableExecutableId);
            if (debugVI == null)
            {
               return;
            }

            // The size argument is not used; the array length comes from the marshaled array
            // itself.
            LocalSignalsDataInfo signalsDataInfo = new LocalSignalsDataInfo(signalDataInfoArray, _nativeExecutionTarget.Marshaler);
            debugVI.OnStartHighlighting(signalsDataInfo, finishedHighlightingOpaqueCookieArgument);
         }
         catch (ObjectDisposedException)
         {
            // Ignore, since the target is closing. Don't report, because this has potential
            // to be called out of the error context and can report a bad error.
         }
         catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
         {
            NativeExecutionLibrary.Instance.Log.ReportErrorInternal(3404007189U, ex, ex.Message);
         }
      }

      private void OnProbeDataAvailable(MarshallableExecutableRuntimeId marshallableExecutableId, SignalDataInfo signalDataInfo)
      {
         try
         {
            NativeDebugVI debugVI = GetDebugVIIfStillLoaded(marshallableExecutableId);
            if (debugVI == null)
            {
               return;
            }

            // This goes through the same ID cache as GetDebugVIIfStillLoaded, so the editor ID and
            // clone number match the debugger found above.
            NativeExecutableEditorId executableId = GetNativeExecutableEditorId(marshallableExecutableId);
            string signalId = GetSignalId(executableId, signalDataInfo);
            int cloneNumber = executableId.CloneNumber;

            // The data type is disposed when the block ends, so OnProbeDataAvailable must finish
            // with the buffer and type before returning, or copy what it needs.
            using (var dataType = new NativeDataType(signalDataInfo.DataTdr, NativeExecutionLibrary.Instance))
            {
               var nativeDataBuffer = NativeDataBuffer.CreateNativeDataBuffer(_nativeExecutionTarget.Marshaler, signalDataInfo.DataPointer, dataType);
               debugVI.OnProbeDataAvailable(signalId, cloneNumber, nativeDataBuffer, dataType);
            }
         }
         catch (ObjectDisposedException)
         {
            // Ignore, since the target is closing. Don't report, because this has potential
            // to be called out of the error context and can report a bad error.
         }
         catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
         {
            // Unlike the other callbacks this reports through ReportError rather than
            // ReportErrorInternal.
            NativeExecutionLibrary.Instance.Log.ReportError(3777304903U, ex);
         }
      }

      /// <summary>
      /// Get the debug VI associated with the given marshallable VI ID, if it is still around.
      /// </summary>
      /// <remarks>
      /// In theory, not caching managed strings ID strings and names for VIs could cause performance issues. However,
      /// string allocation is rather slow, and it requires pinning the string marshaling the struct. Additionally,
      /// hitting a step out or step over call is often followed by a significant wait before continuing to the next
      /// call, and this wait can be mitigated by preparing the needed information.
      /// </remarks>
      /// <returns>The debug VI, or <c>null</c> if it is not still around.</returns>
      private LocalNativeDebugVI GetDebugVIIfStillLoaded(MarshallableExecutableRuntimeId id)
      {
         var vi = GetNativeExecutableEditorId(id);

         LocalNativeDebugVI debugVI;
         // A miss leaves debugVI null, which the clone check below and the callers treat as "not
         // loaded".
         _debugVIMap.TryGetValue(vi, out debugVI);

         // Only clones are re-created on demand; a missing non-clone debugger stays null.
         if (debugVI == null && vi.IsClone)
         {
            // User needed to kill a clone but not the main VI.  It's possible a debugger hasn't been created for it yet.
            // The target load again to get the block diagram object which will register the callbacks with the runtime.
            // This was causing issues when the user stepped into a VI where the clone was released after the caller
            // made the call, but before the runtime fires the callbacks above. As such, we were trying to look
            // up a debug VI that didn't exist and failing. We now want to re-create the debug VI on demand.
            _nativeExecutionTarget.TryGetOrCreateNativeExecutableSynchronous(id.ToManagedRuntimeId());

            _debugVIMap.TryGetValue(vi, out debugVI);
         }

         return debugVI;
      }

      string GetSignalId(NativeExecutableEditorId executableId, SignalDataInfo signalDataInfo)
      {
         // One lock covers both finding the per-executable cache and filling it, so two threads
         // cannot create separate inner dictionaries for the same executable.
         lock (_signalIdCache)
         {
            var signalCache = GetSignalCache(executableId);
            return GetCachedSignalId(signalDataInfo, signalCache);
         }
      }

      private static string GetCachedSignalId(SignalDataInfo signalDataInfo, Dictionary<IntPtr, string> signalCache)
      {
         string signalId;
         // The key is the native address of the signal ID, so a string is marshaled once per
         // address per executable; this relies on the address staying tied to the same signal
         // until the executable is removed.
         if (!signalCache.TryGetValue(signalDataInfo.SignalIdPointer, out signalId))
         {
            signalId = signalDataInfo.MarshalSignalId();
            signalCache[signalDataInfo.SignalIdPointer] = signalId;
         }
         return signalId;
      }

      // Assumes lock is held on _signalIdCache
      Dictionary<IntPtr, string> GetSignalCache(NativeExecutableEditorId executableId)
      {
         Dictionary<IntPtr, string> signalCache;
         if (!_signalIdCache.TryGetValue(executableId, out signalCache))
         {
            // No cached signal names. We'll cache signal names as we go.
            signalCache = new Dictionary<IntPtr, string>();
            _signalIdCache[executableId] = signalCache;
         }
         return signalCache;
      }

      private NativeExecutableEditorId GetNativeExecutableEditorId(MarshallableExecutableRuntimeId marshallableExecutableId)
      {
         lock (_nativeExecutableIdCache)
         {
            NativeExecutableEditorId editorId;
            if (!_nativeExecutableIdCache.TryGetValue(marshallableExecutableId, out editorId))
            {
               // The editor ID uses TargetName at the time it is first cached; renaming the target
               // later does not change entries already cached.
               editorId = marshallableExecutableId.ToManagedEditorId(TargetName);
               _nativeExecutableIdCache[marshallableExecutableId] = editorId;
            }
            return editorId;
         }
      }

      protected override void RemoveDebuggerFromMap(IExecutable executable)
      {
         Verifier.VerifyArgumentIsOfType<LocalNativeExecutableFunction>(executable, nameof(executable));
         var debugVI = (LocalNativeExecutableFunction)executable;
         NativeExecutableEditorId vi = debugVI.NativeExecutableEditorId;
         LocalNativeDebugVI overwrittenValue;
         _debugVIMap.TryRemove(vi, out overwrittenValue);
         // Removal is by value, because several marshallable IDs could in principle map to the
         // same editor ID; more than one match is logged but all of them are removed.
         RemoveFromExecutableIdCache(vi);

         lock (_signalIdCache)
         {
            // Dropping the signal cache here stops stale native addresses from resolving to old
            // names if the memory is reused by a later executable.
            _signalIdCache.Remove(vi);
         }
      }

      private void RemoveFromExecutableIdCache(NativeExecutableEditorId executableId)
      {
         lock (_nativeExecutableIdCache)
         {
            // ToList copies the matching keys first, so the dictionary is not changed while it is
            // being enumerated.
            var keys = _nativeExecutableIdCache.Keys.Where(key => _nativeExecutableIdCache[key] == executableId).ToList();
            if (keys.HasMoreThan(1))
            {
               Log.ReportErrorInternal(0x0cb9518eU, $"{nameof(_nativeExecutableIdCache)} should have at most one entry that matches value \"{executableId}\", but it has {keys.Count} entries.");
            }

            foreach (var key in keys)
            {
               _nativeExecutableIdCache.Remove(key);
            }
         }
      }

      protected override IDebuggableFunction CreateDebuggerAndAddToMap(ITopLevelExecutable executable)
      {
         Verifier.VerifyArgumentIsOfType<LocalNativeExecutableFunction>(executable, nameof(executable));
         var nativeVI = (LocalNativeExecutableFunction)executable;

         // If the LocalNativeDebugVI constructor fails with an exception, then we want to clean up its resources.
         using (var debugVIHolder = new DisposableHolder<LocalNativeDebugVI>(() => new LocalNativeDebugVI(this, nativeVI)))
         {
            // The indexer overwrites any debugger already mapped for this editor ID.
            _debugVIMap[nativeVI.NativeExecutableEditorId] = debugVIHolder.Value;
            return debugVIHolder.Release();
         }
      }

      protected override bool TryGetDebugger(ITopLevelExecutable executable, out IDebuggableFunction existingDebugger)
      {
         Verifier.VerifyArgumentIsOfType<LocalNativeExecutableFunction>(executable, nameof(executable));
         var nativeVI = (LocalNativeExecutableFunction)executable;
         LocalNativeDebugVI debugVI;
         if (_debugVIMap.TryGetValue(nativeVI.NativeExecutableEditorId, out debugVI))
         {
            existingDebugger = debugVI;
            return true;
         }

         existingDebugger = null;
         return false;
      }

      protected override void OnDetach(Envoy associatedEnvoy)
      {
         // Observer removal comes before base.OnDetach, while AssociatedEnvoy is still set.
         AssociatedEnvoy.RemoveObserver(this);

         base.OnDetach(associatedEnvoy);
      }

      public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         Envoy envoy = modelElement as Envoy;
         if (propertyName == "Name")
         {
            // Only renames of the envoy that scopes the target change TargetName; other Name
            // changes are ignored.
            if (modelElement.IsTargetScopingEnvoy())
            {
               TargetName = envoy.MakeAbsoluteQualifiedName();
            }
         }
      }

      public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
      {
         // stub function for IModelObserver interface implementation.
      }

      public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
      {
         // stub function for IModelObserver interface implementation.
      }

      public bool ModelDetached(Element modelElement)
      {
         // Returning true on every detach notification.
         return true;
      }
   }

   [ExportEnvoyServiceFactory(typeof(IDebugTarget))]
   [BindsToKeyword("InProcessNativeDesktopTarget", "")]
   public class LocalNativeDebugTargetServiceFactory : EnvoyServiceFactory
   {
      protected override EnvoyService CreateService()
      {
         return new LocalNativeDebugTargetService();
      }
   }
}
