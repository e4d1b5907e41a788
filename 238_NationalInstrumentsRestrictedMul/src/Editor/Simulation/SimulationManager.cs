using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.View;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Simulation
{
    // <summary>
    // Encapsulates the logic for running a behavioral simulation.
    // </summary>
    public class SimulationManager : ISimulationManager
    {
        // <summary>
        // Simulation execution status.
        // </summary>
        // <remarks>
        // These do not correspond to runtime states.
        // </remarks>
        private enum ExecutionStatus
        {
            // <summary>
            // Simulation is actively running.
            // </summary>
            Running,

            // <summary>
            // Simulation has run to completion.
            // </summary>
            // <remarks>
            // Done internally via OnExecutionStopped.
            // </remarks>
            Terminated,

            // <summary>
            // Simulation has been aborted.
            // </summary>
            Aborted
        }

        // <summary>
        // Minimum time span between execution status updates.
        // </summary>
        private static readonly TimeSpan _minimumIterationCountUpdateInterval = new TimeSpan(0, 0, 0, 0, 100);

        // <summary>
        // Status indicating whether an error has been encountered.
        // </summary>
        private bool _fatalError;

        // <summary>
        // Iteration count indicating the number of simulation iterations.
        // </summary>
        private int _iterationCount;

        // <summary>
        // Warning count indicating the number of warnings encountered.
        // </summary>
        private int _warningCount;

        // <summary>
        // Iteration count update time stamp indicating when the iteration count was last updated.
        // </summary>
        private DateTime _iterationCountUpdateTimeStamp;

        // <summary>
        // Executable representing the interactive simulation.
        // </summary>
        private ITopLevelExecutable _executableFunction;

        // <summary>
        // Document to which this instance belongs.
        // </summary>
        private readonly WeakReference<DspDiagramDocument> _weakDocumentReference;

        // <summary>
        // Model.
        // </summary>
        private readonly WeakReference<IDspDiagramModel> _weakModelReference;

        // <summary>
        // Simulation options.
        // </summary>
        private readonly WeakReference<ISimulationOptions> _weakSimulationOptionsReference;

        // <summary>
        // Map of IDs of all data probes in the model and the corresponding attached values.
        // </summary>
        private readonly Dictionary<ContentId, ProbeData> _probeDataMap = new Dictionary<ContentId, ProbeData>();

        // <summary>
        // Initializes a new SimulationManager instance.
        // </summary>
        public SimulationManager(DspDiagramDocument document)
        {
            _weakDocumentReference = new WeakReference<DspDiagramDocument>(document);
            _weakModelReference = new WeakReference<IDspDiagramModel>(document.DspDiagramModel);
            // Model reads _weakModelReference, so that reference must be assigned before this
            // line.
            _weakSimulationOptionsReference = new WeakReference<ISimulationOptions>(SimulationOperations.GetSimulationOptions(Model));
        }

        // <summary>
        // Gets or sets the identifier of the session hosting the element that is running the simulation.
        // </summary>
        public uint SessionIdentifier { get; set; }

        // <summary>
        // Gets the qualified name of this multirate diagram.
        // </summary>
        public string QualifiedName
        {
            get { return Document.DataflowFunctionDefinition.AbsoluteName.ToString(); }
        }

        // <summary>
        // Gets the simulation options.
        // </summary>
        public ISimulationOptions SimulationOptions
        {
            get
            {
                ISimulationOptions simulationOptions;
                if (!_weakSimulationOptionsReference.TryGetTarget(out simulationOptions))
                    return null;
                return simulationOptions;
            }
        }

        // <summary>
        // Updates the value associated with the specified data probe.
        // </summary>
        // <param name="serializedProbeId">The serialized ID of the data probe to update.</param>
        // <param name="probeValues">The new data probe values.</param>
        public void UpdateDataProbe(string serializedProbeId, byte[] probeValues)
        {
            ProbeData data;
            // IDs missing from the map are ignored. This covers probes not under the root diagram
            // and any update that arrives after DisableDataProbes has cleared the map.
            if (_probeDataMap.TryGetValue(ContentId.Parse(serializedProbeId), out data))
            {
                // Bytes are decoded using the probe's current input terminal type.
                var values = BehavioralSimulationUtilities.ConvertByteArrayToNumericList(probeValues, data.Type).ToArray();
                data.Update(values);
            }
        }

        // <summary>
        // Updates the iteration count.
        // </summary>
        // <param name="iterationCount">The current iteration count.</param>
        public void UpdateIterationCount(int iterationCount)
        {
            // The count is always stored, but the status is pushed at most once per 100 ms. With
            // calls at 40, 90 and 130 ms after the last push, only the 130 ms call pushes. The
            // Terminated status then shows whatever count was stored last.
            _iterationCount = iterationCount;
            var currentTimeStamp = DateTime.Now;
            if (currentTimeStamp - _iterationCountUpdateTimeStamp > _minimumIterationCountUpdateInterval)
            {
                UpdateExecutionStatus(ExecutionStatus.Running);
                // The timestamp moves only when a push happens, so skipped calls never extend the
                // window.
                _iterationCountUpdateTimeStamp = currentTimeStamp;
            }
        }

        // <summary>
        // Logs the specified status and message.
        // </summary>
        // <param name="serializedNodeId">Serialized identifier of node issuing the status.</param>
        // <param name="code">Status code.</param>
        // <param name="abortSimulation">Value indicating whether to abort the simulation when the status code corresponds to an error.</param>
        // <param name="message">Status message.</param>
        public void LogStatus(string serializedNodeId, int code, bool abortSimulation, string message)
        {
            // <remarks>
            // At present, we do not have a mapping of status codes to severities, nor a mechanism to provide, and hence use, such a mapping.
            // </remarks>
            var severity = abortSimulation ? DebugMessageSeverity.Error : DebugMessageSeverity.Warning;

            // Log messages are output from a background thread, so we post the logging message through the
            // WPF dispatcher in order to satisfy our threading rules.
            GeneralUtilities.InvokeOnOwningThread(Dispatcher, () => OnLogStatus(ContentId.Parse(serializedNodeId), severity, message), DispatcherPriority.Normal);

            // At present, a status code does not strictly imply that the compiled code has terminated (due to failures),
            // as user displays may also issue status codes that do not correspond to termination of the compiled code.
            // In this method, we set a flag to indicate that an error status code has been encountered.
            if (abortSimulation)
            {
                // The flag stays set until the next PrepareForInteractiveRunAsync. Nothing is
                // shown here; the flag only appears with the next execution status update.
                _fatalError = true;
            }
        }

        // <summary>
        // Prepares the simulation for an interactive run.
        // </summary>
        // <param name="executableFunction">The executable function.</param>
        // <returns>The interactive run result.</returns>
        public Task<InteractiveRunPreparationResult> PrepareForInteractiveRunAsync(ITopLevelExecutable executableFunction)
        {
            // OnExecutionStopped later removes its handler from this field, so the field must
            // still hold the executable that raised the event.
            _executableFunction = executableFunction;
            // The weak event manager keeps the executable from holding this manager alive through
            // the handler.
            WeakEventManager<ITopLevelExecutable, ExecutionStoppedEventArgs>.AddHandler(_executableFunction, "ExecutionStopped", OnExecutionStopped);

            // Interactive context lasts until OnExecutionStopped switches it back to Programmatic.
            SimulationOptions.Context = SimulationContext.Interactive;

            // Counters are reset before the first Running status below, so that status shows a
            // clean run: no error, zero warnings, iteration 1.
            _fatalError = false;
            _warningCount = 0;
            _iterationCount = 1;
            // The throttle window for iteration updates starts at preparation time.
            _iterationCountUpdateTimeStamp = DateTime.Now;

            // EnableDataProbes uses Dictionary.Add, so the probe map must be empty here. Preparing
            // again before the previous run has stopped throws ArgumentException on the first
            // repeated probe ID.
            EnableDataProbes();
            UpdateExecutionStatus(ExecutionStatus.Running);

            // Preparation is synchronous and always reports Success.
            return Task.FromResult(InteractiveRunPreparationResult.Continue);
        }

        // <summary>
        // Performs actions to be executed after the execution has stopped.
        // </summary>
        private void OnExecutionStopped(object sender, ExecutionStoppedEventArgs e)
        {
            // <remarks>
            // ExecutionStopped is raised from a background thread, so we post the actions to be performed through the
            // WPF dispatcher in order to satisfy our threading rules.
            // </remarks>
            GeneralUtilities.InvokeOnOwningThread(Dispatcher, OnExecutionStopped, DispatcherPriority.Normal);
        }

        // <summary>
        // Performs actions to be executed after the execution has stopped.
        // </summary>
        private void OnExecutionStopped()
        {
            // The handler is removed first, so a repeated stop event from the same executable is
            // not handled twice.
            WeakEventManager<ITopLevelExecutable, ExecutionStoppedEventArgs>.RemoveHandler(_executableFunction, "ExecutionStopped", OnExecutionStopped);
            // The Terminated status is posted before probes are disabled, and it carries the last
            // stored iteration and warning counts.
            UpdateExecutionStatus(ExecutionStatus.Terminated);
            SimulationOptions.Context = SimulationContext.Programmatic;
            // Pending probe values are flushed here; after this, probe updates for the finished
            // run are dropped.
            DisableDataProbes();
        }

        // <summary>
        // Gets the document to which this instance belongs.
        // </summary>
        private DspDiagramDocument Document
        {
            get
            {
                DspDiagramDocument document;
                if (!_weakDocumentReference.TryGetTarget(out document))
                    return null;
                return document;
            }
        }

        // <summary>
        // Gets the model.
        // </summary>
        private IDspDiagramModel Model
        {
            get
            {
                IDspDiagramModel model;
                if (!_weakModelReference.TryGetTarget(out model))
                    return null;
                return model;
            }
        }

        // <summary>
        // The document owner's dispatcher.
        // </summary>
        private Dispatcher Dispatcher
        {
            // This is null once the model has been collected.
            get { return Model?.Host.Dispatcher; }
        }

        // <summary>
        // Sets up for the data values of the data probes to be saved within the simulation results.
        // </summary>
        public void EnableDataProbes()
        {
            // Only probes directly on the root diagram are enabled and tracked; probes in nested
            // diagrams get no values.
            foreach (DataProbe probe in Model.RootDiagram.Nodes.OfType<DataProbe>())
            {
                probe.Enable = true;
                // Each ProbeData captures the dispatcher at enable time and uses it for all later
                // updates.
                _probeDataMap.Add(probe.Identifier, new ProbeData(probe, Dispatcher));
            }
        }

        // <summary>
        // Updates the simulation results with values from data probes
        // </summary>
        private void DisableDataProbes()
        {
            // The final flush bypasses the 100 ms throttle, so values buffered since the last
            // dispatch still reach the probe.
            foreach (ProbeData probeData in _probeDataMap.Select(entry => entry.Value))
            {
                probeData.UpdateProbeVisual(true);
            }
            // The map is cleared only after every entry has been flushed.
            _probeDataMap.Clear();
        }

        #region Logging

        // <summary>
        // Logs the specified message to the output window.
        // </summary>
        // <param name="source">Source of the output message.
        // <param name="severity">Severity of the output message.
        // <param name="message">Output message text.</param>
        private static void LogMessageToOutputWindow(string source, DebugMessageSeverity severity, string message)
        {
            DebugHostSupport.LogMessage(new DebugMessage(source, severity, message));
        }

        // <summary>
        // Logs the specified status in the most appropriate fashion for the current environment.
        // </summary>
        // <param name="nodeId">The ID of the node associated with the status.</param>
        // <param name="severity">Severity associated with the status.</param>
        // <param name="message">Status message.</param>
        private void OnLogStatus(ContentId nodeId, DebugMessageSeverity severity, string message)
        {
            // This runs on the dispatcher thread, posted by LogStatus.
            Content element;
            // The node is looked up only in the root diagram's identifier dictionary.
            if (Model.RootDiagram.TransactionRecruiter.IdentifierDictionary.TryGetValue(nodeId, out element))
            {
                // <remarks>
                // We prefix the error message with the name of the node effecting the status code. This provides
                // a minimal mechanism for users to associate an error with an appropriate graph element.
                // At present, there is no immediate need to abstract this mechanism - if we need to do so, we can
                // wrap the fully-qualified node ID along with the status code and status message in an object,
                // and integrate this with a more sophisticated mechanism for associating code with elements (from
                // model to UI), such as a Task List.
                // We have chosen not to output the fully-qualified node ID with the message at present because the
                // unique ID of an element doesn't immediately aid the user in identifying the element at fault (one
                // would have to manually search for that element in their diagram). Outputting this ID would be more
                // useful if we provided integration with a mechanism, such as a jump-to-graph-element from the Task
                // List.
                message = element.Documentation.Name + ": " + message;
            }
            else
            {
                // <remarks>
                // Couldn't find element with identifier "nodeId" or "Display.VI" hasn't been updated to use new Status with ContentId overload.
                // This shouldn't happen.
                // </remarks>
                element = Model.RootDiagram;
            }

            // Log message to Output window
            LogMessageToOutputWindow(ExtendedQualifiedNameHelper.CreateContentExtendedQualifiedName(element.Definition.ReferencingEnvoy, element.Identifier).ToString(), severity, message);

            // Only warnings are counted, and counting happens on the dispatcher thread. Errors are
            // logged without a status refresh and surface through _fatalError on the next update.
            if (severity == DebugMessageSeverity.Warning)
            {
                ++_warningCount;
                UpdateExecutionStatus(ExecutionStatus.Running);
            }
        }

        // <summary>
        // Updates the execution status with the specified status.
        // </summary>
        // <param name="status">Status that has occurred.</param>
        private void UpdateExecutionStatus(ExecutionStatus status)
        {
            string statusMessage;
            // Every path either sets statusMessage or throws, so an undefined enum value never
            // reaches the dispatcher.
            switch (status)
            {
                case ExecutionStatus.Running:
                    statusMessage = LocalizedStrings.SimulationManager_UpdateExecutionStatusMessage_Running;
                    break;
                case ExecutionStatus.Terminated:
                    statusMessage = LocalizedStrings.SimulationManager_UpdateExecutionStatusMessage_Terminated;
                    break;
                case ExecutionStatus.Aborted:
                    statusMessage = LocalizedStrings.SimulationManager_UpdateExecutionStatusMessage_Aborted;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(status));
            }
            // Log messages are output from a background thread, so we post the logging message through the
            // WPF dispatcher in order to satisfy our threading rules.
            GeneralUtilities.InvokeOnOwningThread(Dispatcher, () => DspDiagramControl.UpdateExecutionStatus(Document, statusMessage, _fatalError, _warningCount, _iterationCount), DispatcherPriority.Normal);
        }
        #endregion

        /// <summary>
        /// Buffers decoded values for one probe and forwards them in batches to the probe on the
        /// dispatcher. A batch goes out at most once per 100 ms, except for the final flush.
        /// </summary>
        internal class ProbeData {
            // <summary>
            // Queue of probe values created by the user interface to be attached to the data probe.
            // </summary>
            private Queue<object> _probeValues;

            // <summary>
            // The data probe node.
            // </summary>
            private readonly DataProbe _dataProbe;

            // <summary>
            // The owner's dispatcher.
            // </summary>
            private readonly Dispatcher _dispatcher;

            //<summary>
            // Minimum time span between probe updates.
            //</summary>
            private static readonly TimeSpan _minimumProbeUpdateInterval = new TimeSpan(0, 0, 0, 0, 100);

            // <summary>
            // Update time stamp indicating when the probe was last updated.
            // </summary>
            private DateTime _previousUpdateTimeStamp;

            // <summary>
            // Initializes an instance of ProbeData.
            // </summary>
            // <param name="dataProbe">The data probe.</param>
            // <param name="dispatcher">The owner's dispatcher.</param>
            public ProbeData(DataProbe dataProbe, Dispatcher dispatcher)
            {
                _dataProbe = dataProbe;
                _dispatcher = dispatcher;
                _probeValues = new Queue<object>();
                // Starting the clock at construction holds back any non-final update in the first
                // 100 ms after the probe is enabled.
                _previousUpdateTimeStamp = DateTime.Now;
            }

            /// <summary>
            /// The data type of the associated data probe.
            /// </summary>
            public ValriTor Type { get { return _dataProbe.InputTerminal.DataType; } }

            // <summary>
            // Updates the data probe values with the specified updates.
            // </summary>
            // <param name="probeValues">ProbeValues for the data probe.</param>
            // <remarks>
            // The probe values must be updated on the UI thread. The check for _probeValues.IsEmpty is purely
            // done to avoid unnecessary calls to BeginInvoke.
            // </remarks>
            public void Update(object[] probeValues)
            {
                // Values are appended in arrival order and sent together with any values still
                // waiting.
                probeValues.SafeForEach(value => _probeValues.Enqueue(value));
                UpdateProbeVisual(false);
            }

            // <summary>
            // Updates the visual for the specified probe.
            // </summary>
            // <param name="finalUpdate">Value indicating if this is the last update for the associated data probe.</param>
            // <remarks>
            // Regardless of how many times the update is called with finalUpdate not set as true, the final update will
            // be at least <see cref="_minimumProbeUpdateInterval"> away from the previous update. The last update (if required),
            // however, will occur when this method is called with finalUpdate set as true.
            // </remarks>
            public void UpdateProbeVisual(bool finalUpdate)
            {
                // Exit if there are no probeValues to dispatch.
                if (_probeValues.IsEmpty())
                {
                    // An empty queue dispatches nothing and leaves the timestamp unchanged, even
                    // on a final update.
                    return;
                }

                // Exit if this is not the final update, and the minimum interval has not yet elapsed, or there are no new probeValues to dispatch.
                if ((!finalUpdate && DateTime.Now - _previousUpdateTimeStamp < _minimumProbeUpdateInterval) || _probeValues.IsEmpty())
                {
                    // Values arriving at 30, 60 and 90 ms after the last dispatch are queued and
                    // sent together by the first call at 100 ms or later. If no call follows, they
                    // wait for the final update.
                    return;
                }

                // The full queue is handed to the dispatched closure and replaced with a new one.
                // Values enqueued afterwards never touch the batch being shown.
                var dispatchedValues = _probeValues;
                _probeValues = new Queue<object>();
                GeneralUtilities.InvokeOnOwningThread(_dispatcher, () => _dataProbe.Update(dispatchedValues), DispatcherPriority.Normal);
                // The timestamp is taken after posting, so the next window starts from this
                // dispatch.
                _previousUpdateTimeStamp = DateTime.Now;
            }
        }
    }
}
