using NationalInstruments.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;

using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using System.Collections.Concurrent;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    using NativeTarget = NationalInstruments.NativeTarget;
    /// <summary>
    /// Registers this service as the IDebugTarget for the "RemoteExecutionTarget" model, with
    /// RemoteNativeTargetCompilerServices as its compiler services.
    /// </summary>
    [TargetModel("RemoteExecutionTarget", typeof(RemoteNativeTargetCompilerServices), 0, typeof(IDebugTarget))]
    public class RemoteDebugTargetService : NativeDebugTargetService
    {
        /// <summary>
        /// One entry per compiled name holds a mediator and the two channels opened for that
        /// executable. Cleanup must run before the entry is dropped, or both channels stay
        /// registered with their dispatchers.
        /// </summary>
        private class RemoteDebugChannelTableEntry
        {
            private CompilableDefinitionName Name { get; set; }

            private readonly ILogicalSendChannel _asyncMethodChannel;

            /// <summary>
            /// <see cref="NativeTarget.Runtime.ReactiveExecutionProxy"/> can send op codes to the target, and this
            /// channel ensures that all op code sends pertain to the target vi with the correct encoded name.
            /// </summary>
            private readonly ILogicalSendChannel _opCodeChannel;

            private readonly RemoteDebugMediator _mediator;
            /// <summary>
            /// Used to set client api properties back to the Debug Remote Target
            /// </summary>
            private ITargetDispatcher _targetDispatcher = null;

            /// <summary>
            /// Used to create channels to the remote target
            /// </summary>
            private IProtocolDispatcher _protocolDispatcher = null;

            public ILogicalSendChannel AsyncMethodChannel { get { return _asyncMethodChannel; } }

            public ILogicalSendChannel OpCodeChannel { get { return _opCodeChannel; } }

            public RemoteDebugMediator Mediator { get { return _mediator; } }

            public RemoteDebugChannelTableEntry(CompilableDefinitionName name,
                                                ITargetDispatcher targetDispatcher, IProtocolDispatcher protocolDispatcher)
            {
                Name = name;
                // The mediator is created first because both method builders take it. Messages
                // from either channel therefore reach the same mediator.
                _mediator = new RemoteDebugMediator();

                _targetDispatcher = targetDispatcher;
                _protocolDispatcher = protocolDispatcher;

                var debugAsyncMethodBasedMethodBuilder = new DebugAsyncMethodBasedMethodBuilder(_mediator);
                // The serviceId is RemoteObjectServiceIds.DebuggerInterface because it is always going to be associated
                // with the IOpCodeService on the IExecutable for the debugging case.
                _asyncMethodChannel = _targetDispatcher.CreateChannel(name, RemoteObjectServiceIds.DebuggerInterface, debugAsyncMethodBasedMethodBuilder);
                // CompilableDefinitionName based channel for op codes received asynchronously.
                OpCode[] opCodes = new OpCode[2] { OpCode.AutoProbeVal, OpCode.NextGenSubVICalleeInfoAck };
                var debugOpCodeBasedMethodBuilder = new DebugOpCodeBasedMethodBuilder(_mediator);
                // Only AutoProbeVal and NextGenSubVICalleeInfoAck op codes scoped to this name are
                // routed through this channel.
                _opCodeChannel = _protocolDispatcher.CreateScopedLogicalChannelForOpCodes(name, opCodes, debugOpCodeBasedMethodBuilder);
            }

            /// <summary>
            /// Each channel is removed from the dispatcher that created it. The entry should not be
            /// used afterwards.
            /// </summary>
            public void Cleanup()
            {
                _targetDispatcher.RemoveChannel(AsyncMethodChannel);
                _protocolDispatcher.RemoveChannel(OpCodeChannel);
            }
        }

        /// <summary>
        /// Map of EditTimeName to DebugChannelTableEntry.
        /// </summary>
        private readonly IDictionary<CompilableDefinitionName, RemoteDebugChannelTableEntry> _debugChannelEntryMap =
            new Dictionary<CompilableDefinitionName, RemoteDebugChannelTableEntry>();

        /// <summary>
        /// Map of ServerVIIdentifier to RemoteNativeDebugVI.
        /// </summary>
        private readonly ConcurrentDictionary<ServerVIIdentifier, RemoteNativeDebugVI> _debuggableMap = 
            new ConcurrentDictionary<ServerVIIdentifier, RemoteNativeDebugVI>();

        /// <summary>
        /// Removes the debug remote target debug channel entry.
        /// </summary>
        /// <param name="viName">Name of the vi.</param>
        private void RemoveDebugChannelEntryFromMap(CompilableDefinitionName viName)
        {
            // The indexer throws KeyNotFoundException when no entry exists, so callers must know
            // the name is mapped. Cleanup runs before Remove; if Cleanup throws, the entry stays
            // in the map.
            _debugChannelEntryMap[viName].Cleanup();
            _debugChannelEntryMap.Remove(viName);
        }

        /// <summary>
        /// Creates the debugger.
        /// </summary>
        /// <param name="remoteVI">The remote VI.</param>
        /// <param name="entry">The entry.</param>
        /// <param name="debugMaps">The debug maps.</param>
        /// <param name="debugStateInfo"></param>
        /// <returns></returns>
        private RemoteNativeDebugVI CreateRemoteNativeDebugVI(RemoteNativeExecutableFunction remoteVI,
                                                              RemoteDebugChannelTableEntry entry,
                                                              IDebugMaps debugMaps,
                                                              NationalInstruments.RemoteNativeTarget.Compiler.DebugStateInfo debugStateInfo)
        {
            // The debugger type depends on the executable's reentrancy: a reentrant one gets the
            // debugger that does no stepping, probing or highlighting. Only the second
            // constructor is given the host dispatcher.
            if (remoteVI.Reentrancy == Reentrancy.Reentrant)
            {
                return new RemoteReentrantNativeDebugVI(this, remoteVI, entry.AsyncMethodChannel, entry.OpCodeChannel, entry.Mediator, debugMaps, debugStateInfo);
            }
            else
            {
                return new RemoteNativeDebugVI(this, remoteVI, AssociatedEnvoy.Host.Dispatcher, entry.AsyncMethodChannel, entry.OpCodeChannel, entry.Mediator, debugMaps, debugStateInfo);
            }
        }

        /// <summary>
        /// Should fail if there is not debug map for the specified identity.
        /// </summary>
        /// <param name="identity">The identity.</param>
        /// <returns></returns>
        private NativeTarget.Runtime.IDebugMaps GetDebugMap(CompilableDefinitionName identity)
        {
            // First() throws InvalidOperationException if the envoy offers no IDebugMapService.
            var debugMapService = AssociatedEnvoy.QueryService<NativeTarget.Runtime.IDebugMapService>().First();
            var debugMaps = debugMapService.GetDebugMaps(identity);
            return debugMaps;
        }

        /// <summary>
        /// Should fail if there is not debug map for the specified identity.
        /// </summary>
        /// <param name="identity">The identity.</param>
        /// <returns></returns>
        private NationalInstruments.RemoteNativeTarget.Compiler.DebugStateInfo GetDebugStateInfo(CompilableDefinitionName identity)
        {
            // By default, get and remove everything related to this vi for now
            var debugStateInfoService = AssociatedEnvoy.QueryService<NationalInstruments.RemoteNativeTarget.Compiler.IDebugStateInfoService>().First();
            // The state info is taken out of the service as it is read, so it is consumed by this
            // one debugger creation.
            var debugStateInfo = debugStateInfoService.GetAndRemoveDebugStateInfo(identity);
            return debugStateInfo;
        }

        /// <summary>
        /// Remove the RemoteNativeDebugVI corresponding to <paramref name="executable"/> from
        /// debuggable map.
        /// </summary>
        /// <param name="executable"></param>
        protected override void RemoveDebuggerFromMap(IExecutable executable)
        {
            Verifier.VerifyArgumentIsOfType<RemoteNativeExecutableFunction>(executable, "executable");
            var remoteVI = ((RemoteNativeExecutableFunction) executable);

            // Remove executable from Centralized Debug Service's map
            RemoteNativeDebugVI remoteDebugVI;
            // TryRemove tolerates a missing debugger. The channel-table removal below does not: it
            // throws if no entry exists for the compiled name.
            _debuggableMap.TryRemove(remoteVI.ServerVIIdentifier, out remoteDebugVI);

            // Remove from the channel table.
            RemoveDebugChannelEntryFromMap(executable.CompiledName);
        }

        /// <summary>
        /// Create a RemoteNativeDebugVI corresponding to <paramref name="executable"/> and add it to
        /// debuggable map.
        /// </summary>
        /// <param name="executable"></param>
        protected override IDebuggableFunction CreateDebuggerAndAddToMap(ITopLevelExecutable executable)
        {
            Verifier.VerifyArgumentIsOfType<RemoteNativeExecutableFunction>(executable, "executable");
            var remoteVI = (RemoteNativeExecutableFunction) executable;

            var protocolChannelManageService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();
            
            // Both channels are opened here, before the entry is mapped.
            var entry = new RemoteDebugChannelTableEntry(remoteVI.CompiledName,
                protocolChannelManageService.Dispatcher,
                protocolChannelManageService.ProtocolDispatcher);

            // Add throws ArgumentException if this compiled name already has an entry.
            // TryGetDebugger clears such leftover entries on a miss, so a lookup before creation
            // keeps this from throwing.
            _debugChannelEntryMap.Add(remoteVI.CompiledName, entry);

            // If either lookup throws, the entry added above remains mapped with its channels
            // open. It is removed by the next VerifyDebugEntryMapState for this executable.
            var debugMaps = GetDebugMap(remoteVI.CompiledName);
            var debugStateInfo = GetDebugStateInfo(remoteVI.CompiledName);

            return CreateDebuggerAndAddToMapCore(remoteVI, entry, debugMaps, debugStateInfo);
        }

        private RemoteNativeDebugVI CreateDebuggerAndAddToMapCore(RemoteNativeExecutableFunction remoteVI,
                                                                  RemoteDebugChannelTableEntry entry,
                                                                  IDebugMaps debugMaps,
                                                                  NationalInstruments.RemoteNativeTarget.Compiler.DebugStateInfo debugStateInfo)
        {
            // If anything throws before Release, the holder disposes the new debugger. Release
            // hands ownership to the caller.
            using (var newRemoteNativeDebugVI = new DisposableHolder<RemoteNativeDebugVI>(() => CreateRemoteNativeDebugVI(remoteVI, entry, debugMaps, debugStateInfo)))
            {
                // The indexer overwrites any debugger already stored under the same
                // ServerVIIdentifier.
                _debuggableMap[remoteVI.ServerVIIdentifier] = newRemoteNativeDebugVI.Value;   // <- Success!  Associate with vi.

                return newRemoteNativeDebugVI.Release();
            }
        }

        /// <summary>
        /// <see cref="IDebugService.TryGetDebugger"/>
        /// </summary>
        /// <param name="executable"></param>
        /// <param name="existingDebugger"></param>
        /// <returns></returns>
        protected override bool TryGetDebugger(ITopLevelExecutable executable, out IDebuggableFunction existingDebugger)
        {
            Verifier.VerifyArgumentIsOfType<RemoteNativeExecutableFunction>(executable, "executable");
            var remoteVI = (RemoteNativeExecutableFunction) executable;
            RemoteNativeDebugVI debugger;

            // Debuggers are keyed by ServerVIIdentifier, while channel entries are keyed by
            // CompiledName. Both keys come from the same executable.
            if (_debuggableMap.TryGetValue(remoteVI.ServerVIIdentifier, out debugger))
            {
                existingDebugger = debugger;
                return true;
            }

            // On a miss, any channel entry left without a debugger is removed. This lets a
            // following CreateDebuggerAndAddToMap add its entry without a duplicate key.
            VerifyDebugEntryMapState(remoteVI);

            existingDebugger = null;
            return false;
        }

        /// <summary>
        /// Check enhanced invariant: The two maps should always be in agreement with each other.
        /// </summary>
        /// <param name="remoteVI"></param>
        private void VerifyDebugEntryMapState(RemoteNativeExecutableFunction remoteVI)
        {
            // A channel entry with no matching debugger is reported as an internal error, then
            // cleaned up.
            if (_debugChannelEntryMap.ContainsKey(remoteVI.CompiledName))
            {
                Log.ReportErrorInternal(397312923, string.Format("{0} doesn't contain an entry for {1}, but {2} does!  Somebody forgot to clean up?  Or is there a race condition like PR 13501?",
                                                    "RemoteDebugTarget's _debuggableMap", remoteVI.CompiledName, "_debugChannelEntryMap")
                                        );

                RemoveDebugChannelEntryFromMap(remoteVI.CompiledName);
            }
        }
    }
}
