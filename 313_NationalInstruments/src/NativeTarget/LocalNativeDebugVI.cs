/*
 * Adapts the debugger's requests to a LocalNativeExecutableFunction, and most overrides simply
 * forward to it through the LocalNativeExecutableFunction property. Probe and breakpoint overrides
 * turn the executable's boolean result into the node or location identifier on success and null on
 * failure. The class reacts to the executable's state changes. When the paused state flips, it
 * refreshes a cached pending node and the immediate-caller links between debug VIs under a private
 * lock, then emits the pre-debug-event notifications. It fires the detailed state-changed event
 * after every change, whether or not the paused state flipped. DoGetPendingNode reads the cached
 * value instead of querying the executable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget
{
   public sealed class LocalNativeDebugVI : NativeDebugVI
   {
      /// <summary>
      /// The cached pending node. Guarded by <see cref="_cachedExecutionPausedFieldsLock"/>.
      /// </summary>
      string _cachedPendingNode;

      /// <summary>
      /// Shared by the writer UpdateCachedExecutionPausedFields and the reader DoGetPendingNode, so
      /// a reader never sees a half-updated pending node.
      /// </summary>
      private readonly object _cachedExecutionPausedFieldsLock = new object();

      public LocalNativeDebugVI(IDebugTarget debugTarget, LocalNativeExecutableFunction executableFunction)
         : base(debugTarget, executableFunction)
      {
      }

      /// <summary>
      /// Runs only when the paused state flips. While paused it caches the pending node and
      /// rebuilds caller links from the call stack. Otherwise it sets the pending node to null, so
      /// DoGetPendingNode returns null while running.
      /// </summary>
      private void UpdateCachedExecutionPausedFields()
      {
         ThrowIfDisposed();

         lock (_cachedExecutionPausedFieldsLock)
         {
            if (IsPaused)
            {
               UpdateCachedPendingNode();
               PopulateImmediateCallerCacheFromCallStack();
            }
            else
            {
               _cachedPendingNode = null;
            }
         }
      }

      /// <summary>
      /// Treats entry i of the call stack as the caller of entry i+1. For a stack A, B, C, the loop
      /// runs for i = 0 and 1: B gets caller A with A's call-site identifier, and C gets caller B
      /// with B's call-site identifier. A stack with zero or one entry creates no links.
      /// </summary>
      private void PopulateImmediateCallerCacheFromCallStack()
      {
         var callStack = DoGetCallStack();
         if (callStack != null)
         {
            for (int i = 0; i < callStack.Count - 1; i++)
            {
               var caller = DebugTarget.GetDebuggerForFunction(callStack[i].CallStackFunction) as LocalNativeDebugVI;
               var callee = DebugTarget.GetDebuggerForFunction(callStack[i + 1].CallStackFunction) as LocalNativeDebugVI;
               callee.SetImmediateCaller(caller, callStack[i].CallSiteRuntimeIdentifier);
            }
         }
      }

      /// <summary>
      /// A null pending node skips the assertion. A non-null one must be non-empty and the
      /// executable must report running-but-paused.
      /// </summary>
      private void UpdateCachedPendingNode()
      {
         _cachedPendingNode = LocalNativeExecutableFunction.PendingNode;

         if (_cachedPendingNode != null)
         {
            Log.Assert(2374219066U, !_cachedPendingNode.IsEmpty() && NativeExecutableFunction.CurrentState.IsRunningButPaused(),
                       "It is an error to be in a paused state but have an empty pending node.");
         }
      }

      protected override DebugState DoGetCurrentDebugState()
      {
         return LocalNativeExecutableFunction.QueryCurrentDebugState();
      }

      protected override void DoPauseWhenPossible()
      {
         LocalNativeExecutableFunction.PauseWhenPossible();
      }

      /// <summary>
      /// A failed add yields null rather than the node, and the base class receives that null in
      /// place of an identifier.
      /// </summary>
      protected override string AddProbeCore(string node)
      {
         if (!LocalNativeExecutableFunction.AddProbe(node))
         {
            return null;
         }
         return node;
      }

      /// <summary>
      /// Uses the same convention as AddProbeCore: the node on success, null on failure.
      /// </summary>
      protected override string RemoveProbeCore(string node)
      {
         if (!LocalNativeExecutableFunction.RemoveProbe(node))
         {
            return null;
         }
         return node;
      }

      protected override CallStackRuntimeElement DoGetImmediateCaller()
      {
         return LocalNativeExecutableFunction.GetImmediateCaller();
      }

      protected override IReadOnlyList<CallStackRuntimeElement> DoGetCallStack()
      {
         return LocalNativeExecutableFunction.GetCallStack();
      }

      /// <summary>
      /// The awaited boolean selects between the location identifier and null. The conditional and
      /// clear variants below follow the same rule.
      /// </summary>
      protected override async Task<string> SetUnconditionalBreakpointCoreAsync(string locationIdentifier)
      {
         return await LocalNativeExecutableFunction.SetUnconditionalBreakpointAsync(locationIdentifier) ? locationIdentifier : null;
      }

      protected override async Task<string> SetConditionalBreakpointCoreAsync(string locationIdentifier, string breakpointConditionJsonString)
      {
         return await LocalNativeExecutableFunction.SetConditionalBreakpointAsync(locationIdentifier, breakpointConditionJsonString) ? locationIdentifier : null;
      }

      protected override async Task<string> ClearBreakpointCoreAsync(string locationIdentifier)
      {
         return await LocalNativeExecutableFunction.ClearBreakpointAsync(locationIdentifier) ? locationIdentifier : null;
      }

      protected override void DoResume()
      {
         LocalNativeExecutableFunction.Resume();
      }

      protected override Task EnableHighlightExecutionCoreAsync()
      {
         return LocalNativeExecutableFunction.EnableHighlightExecutionAsync();
      }

      protected override Task DisableHighlightExecutionCoreAsync()
      {
         return LocalNativeExecutableFunction.DisableHighlightExecutionAsync();
      }

      /// <summary>
      /// Unlike PopulateImmediateCallerCacheFromCallStack, which links each adjacent pair, this
      /// assigns this VI as the immediate caller of every running callee the executable reports.
      /// </summary>
      protected override async Task PopulateImmediateCallerCacheFromRunningCalleesAsync()
      {
         var callStack = await LocalNativeExecutableFunction.GetRunningCalleesAsync();
         if (callStack != null)
         {
            foreach (var call in callStack)
            {
               var callee = DebugTarget.GetDebuggerForFunction(call.CallStackFunction) as LocalNativeDebugVI;
               callee.SetImmediateCaller(this, call.CallSiteRuntimeIdentifier);
            }
         }
      }

      protected override Task EnableRetainWireValuesCoreAsync()
      {
         return LocalNativeExecutableFunction.EnableRetainWireValuesAsync();
      }

      protected override Task DisableRetainWireValuesCoreAsync()
      {
         return LocalNativeExecutableFunction.DisableRetainWireValuesAsync();
      }

      protected override void DoForceStepOut()
      {
         LocalNativeExecutableFunction.ForceStepOverHack();
      }

      protected override void StepOutCore(Content modelNode, string currentNodeIdentifier)
      {
         LocalNativeExecutableFunction.StepOut(currentNodeIdentifier);
      }

      protected override void DoStepInHack()
      {
         LocalNativeExecutableFunction.StepInHack();
      }

      protected override void DoClearSingleSteppingFlag(string nodeIdentifier)
      {
         LocalNativeExecutableFunction.ClearSingleStepDebugFlag(nodeIdentifier);
      }

      protected override void DoStepOverHack()
      {
         LocalNativeExecutableFunction.StepOverHack();
      }

      protected override void DoRunAndPause(string nodeIdentifier)
      {
         LocalNativeExecutableFunction.RunAndPause(nodeIdentifier);
      }

      protected override void DoSetCallerTempBreakpoint()
      {
         LocalNativeExecutableFunction.SetCallerTempBreakpoint();
      }

      protected override string DoGetPrecedentNode(string nodeIdentifier)
      {
         return LocalNativeExecutableFunction.PrecedentNode(nodeIdentifier);
      }

      /// <summary>
      /// The as-cast yields null if the underlying executable is of another type.
      /// </summary>
      LocalNativeExecutableFunction LocalNativeExecutableFunction => NativeExecutableFunction as LocalNativeExecutableFunction;

      protected override void DoFinishedHighlighting(UInt32 finishedHighlightingOpaqueCookieArgument)
      {
         LocalNativeExecutableFunction.FinishedHighlighting(finishedHighlightingOpaqueCookieArgument);
      }

      /// <summary>
      /// Returns the snapshot taken at the last paused-state transition, not a live value from the
      /// executable.
      /// </summary>
      protected override string DoGetPendingNode()
      {
         lock (_cachedExecutionPausedFieldsLock)
         {
            return _cachedPendingNode;
         }
      }

      protected override bool IsPausedCore()
      {
         return NativeExecutableFunction.CurrentState.IsRunningButPaused(); //fetch PauseState itself, not depend on the notification
      }

      protected override IDetailedExecutionState CurrentDetailedExecutionStateCore()
      {
         return NativeExecutableFunction.CurrentState; //fetch ExecutionState itself, not depend on the notification
      }

      /// <summary>
      /// Transitions such as running to paused, or paused to running, refresh the caches before
      /// EmitAboutToEmitDebugEventEvents runs, so that step sees the new pending node. Changes that
      /// keep the paused state unchanged skip both calls.
      /// </summary>
      protected override void OnExecutionStateChangedFromExecutableCore(object sender, DetailedExecutionStateChangedEventArgs e)
      {
         if (e.OldExecutionState.IsRunningButPaused() != e.NewExecutionState.IsRunningButPaused())
         {
            UpdateCachedExecutionPausedFields();
            EmitAboutToEmitDebugEventEvents(e);
         }

         FireDetailedExecutionStateChangedEvent(e);
      }
   }
}
