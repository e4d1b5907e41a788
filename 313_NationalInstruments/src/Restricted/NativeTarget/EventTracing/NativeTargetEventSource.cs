using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using System;
using System.Diagnostics.Tracing;
using System.Globalization;

namespace NationalInstruments.Restricted.NativeTarget.EventTracing
{
    // This is the snippet for creating an ETW provider. It defines a
    // class that inherits from EventSource. Preferrably the new
    // class is sealed. This class becomes a type-safe helper to call
    // EventSource.WriteEvent(). You can Write any
    // number of methods to help make logging events easy
    // To enable event collection using the logman tool:
    // logman start "Temporary NI-NativeTarget Trace Session" -p NI-NativeTarget -o NativeTargetTrace.etl -ets -mode:sequential -bs:20
    // To stop event collection:
    // logman stop "Temporary NI-NativeTarget Trace Session" -ets
    // To dump the contents of the file as text
    // tracerpt NativeTargetTrace.etl -o NativeTargetTrace.xml -of XML

    // Custom tracing is API with very hard backwards compatibilty guarantees. Channels, Keywords, Tasks, and Opcode
    // are the mechanisms that can be used to provide another stable dimension to the filtering. 

    /// <summary>
    /// NativeTarget ETW Provider - event source
    /// </summary>
    [EventSource(Name = "NI-NativeTarget")]
    internal sealed class NativeTargetEventSource : NationalInstruments.Core.EventSourceBase
    {
        /// <summary>
        /// The .NET event source name for the ETW provider.
        /// </summary>
        public const string EventSourceName = "NI-NativeTarget";

        /// <summary>
        /// Lazy creates exactly one instance per process, on first use. Only one EventSource with a
        /// given provider name should exist in a process, and the private constructor stops any
        /// other code from creating a second one.
        /// </summary>
        private static readonly Lazy<NativeTargetEventSource> _log = new Lazy<NativeTargetEventSource>(() => new NativeTargetEventSource());

        /// <summary>
        /// Get an instance of this instance.
        /// </summary>
        /// <returns>An instance of <see cref="NativeTargetEventSource"/>.</returns>
        public static NativeTargetEventSource Log
        {
            // All callers log through this single instance. The first read constructs the source
            // and registers it with the tracing infrastructure.
            get => _log.Value;
        }

        /// <summary>
        /// Keywords for pre-defined event tracing keywords.
        /// </summary>
        public static class Keywords
        {
            /// <summary>
            /// Flag for debugger events.
            /// </summary>
            public const EventKeywords Debug = (EventKeywords)1;
            /// <summary>
            /// Flag for object lifetime events.
            /// </summary>
            public const EventKeywords ObjectLifetime = (EventKeywords)2;
            /// <summary>
            /// Flag for events related to NCG runtime.
            /// </summary> 
            public const EventKeywords NcgRuntime = (EventKeywords)4;
        }

        /// <summary>
        /// The constructor is private so that instances can only come from Log.
        /// </summary>
        private NativeTargetEventSource()
        {
        }

        #region Debugger

        /// <summary>
        /// Trace event of setting current debug state.
        /// </summary>
        /// <param name="debugState">State being set on debugger.</param>
        /// <param name="executableFunction">Executable associated to the debugger receiving the state flag.</param>
        [NonEvent]
        public void SetCurrentDebugState(DebugState debugState, NativeTopLevelPanelExecutable executableFunction)
        {
            // Arguments are turned into strings only inside this check. When no session listens at
            // Informational level with the Debug keyword, no ToString work is done. A null
            // executable also goes unnoticed in that case, and only fails once tracing is enabled.
            // Every public wrapper below follows the same pattern.
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                // The enum is cast to int because the payload is declared as int. Casting keeps
                // the payload a primitive that EventSource can serialize. For example, a state
                // whose underlying value is 2 appears in the trace as 2.
                SetCurrentDebugState(executableFunction.CompiledName.ToString(), (int)debugState);
            }
        }

        /// <summary>
        /// Message placeholders are filled by position from the parameters of this private method,
        /// not from the public wrapper. Here {0} is the compiled name and {1} is the enum value
        /// written as an integer, so readers of the trace see a number rather than the enum name.
        /// </summary>
        [Event(1, Level = EventLevel.Informational, Message = "Debugger for \"{0}\" DebugState Flag Set to \"{1}\"", Keywords = Keywords.Debug)]
        private void SetCurrentDebugState(string compiledName, int debugState)
        {
            // EventSource matches the ID passed to WriteEvent against the ID in the Event
            // attribute. It also expects the payload arguments in the same order and of the same
            // types as this method's parameters. If the two disagree, the event is written with a
            // mismatched schema or reported as an error when the manifest is generated. The same
            // rule holds for every private event method in this class.
            WriteEvent(1, compiledName, debugState);
        }

        /// <summary>
        /// Trace event of PuaseWhenPossible method.
        /// </summary>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void PauseWhenPossible(NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                PauseWhenPossible(executableFunction.CompiledName.ToString());
            }
        }

        [Event(2, Level = EventLevel.Informational, Message = "Debugger for \"{0}\": PauseWhenPossible.", Keywords = Keywords.Debug)]
        private void PauseWhenPossible(string compiledName)
        {
            WriteEvent(2, compiledName);
        }

        /// <summary>
        /// Trace event of Resume method.
        /// </summary>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void Resume(NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                Resume(executableFunction.CompiledName.ToString());
            }
        }

        [Event(3, Level = EventLevel.Informational, Message = "Debugger for \"{0}\": Resume.", Keywords = Keywords.Debug)]
        private void Resume(string compiledName)
        {
            WriteEvent(3, compiledName);
        }

        /// <summary>
        /// Trace event of StepInHack method.
        /// </summary>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void StepInHack(NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                StepInHack(executableFunction.CompiledName.ToString());
            }
        }

        [Event(4, Level = EventLevel.Informational, Message = "Debugger for \"{0}\": Step In.", Keywords = Keywords.Debug)]
        private void StepInHack(string compiledName)
        {
            WriteEvent(4, compiledName);
        }

        /// <summary>
        /// Trace event of StepOverHack method.
        /// </summary>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void StepOverHack(NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                StepOverHack(executableFunction.CompiledName.ToString());
            }
        }

        [Event(5, Level = EventLevel.Informational, Message = "Debugger for \"{0}\": Step over.", Keywords = Keywords.Debug)]
        private void StepOverHack(string compiledName)
        {
            WriteEvent(5, compiledName);
        }

        /// <summary>
        /// Trace event of AddProbe method.
        /// </summary>
        /// <param name="node">Name of the node probe is being set on.</param>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void AddProbe(string node, NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                AddProbe(executableFunction.CompiledName.ToString(), node);
            }
        }

        [Event(6, Level = EventLevel.Informational, Message = "Debugger for \"{0}\" adding probe on: {1}.", Keywords = Keywords.Debug)]
        private void AddProbe(string compiledName, string node)
        {
            WriteEvent(6, compiledName, node);
        }

        /// <summary>
        /// Trace event of RemoveProbe method.
        /// </summary>
        /// <param name="node">Name of the node probe is being removed from.</param>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void RemoveProbe(string node, NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                RemoveProbe(executableFunction.CompiledName.ToString(), node);
            }
        }

        [Event(7, Level = EventLevel.Informational, Message = "Debugger for \"{0}\" removing probe on: {1}.", Keywords = Keywords.Debug)]
        private void RemoveProbe(string compiledName, string node)
        {
            WriteEvent(7, compiledName, node);
        }

        /// <summary>
        /// Trace event of ClearBreakpoint method.
        /// </summary>
        /// <param name="node">Name of the node breakpoint is being cleared on.</param>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void ClearBreakpoint(string node, NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                ClearBreakpoint(executableFunction.CompiledName.ToString(), node);
            }
        }

        [Event(8, Level = EventLevel.Informational, Message = "Debugger for \"{0}\" clearing breakpoint: {1}.", Keywords = Keywords.Debug)]
        private void ClearBreakpoint(string compiledName, string node)
        {
            WriteEvent(8, compiledName, node);
        }

        /// <summary>
        /// Trace event of SetExecutionHighlighting method.
        /// </summary>
        /// <param name="enabled">Flag for whether highlighting should be enabled or disabled.</param>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void SetExecutionHighlighting(bool enabled, NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                SetExecutionHighlighting(executableFunction.CompiledName.ToString(), enabled);
            }
        }

        [Event(9, Level = EventLevel.Informational, Message = "Debugger for \"{0}\" setting ExecutionHighlighting: {1}.", Keywords = Keywords.Debug)]
        private void SetExecutionHighlighting(string compiledName, bool enabled)
        {
            WriteEvent(9, compiledName, enabled);
        }

        /// <summary>
        /// Trace event of OnShowNode method.
        /// </summary>
        /// <param name="breakpointHitEventArgs">
        /// Event args provided when breakpoints are hit. Includes details such as node name,
        /// index, hiearchy, and flags.
        /// </param>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void OnShowNode(BreakpointHitEventArgs breakpointHitEventArgs, NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                // Only PendingNode is taken from the breakpoint arguments. Any other details in
                // those arguments do not appear in the trace.
                OnShowNode(executableFunction.CompiledName.ToString(), breakpointHitEventArgs.PendingNode);
            }
        }

        [Event(10, Level = EventLevel.Informational, Message = "Debugger for \"{0}\" showing \"{1}\".", Keywords = Keywords.Debug)]
        private void OnShowNode(string compiledName, string pendingNode)
        {
            WriteEvent(10, compiledName, pendingNode);
        }

        /// <summary>
        /// Trace event of OnStartHighlighting method.
        /// </summary>
        /// <param name="executableFunction">Executable associated to the debugger receiving the method call.</param>
        [NonEvent]
        public void OnStartHighlighting(NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                OnStartHighlighting(executableFunction.CompiledName.ToString());
            }
        }

        [Event(11, Level = EventLevel.Informational, Message = "Debugger for \"{0}\" initiating highlighting the block diagram.", Keywords = Keywords.Debug)]
        private void OnStartHighlighting(string compiledName)
        {
            WriteEvent(11, compiledName);
        }

        /// <summary>
        /// Trace event of OnProbeDataAvailable method.
        /// </summary>
        /// <param name="executableFunction">Executable associated with the debugger receiving the method call.</param>
        /// <param name="signalId">Identifier of the signal that received new data.</param>
        [NonEvent]
        public void OnProbeDataAvailable(NativeTopLevelPanelExecutable executableFunction, string signalId)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                OnProbeDataAvailable(executableFunction.CompiledName.ToString(), signalId);
            }
        }

        [Event(12, Level = EventLevel.Informational, Message = "Debugger for \"{0}\"  received new probe data for \"{1}\".", Keywords = Keywords.Debug)]
        private void OnProbeDataAvailable(string compiledName, string signalId)
        {
            WriteEvent(12, compiledName, signalId);
        }

        /// <summary>
        /// Trace event of GetDebuggerForFunction method.
        /// </summary>
        /// <param name="executableFunction">Executable associated with the debugger receiving the method call.</param>
        [NonEvent]
        public void GetDebuggerForFunction(ITopLevelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                // CompiledName is read through the IExecutable interface rather than directly from
                // the ITopLevelExecutable argument. The cast is part of how the member is reached.
                // If the argument does not also implement IExecutable, the cast throws, but only
                // while Debug tracing is enabled.
                GetDebuggerForFunction(((IExecutable)executableFunction).CompiledName.ToString());
            }
        }

        [Event(13, Level = EventLevel.Informational, Message = "Trying to get Debugger for \"{0}\".", Keywords = Keywords.Debug)]
        private void GetDebuggerForFunction(string compiledName)
        {
            WriteEvent(13, compiledName);
        }

        /// <summary>
        /// Trace event of NativeDebugVI created.
        /// </summary>
        /// <param name="executableFunction">Executable associated with the debugger receiving the method call.</param>
        [NonEvent]
        public void NativeDebugVICreated(NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ObjectLifetime))
            {
                // The first two payload fields are fixed text. The second comes from nameof, so it
                // is always the literal interface name. Only the third field varies from one event
                // to the next.
                NativeDebugVICreated("NativeDebugVI", nameof(IExecutable), executableFunction.CompiledName.ToString());
            }
        }

        /// <summary>
        /// This event is filed under ObjectLifetime, not Debug, even though it sits in the Debugger
        /// region. A session that enables only the Debug keyword will not see it.
        /// </summary>
        [Event(14, Level = EventLevel.Informational, Message = "{0} for {1}:\"{2}\" created.", Keywords = Keywords.ObjectLifetime)]
        private void NativeDebugVICreated(string debugVIName, string executableName, string compiledName)
        {
            WriteEvent(14, debugVIName, executableName, compiledName);
        }
        #endregion

        #region NcgRuntime

        /// <summary>
        /// Trace event of VI being opened by the NCG.
        /// </summary>
        /// <param name="viName">Name of the VI being opened.</param>
        /// <param name="context">NativeLVContext associated with the provided VI.</param>
        [NonEvent]
        public void NcgOpenVirtualInstrument(string viName, NativeLVContext context)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                // InvariantCulture keeps the context value formatted the same way on every machine
                // locale. That lets traces collected on different systems be compared directly.
                // The other NCG events format the context value the same way.
                NcgOpenVirtualInstrument(viName, context.Value.ToInt64().ToString(CultureInfo.InvariantCulture));
            }
        }

        [Event(15, Level = EventLevel.Informational, Message = "NCG opening VI:\"{0}\", NativeLVContext value:\"{1}\".", Keywords = Keywords.NcgRuntime)]
        private void NcgOpenVirtualInstrument(string viName, string contextValue)
        {
            WriteEvent(15, viName, contextValue);
        }

        /// <summary>
        /// Trace event of loading class in the NCG.
        /// </summary>
        /// <param name="className">Name of the class being opened.</param>
        /// <param name="context">NativeLVContext associated with the provided class.</param>
        [NonEvent]
        public void NcgLoadClass(string className, NativeLVContext context)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                NcgLoadClass(className, context.Value.ToInt64().ToString(CultureInfo.InvariantCulture));
            }
        }


        [Event(16, Level = EventLevel.Informational, Message = "NCG loading class:\"{0}\", NativeLVContext value:\"{1}\".", Keywords = Keywords.NcgRuntime)]
        private void NcgLoadClass(string className, string contextValue)
        {
            WriteEvent(16, className, contextValue);
        }


        /// <summary>
        /// Trace event of unloading class in the NCG.
        /// </summary>
        /// <param name="className">Name of the class being unloaded.</param>
        /// <param name="context">NativeLVContext associated with the provided class.</param>
        [NonEvent]
        public void NcgUnloadClass(string className, NativeLVContext context)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                NcgUnloadClass(className, context.Value.ToInt64().ToString(CultureInfo.InvariantCulture));
            }
        }


        [Event(17, Level = EventLevel.Informational, Message = "NCG unloading class:\"{0}\", NativeLVContext value:\"{1}\".", Keywords = Keywords.NcgRuntime)]
        private void NcgUnloadClass(string className, string contextValue)
        {
            WriteEvent(17, className, contextValue);
        }

        /// <summary>
        /// Trace event of loading an interactive component in the NCG.
        /// </summary>
        /// <param name="componentName">Name of the componennt being loaded.</param>
        /// <param name="componentToken">Execution component token associated with the provided component.</param>
        /// <param name="context">NativeLVContext associated with the provided VI.</param>
        [NonEvent]
        public void NcgLoadInteractiveComponent(string componentName, ExecutableComponentToken componentToken, NativeLVContext context)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                // Tokens are written with their own ToString form, so the trace text depends on
                // how that type formats itself. Load, unload and reload events for one component
                // can be matched by this token text.
                NcgLoadInteractiveComponent(componentName, componentToken.ToString(), context.Value.ToInt64().ToString(CultureInfo.InvariantCulture));
            }
        }

        [Event(18, Level = EventLevel.Informational, Message = "NCG loading an interactive component:\"{0}\", token:\"{1}\", NativeLVContext value:\"{2}\".", Keywords = Keywords.NcgRuntime)]
        private void NcgLoadInteractiveComponent(string componentName, string componentToken, string contextValue)
        {
            WriteEvent(18, componentName, componentToken, contextValue);
        }

        /// <summary>
        /// Trace event of unloading an interactive component in the NCG.
        /// </summary>
        /// <param name="componentToken">Execution component token associated with the provided component.</param>
        /// <param name="context">NativeLVContext associated with the provided VI.</param>
        [NonEvent]
        public void NcgUnloadInteractiveComponent(ExecutableComponentToken componentToken, NativeLVContext context)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                NcgUnloadInteractiveComponent(componentToken.ToString(), context.Value.ToInt64().ToString(CultureInfo.InvariantCulture));
            }
        }

        [Event(19, Level = EventLevel.Informational, Message = "NCG unloading an interactive component:\"{0}\", NativeLVContext value:\"{1}\".", Keywords = Keywords.NcgRuntime)]
        private void NcgUnloadInteractiveComponent(string componentToken, string contextValue)
        {
            WriteEvent(19, componentToken, contextValue);
        }

        /// <summary>
        /// Trace event of reloading an interactive component in the NCG.
        /// </summary>
        /// <param name="componentName">Name of the componennt being loaded.</param>
        /// <param name="componentToken">Execution component token associated with the provided component.</param>
        /// <param name="newComponentToken">New execution component token associated with the provided component.</param>
        /// <param name="context">NativeLVContext associated with the provided VI.</param>
        [NonEvent]
        public void NcgReloadInteractiveComponent(string componentName, ExecutableComponentToken componentToken,
                                                                        ExecutableComponentToken newComponentToken, 
                                                                        NativeLVContext context)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                // The old and new tokens are written side by side. A reload can then be followed
                // from its earlier load event through to the later unload event that carries the
                // new token.
                NcgReloadInteractiveComponent(componentName, componentToken.ToString(), newComponentToken.ToString(), context.Value.ToInt64().ToString(CultureInfo.InvariantCulture));
            }
        }

        [Event(20, Level = EventLevel.Informational, Message = "NCG reloading an interactive component:\"{0}\", token:\"{1}\". New componentToken:\"{2}\", NativeLVContext value:\"{3}\".", Keywords = Keywords.NcgRuntime)]
        private void NcgReloadInteractiveComponent(string componentName, string componentToken, string newComponentToken, string contextValue)
        {
            WriteEvent(20, componentName, componentToken, newComponentToken, contextValue);
        }

        /// <summary>
        /// Trace event of reloading a VI in the NCG.
        /// </summary>
        /// <param name="viReference">Reference of VI being reloaded.</param>
        /// <param name="newVIReference">Reference of VI after being reloaded.</param>
        [NonEvent]
        public void NcgReloadVirtualInstrument(VIReference viReference, VIReference newVIReference)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                NcgReloadVirtualInstrument(viReference.ToString(), newVIReference.ToString());
            }
        }

        [Event(21, Level = EventLevel.Informational, Message = "NCG Reloading VI:\"{0}\". New VI reference:\"{1}\".", Keywords = Keywords.NcgRuntime)]
        private void NcgReloadVirtualInstrument(string viReference, string newVIReference)
        {
            WriteEvent(21, viReference, newVIReference);
        }

        /// <summary>
        /// Trace event of closing a VI in the NCG.
        /// </summary>
        /// <param name="viReference">Reference of VI being closed.</param>
        /// <param name="synchronization">Enum to Control Single Execution in VI.</param>
        [NonEvent]
        public void NcgCloseVirtualInstrument(VIReference viReference, Synchronization synchronization)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                // The synchronization enum is written by name, unlike the debug state, which is
                // written as an integer.
                NcgCloseVirtualInstrument(viReference.ToString(), synchronization.ToString());
            }
        }

        [Event(22, Level = EventLevel.Informational, Message = "NCG closing VI:\"{0}\" with synchronization:\"{1}\".", Keywords = Keywords.NcgRuntime)]
        private void NcgCloseVirtualInstrument(string viReference, string synchronization)
        {
            WriteEvent(22, viReference, synchronization);
        }

        /// <summary>
        /// Trace event of resuming a VI in the NCG.
        /// </summary>
        /// <param name="viReference">Reference of VI being resumed.</param>
        [NonEvent]
        public void NcgResumeVirtualInstrument(VIReference viReference)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                NcgResumeVirtualInstrument(viReference.ToString());
            }
        }

        [Event(23, Level = EventLevel.Informational, Message = "NCG resuming VI:\"{0}\".", Keywords = Keywords.NcgRuntime)]
        private void NcgResumeVirtualInstrument(string viReference)
        {
            WriteEvent(23, viReference);
        }

        /// <summary>
        /// Trace event of the unconditional breakpoint.
        /// </summary>
        /// <param name="node">Specific Node where breakpoint should break on.</param>
        /// <param name="executableFunction">VI in which specified node breakpoint is set for breaking.</param>
        [NonEvent]
        public void SetUnconditionalBreakpoint(string node, NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                SetUnconditionalBreakpoint(executableFunction.CompiledName.ToString(), node);
            }
        }

        /// <summary>
        /// This event uses the Debug keyword although it sits in the NcgRuntime region. Filtering
        /// follows the keyword, not the region.
        /// </summary>
        [Event(24, Level = EventLevel.Informational, Message = "Debugger for \"{0}\" setting unconditional breakpoint on: {1}.", Keywords = Keywords.Debug)]
        private void SetUnconditionalBreakpoint(string compiledName, string node)
        {
            WriteEvent(24, compiledName, node);
        }

        /// <summary>
        /// Trace event of the conditional breakpoint.
        /// </summary>
        /// <param name="node">Specific Node where breakpoint should break on.</param>
        /// <param name="executableFunction">VI in which specified node breakpoint is set for breaking.</param>
        [NonEvent]
        public void SetConditionalBreakpoint(string node, NativeTopLevelPanelExecutable executableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                SetConditionalBreakpoint(executableFunction.CompiledName.ToString(), node);
            }
        }

        /// <summary>
        /// Event IDs are the stable identity that trace consumers filter on, so they are not in
        /// source order. This conditional breakpoint event is 27, while 25 and 26 are the test-set
        /// events further down. A new event needs the next unused ID, and an existing ID must never
        /// be renumbered or reused. The ID here must also equal the first argument of the
        /// WriteEvent call below.
        /// </summary>
        [Event(27, Level = EventLevel.Informational, Message = "Debugger for \"{0}\" setting conditional breakpoint on: {1}.", Keywords = Keywords.Debug)]
        private void SetConditionalBreakpoint(string compiledName, string node)
        {
            WriteEvent(27, compiledName, node);
        }

        /// <summary>
        /// Trace event of a VI being added to a test set.
        /// </summary>
        /// <param name="nativeExecutableId">Id of VI added to test set.</param>
        [NonEvent]
        public void OnAddedToTestSet(NativeExecutableRuntimeId nativeExecutableId)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                OnAddedToTestSet(nativeExecutableId.ToString());
            }
        }

        /// <summary>
        /// This event and the next use IDs 25 and 26, which are numbered before the conditional
        /// breakpoint event above. The payload is the runtime ID in its ToString form.
        /// </summary>
        [Event(25, Level = EventLevel.Informational, Message = "VI:\"{0}\" has been added to test set.", Keywords = Keywords.NcgRuntime)]
        private void OnAddedToTestSet(string nativeExecutableName)
        {
            WriteEvent(25, nativeExecutableName);
        }

        /// <summary>
        /// Trace event of a VI being removed from a test set.
        /// </summary>
        /// <param name="nativeExecutableId">Id of VI removed from test set.</param>
        [NonEvent]
        public void OnRemovedFromTestSet(NativeExecutableRuntimeId nativeExecutableId)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
            {
                OnRemovedFromTestSet(nativeExecutableId.ToString());
            }
        }

        [Event(26, Level = EventLevel.Informational, Message = "VI:\"{0}\" has been removed from test set.", Keywords = Keywords.NcgRuntime)]
        private void OnRemovedFromTestSet(string nativeExecutableName)
        {
            WriteEvent(26, nativeExecutableName);
        }

        #endregion

    }
}
