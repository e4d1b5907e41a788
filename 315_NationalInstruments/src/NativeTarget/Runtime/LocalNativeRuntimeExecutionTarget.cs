using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The runtime target of VIs that run in this process: it holds the panel executables of the runtime VIs of one
    /// native context, keeps them in step with the execution states and event registrations the runtime reports, and
    /// maps each VI reference to its panel executable.
    /// </summary>
    public class LocalNativeRuntimeExecutionTarget : NativeRuntimeExecutionTarget
    {
        /// <summary>
        /// The panel executables of every local target, by the VI reference they were created for.
        /// </summary>
        private static readonly ConcurrentDictionary<VIReference, LocalNativeRuntimeExecutableFunction> _viReferenceToExecutable = new ConcurrentDictionary<VIReference, LocalNativeRuntimeExecutableFunction>();

        private readonly Func<bool> _getAutomaticErrorHandlingUserSetting;

        // Held in fields so the delegates the runtime calls back stay alive as long as this target.
        private ExecutionStateChangedCallback _executionStateChangedCallback;
        private EventRegisteredCallback _eventRegisteredCallback;
        private GetEventSourceDataTypeCallback _getEventSourceDataTypeCallback;

        /// <summary>
        /// Creates a target on a composition host.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="getAutomaticErrorHandlingUserSetting">Reads the user's automatic error handling setting.</param>
        public LocalNativeRuntimeExecutionTarget(ICompositionHost host, Func<bool> getAutomaticErrorHandlingUserSetting)
            : base(host)
        {
            _getAutomaticErrorHandlingUserSetting = getAutomaticErrorHandlingUserSetting;
        }

        /// <summary>
        /// Creates a target on a composition host.
        /// </summary>
        public static LocalNativeRuntimeExecutionTarget CreateInstance(ICompositionHost host, Func<bool> getAutomaticErrorHandlingUserSetting)
        {
            return new LocalNativeRuntimeExecutionTarget(host, getAutomaticErrorHandlingUserSetting);
        }

        /// <summary>
        /// Binds this target to a native context and registers the callbacks through which the runtime reports on
        /// the VIs of that context.
        /// </summary>
        public void Initialize(NativeLVContext context)
        {
            LVContext = context;
            _executionStateChangedCallback = OnExecutionStateChanged;
            _eventRegisteredCallback = OnEventRegistered;
            _getEventSourceDataTypeCallback = GetEventSourceDataType;
            NativeRuntimeExecutionLibrary.Instance.RegisterExecutionCallbacks(context, _executionStateChangedCallback, _eventRegisteredCallback, _getEventSourceDataTypeCallback);
        }

        /// <inheritdoc/>
        public override void Initialize(NativeLVContext context, GetExecutable getExecutable, ReportExecutionErrorCallback reportExecutionError,
            AddedToTestSetCallback addedToTestSet, RemovedFromTestSetCallback removedFromTestSet, bool registerWithRuntime)
        {
            base.Initialize(context, getExecutable, reportExecutionError, addedToTestSet, removedFromTestSet, registerWithRuntime);
            Initialize(context);
        }

        /// <summary>
        /// Gets the panel executable of a runtime VI, creating it (with its dataspace over the VI's data items) the
        /// first time the VI is asked for.
        /// </summary>
        /// <param name="viReference">The runtime's reference to the VI.</param>
        /// <param name="runtimeName">The runtime name of the VI.</param>
        /// <param name="frontPanel">The XAML of the VI's front panel.</param>
        /// <param name="dataItemMap">The index of each front panel data item, by name.</param>
        /// <param name="dataItemStorageArray">The storage of each data item.</param>
        /// <param name="dispatcher">The UI dispatcher of the panel.</param>
        /// <returns>The VI's panel executable.</returns>
        public LocalNativeRuntimeExecutableFunction GetOrCreateRuntimeVI(VIReference viReference, string runtimeName, string frontPanel,
            Dictionary<string, int> dataItemMap, INativeDataItemStorage[] dataItemStorageArray, PlatformDispatcher dispatcher)
        {
            var executableId = new NativeExecutableRuntimeId(runtimeName, LVContext, null);
            if (TryGetNativeExecutable(executableId) is LocalNativeRuntimeExecutableFunction existing)
            {
                return existing;
            }

            // The dataspace needs the executable, so the executable is created without one and initialized after.
            var executable = new LocalNativeRuntimeExecutableFunction(viReference, CompilableDefinitionName.Empty, runtimeName, this, dispatcher, null, frontPanel);
            executable.Initialize(LocalNativeDataspace.Create(viReference, executable, dataItemMap, dataItemStorageArray), frontPanel);
            executable.SyncExecutionState(viReference);
            AddExecutable(executableId, executable);
            _viReferenceToExecutable[viReference] = executable;
            return executable;
        }

        /// <summary>
        /// Gets the panel executable created for a VI reference, or null when there is none.
        /// </summary>
        public static IPanelExecutable TryGetPanelExecutable(VIReference viReference)
        {
            return _viReferenceToExecutable.TryGetValue(viReference, out var executable) ? executable : null;
        }

        /// <summary>
        /// Gets the panel executable created for a VI reference.
        /// </summary>
        /// <exception cref="InvalidOperationException">No panel executable was created for the reference.</exception>
        public static IPanelExecutable GetPanelExecutableOfVIReference(VIReference viReference)
        {
            return TryGetPanelExecutable(viReference)
                ?? throw new InvalidOperationException("No panel executable is loaded for VI reference " + (uint)viReference + ".");
        }

        /// <inheritdoc/>
        public override void Uninitialize()
        {
            foreach (var entry in _viReferenceToExecutable.Where(entry => entry.Value.NativeRuntimeExecutionTarget == this).ToList())
            {
                _viReferenceToExecutable.TryRemove(entry.Key, out _);
            }
            base.Uninitialize();
        }

        private LocalNativeRuntimeExecutableFunction FindExecutable(MarshallableExecutableRuntimeId executableId)
        {
            return TryGetNativeExecutable(executableId.ToManagedRuntimeId()) as LocalNativeRuntimeExecutableFunction;
        }

        private void OnExecutionStateChanged(MarshallableExecutableRuntimeId executableId, int oldState, bool oldActive, int newState, bool newActive, int reason)
        {
            FindExecutable(executableId)?.SetCurrentState(((ExecutionState)newState).ToDefaultExecutionState());
        }

        private void OnEventRegistered(MarshallableExecutableRuntimeId executableId, uint sourceId, uint eventType, uint ddoId, uint eventOracleId, bool register)
        {
            var executable = FindExecutable(executableId);
            if (register)
            {
                executable?.OnEventRegistered(sourceId, eventType, ddoId, eventOracleId);
            }
            else
            {
                executable?.OnEventUnregistered(sourceId, eventType, ddoId, eventOracleId);
            }
        }

        private TdrPointer GetEventSourceDataType(MarshallableExecutableRuntimeId executableId, uint eventIndex, uint sourceId)
        {
            return FindExecutable(executableId)?.GetEventSourceDataType(eventIndex, sourceId) ?? TdrPointer.NullTdr;
        }
    }
}
