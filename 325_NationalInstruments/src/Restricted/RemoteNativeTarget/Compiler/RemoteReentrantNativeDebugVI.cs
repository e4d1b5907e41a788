/*
 * Debug session for a reentrant executable, built on RemoteNativeDebugVI. State queries, resume,
 * pending and precedent node lookups, call-stack queries and clearing the single-stepping flag
 * pass straight to the base class. Pause, stepping, force step-out, run-and-pause, probes,
 * breakpoints, caller temp breakpoints and execution highlighting are overridden to do nothing.
 * The probe and breakpoint calls return null, and the asynchronous ones complete at once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class RemoteReentrantNativeDebugVI : RemoteNativeDebugVI
    {
        /// <summary>
        /// EmptyDispatcher is passed to the base in place of a caller-supplied dispatcher. The
        /// channels, mediator, debug maps and state info are forwarded unchanged.
        /// </summary>
        public RemoteReentrantNativeDebugVI(RemoteDebugTargetService remoteDebugTargetService,
                                            RemoteNativeExecutableFunction executableFunction,
                                            ILogicalSendChannel debugAsyncChannel,
                                            ILogicalSendChannel debugOpChannel,
                                            RemoteDebugMediator debugMediator,
                                            IDebugMaps debugMaps,
                                            DebugStateInfo debugStateInfo)
            : base(remoteDebugTargetService, executableFunction, NationalInstruments.Core.PlatformDispatcher.EmptyDispatcher, debugAsyncChannel, debugOpChannel, debugMediator, debugMaps, debugStateInfo)
        {
            // The assertion logs a non-reentrant executable, but construction still goes on.
            Log.Assert(2122073719, executableFunction.Reentrancy == Reentrancy.Reentrant, "RemoteReentrantNativeDebug is for reentrant executable only!");
        }

        #region VIDebugCore overrides

        /// <summary>
        /// These overrides only call the base, so behavior for these operations matches the
        /// non-reentrant class.
        /// </summary>
        protected override string DoGetPrecedentNode(string nodeIdentifier)
        {
            return base.DoGetPrecedentNode(nodeIdentifier);
        }

        protected override void DoSetCurrentDebugState(DebugState value)
        {
            base.DoSetCurrentDebugState(value);
        }

        protected override DebugState DoGetCurrentDebugState()
        {
            return base.DoGetCurrentDebugState();
        }

        /// <summary>
        /// Left empty, so a force step-out request on a reentrant executable has no effect.
        /// </summary>
        protected override void DoForceStepOut()
        {
            //not currently supporting ForceStepOut for reentrant executable
        }

        protected override string DoGetPendingNode()
        {
            return base.DoGetPendingNode();
        }

        protected override CallStackRuntimeElement DoGetImmediateCaller()
        {
            return base.DoGetImmediateCaller();
        }


        protected override IReadOnlyList<CallStackRuntimeElement> DoGetCallStack()
        {
            return base.DoGetCallStack();
        }

        protected override void DoPauseWhenPossible()
        {
            //not currently supporting Pause for reentrant executable
        }

        protected override void DoResume()
        {
            base.DoResume();
        }

        protected override void DoStepInHack()
        {
            //not currently supporting StepInto for reentrant executable
        }

        protected override void DoStepOverHack()
        {
            //not currently supporting StepNext for reentrant executable
        }

        /// <summary>
        /// Returning null here and in RemoveProbeCore means no probe identifier is produced.
        /// </summary>
        protected override string AddProbeCore(string node)
        {
            //not currently supporting AddProbe for reentrant executable
            return null;
        }

        protected override string RemoveProbeCore(string node)
        {
            //not currently supporting RemoveProbe for reentrant executable
            return null;
        }

        /// <summary>
        /// An already-completed task with a null result, so awaiting callers never block and get no
        /// breakpoint identifier.
        /// </summary>
        protected override Task<string> SetUnconditionalBreakpointCoreAsync(string locationIdentifier)
        {
            //not currently supporting SetUnconditionalBreakpoint for reentrant executable
            return Task.FromResult<string>(null);
        }

        /// <summary>
        /// Conditional breakpoints are ignored the same way, and the condition string is never
        /// read.
        /// </summary>
        protected override Task<string> SetConditionalBreakpointCoreAsync(string locationIdentifier, String breakpointConditionJsonString)
        {
            return Task.FromResult<string>(null);
        }

        protected override Task<string> ClearBreakpointCoreAsync(string locationIdentifier)
        {
            return Task.FromResult<string>(null);
        }

        /// <summary>
        /// Task.FromResult(0) is used only as an already-completed Task for both highlighting
        /// calls.
        /// </summary>
        protected override Task EnableHighlightExecutionCoreAsync()
        {
            //not currently supporting EnableExecutionHighlighting for reentrant executable
            return Task.FromResult(0);
        }

        protected override Task DisableHighlightExecutionCoreAsync()
        {
            //not currently supporting DisableExecutionHighlighting for reentrant executable
            return Task.FromResult(0);
        }

        protected override void DoClearSingleSteppingFlag(string identifier)
        {
            base.DoClearSingleSteppingFlag(identifier);
        }

        protected override void DoSetCallerTempBreakpoint()
        {
            //not currently supporting SetCallerTempBreakpoint for reentrant executable
        }

        protected override void DoRunAndPause(string nodeIdentifier)
        {
            //not supported
        }

        /// <summary>
        /// The finished-highlighting cookie is ignored, since highlighting is never enabled for
        /// this executable.
        /// </summary>
        protected override void DoFinishedHighlighting(uint finishedHighlightingOpaqueCookieArgument)
        {
        }
        #endregion  //VIDebugCore overrides
    }
}
