using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Source model representation of a probe.</summary>
    public class VIProbe : Probe, IPeriodicUpdateListener, System.ComponentModel.INotifyPropertyChanged
    {
        public const string ProcessedValueName = "ProcessedValue";

        private const string ElementName = "VIProbe";

        private string _probeSourceModelIdentifier;
        private bool _registeredWithMonitor;
        private bool _registeredWithExecutionService;
        private IDataValueProcessorFactory _valueProcessorFactory;
        private int _forceUpdateCount;
        private int _lastUIForceUpdateCount;


        /// <summary>See <see cref="P:NationalInstruments.SourceModel.Persistence.IXmlPersistable.XmlElementName">IXmlPersistable</see>.</summary>
        public override XName XmlElementName => XName.Get(ElementName, VIFileUtil.VINamespace);

        /// <summary>
        /// XmlParserFactoryMethodAttribute ensures consistency between
        /// <see cref="AssociateParseMethodAttribute"/> and <see cref="CreateParsingDataObjectAttribute"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VIFileUtil.VINamespace)]
        public static VIProbe Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new VIProbe();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>Create a new probe whose properties are copied from the given breakpoint.</summary>
        public static VIProbe CopyFrom(VIBreakpoint breakpoint)
        {
            return new VIProbe(breakpoint) {Envoy = breakpoint.Envoy};
        }
        #region Common

        private readonly object _getProbeValueLock = new object();
        private readonly object _processedValuesLock = new object();
        private readonly Dictionary<int, IDataValueProcessor> _processedValues =
            new Dictionary<int, IDataValueProcessor>();

        /// <summary>Default constructor for Probe.</summary>
        protected VIProbe()
        {
        }

        /// <summary>Constructor for Probe.</summary>
        /// <param name="connectable">this element's connectable</param>
        public VIProbe(Connectable connectable) : base(connectable)
        {
            // Without a given position, the probe starts at SMPoint.InvalidSMPoint.
            Position = SMPoint.InvalidSMPoint;
        }

        /// <summary>Constructor for probe.</summary>
        /// <param name="connectable">this element's connectable</param>
        /// <param name="position">this probe's location</param>
        public VIProbe(Connectable connectable, SMPoint position) : base(connectable)
        {
            Position = position;
        }

        /// <summary>Creation constructor for probe from a breakpoint.</summary>
        /// <remarks>
        /// This should not be made public because the only supported new
        /// probes are ordinary probes and clean up probes, and the is also
        /// a factory method CopyFrom that should be used in that scenario.
        /// </remarks>
        /// <param name="breakpoint">breakpoint</param>
        private VIProbe(VIBreakpoint breakpoint) : base(breakpoint)
        {
        }


        #region Versioning Support

        /// <summary>The list of namespaceVersionCompatibilityTestData for this element.</summary>
        /// <remarks>This is a generator function that combines the list of namespaceVersionCompatibilityTestData
        /// from this class with the list of namespaceVersionCompatibilityTestData from all Derived Classes</remarks>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            // The base namespaces are yielded first and the VI namespace last.
            get
            {
                // Add our own namespace first
                foreach (var parsableNamespaceVersionCompatibilityTestDatum in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return parsableNamespaceVersionCompatibilityTestDatum;
                }
                // Add this element's namespace version last
                yield return new ParsableNamespaceVersionCompatibility(VIFileUtil.VINamespace, NamespaceSchema.VersionZero);
            }
        }

        #endregion Versioning Support

        /// <summary>See <see cref="P:NationalInstruments.SourceModel.Element.OnEveryOwnerChangedNonTransacting">Element</see>.</summary>
        protected override void OnEveryOwnerChangedNonTransacting(Element oldOwner)
        {
            // Registration happens only on the first attachment to an owner, and only when there
            // is a connectable. Moving between owners does not register again.
            if (oldOwner == null && HasOwner && Connectable != null)
            {
                RegisterWithExecutionService();
            }
        }

        /// <summary>
        /// Called after an envoy absolute name change has been fired
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="args">event arguments</param>
        protected override void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs args)
        {
            base.OnAbsoluteNameChanged(sender, args);

            // The probe source model identifier is constructed using the envoy name
            // Thus, the name needs to be updated now the envoy name has changed
            // The function probe signals are also registered on the name
            // Unregister and re-register the probes
            UnregisterWithExecutionService();
            UpdateProbeJsonString();
            // RegisterWithExecutionService does nothing while the registered flag is set, so the
            // unregister above is what makes this call re-subscribe and re-add the probe.
            RegisterWithExecutionService();
        }

        /// <summary>See <see cref="P:NationalInstruments.SourceModel.Element.OnEnvoyChanged">Element</see>.</summary>
        protected override void OnEnvoyChanged(Envoy oldEnvoy)
        {
            base.OnEnvoyChanged(oldEnvoy);

            // Ensure this probe receives its probe data during paste operations.
            if (Envoy != null)
            {
                RegisterWithExecutionServiceOnEnvoyChanged();
            }
        }

        /// <summary>Control Registration with execution service</summary>
        protected virtual void RegisterWithExecutionServiceOnEnvoyChanged()
        {
            RegisterWithExecutionService();
        }

        private void AddProbeDataToDebuggables(IExecutionService executionService)
        {
            UpdateProbeJsonString();
            executionService.DebuggableFunctionsLockedAccessor(SetProbeJsonString);
        }

        private void SetProbeJsonString(
            System.Collections.ObjectModel.ObservableCollection<IDebuggableFunction> debuggableFunctions)
        {
            foreach (IDebuggableFunction debuggable in debuggableFunctions)
            {
                AddProbeDataToDebuggable(debuggable);

                // start up the monitor if there is a debuggable that is executing
                if (!_registeredWithMonitor && !debuggable.Executable.CurrentSimpleExecutionState.IsIdle())
                {
                    RegisterWithMonitor();
                }
            }
        }

        /// <summary>Update the probe source model identifier JSON string used with the probe service</summary>
        protected virtual void UpdateProbeJsonString()
        {
            // Envoy must be non-null here, because both the identifier and the formatter lookup
            // use it.
            SourceModelIdCollection modelCollection =
                new SourceModelIdCollection(
                    ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(Envoy)
                        .CreateContentName(ContentToProbe));
            _probeSourceModelIdentifier = SourceModelIdCollectionWrapper.ConvertToFlattenedString(modelCollection);

            // Set the path formatting for the probe
            IProvideTargetDisplayFormatter provideTargetDisplayFormatter =
                Envoy.QueryInheritedService<IProvideTargetDisplayFormatter>().FirstOrDefault();
            // When no inherited IProvideTargetDisplayFormatter exists, paths are shown with all
            // parts.
            DataDisplayHelper.PathDisplayFormatter =
                provideTargetDisplayFormatter?.DisplayFormatter ?? NIPathDisplayFormatter.ShowAllParts;
        }

        /// <summary>Gets the connectable Id of this probe</summary>
        protected virtual ContentId ContentToProbe => ConnectableId;

        /// <summary>Gets the probe source model identifier</summary>
        protected string ProbeSourceModelIdentifier => _probeSourceModelIdentifier;

        /// <summary>Add only the data for this probe to the given debuggable function.</summary>
        protected virtual void AddProbeDataToDebuggable(IDebuggableFunction debuggable)
        {
            if (debuggable != null)
            {
                debuggable.AddProbe(_probeSourceModelIdentifier);
                // Removing before adding keeps exactly one subscription per debuggable, although
                // this method runs again on every registration, reservation and collection change.
                // A doubled handler would feed each value to the processor twice and count it
                // twice.
                debuggable.ProbeDataAvailable -= OnProbeDataAvailable;
                debuggable.ProbeDataAvailable += OnProbeDataAvailable;
            }
        }

        /// <summary>Handler for reserve and unreserve</summary>
        /// <param name="becomingReserved">ReserveUnreserve state.</param>
        /// <param name="executable">The executable being reserved or unreserved.</param>
        protected virtual void HandleReserveUnreserve(bool becomingReserved, IExecutable executable)
        {
            IDebuggableFunction debuggable =
                ExecutionService.GetDebuggableFromExecutable((ITopLevelPanelExecutable) executable);

            // The cast throws InvalidCastException if the executable is not an
            // ITopLevelPanelExecutable. On reservation, the existing per-clone processors are
            // reset before the handler is re-attached, so values from the previous run are not
            // mixed into the new one.
            if (becomingReserved)
            {
                // Start adding the probe to the debuggable and register with the monitor
                // in order to update the Value property.
                lock (_getProbeValueLock)
                lock (_processedValuesLock)
                {
                    foreach (KeyValuePair<int, IDataValueProcessor> processorKVP in _processedValues)
                    {
                        // Start tracking, resetting our data.
                        processorKVP.Value.ExecutionStarted();
                    }
                }
                
                AddProbeDataToDebuggable(debuggable);
                RegisterWithMonitor();
            }
            else
            {
                // Stop collecting data for the probe - this prevents having data left over from
                // a subsequent run having been left over from the end of the previous run. 
                debuggable.ProbeDataAvailable -= OnProbeDataAvailable;

                // Unregister from the monitor to update the Value property.
                UnregisterWithMonitor(true);
            }
        }

        /// <summary>
        /// Internal method to attach a value processor to this VIProbe so that it will count how many
        /// new values have come in since the last update.
        /// </summary>
        /// <param name="valueProcessorFactory"></param>
        internal void SetDataProcesor(IDataValueProcessorFactory valueProcessorFactory)
        {
            lock (_processedValuesLock)
            {
                // Reset our probed values if our aggregator has changed.
                if (_valueProcessorFactory != valueProcessorFactory)
                {
                    _valueProcessorFactory = valueProcessorFactory;
                    _processedValues.Clear();
                }
            }
        }

        private void OnProbeDataAvailable(object sender, ProbeHitEventArgs args)
        {
            IDataValueProcessor valueProcessor = null;
            bool isNewProcessor = false;
            if (_valueProcessorFactory != null)
            {
                lock (_processedValuesLock)
                {
                    // The debuggable raises ProbeDataAvailable for every probe it carries, so hits
                    // with another SignalId are ignored and create no processor. A processor is
                    // created lazily, one per clone number, on the first matching hit. For a clone
                    // that already has one, TryGetValue returns it and isNewProcessor stays false.
                    if (_valueProcessorFactory != null && args.SignalId == ProbeSourceModelIdentifier &&
                        !_processedValues.TryGetValue(args.CloneNumber, out valueProcessor))
                    {
                        valueProcessor = _valueProcessorFactory.CreateDataValueProcessor();
                        _processedValues.Add(args.CloneNumber, valueProcessor);
                        isNewProcessor = true;
                    }
                }
            }

            if (valueProcessor != null)
            {
                // A new processor is started before it sees its first value, which puts it in the
                // same state as processors reset by HandleReserveUnreserve.
                if (isNewProcessor)
                {
                    valueProcessor.ExecutionStarted();
                }
                if (valueProcessor.ProcessNewValue(args.SignalData))
                {
                    // The counter only rises when the processor reports a change. Interlocked
                    // keeps concurrent increments from being lost, because Update reads the
                    // counter separately.
                    Interlocked.Increment(ref _forceUpdateCount);
                }
            }
        }

        private void RegisterWithMonitor()
        {
            // The registered flag is only changed on the host's dispatcher thread. Calls from
            // other threads are re-posted there, so repeated calls register at most once.
            if (Host.CheckAccess())
            {
                if (!_registeredWithMonitor)
                {
                    DispatcherPeriodicUpdateManager.Register(this);
                    _registeredWithMonitor = true;
                }
            }
            else
            {
                Host.Dispatcher.BeginInvoke(
                    (CheckAsyncOperationValid) PlatformDispatcher.AsyncOperationAlwaysValid,
                    (Action) RegisterWithMonitor,
                    "RegisterWithMonitor");
            }
        }

        private void UnregisterWithMonitor(bool fireNotifications)
        {
            if (Host.CheckAccess())
            {
                if (_registeredWithMonitor)
                {
                    DispatcherPeriodicUpdateManager.Unregister(this);
                    _registeredWithMonitor = false;
                }

                // Update is called directly, without waiting for the next periodic tick.
                if (fireNotifications)
                {
                    // Fire a change notification with "Invalid" to clear the probe window
                    Update(PeriodicUpdateCondition.Invalid);
                }
            }
            else
            {
                Host.Dispatcher.BeginInvoke(
                    (CheckAsyncOperationValid) PlatformDispatcher.AsyncOperationAlwaysValid,
                    (Action) (() => UnregisterWithMonitor(fireNotifications)),
                    "UnregisterWithMonitor");
            }
        }

        private void RemoveProbeDataFromDebuggables(IExecutionService executionService)
        {
            executionService.DebuggableFunctionsLockedAccessor(debuggableFunctions =>
            {
                foreach (IDebuggableFunction debuggable in debuggableFunctions)
                {
                    RemoveProbeDataFromDebuggable(debuggable);
                }
            });
        }

        /// <summary>Remove only the data for this probe from the given debuggable function.</summary>
        protected virtual void RemoveProbeDataFromDebuggable(IDebuggableFunction debuggable)
        {
            // A null identifier means UpdateProbeJsonString never ran, so nothing was added to any
            // debuggable.
            if (_probeSourceModelIdentifier == null)
            {
                return;
            }

            debuggable.RemoveProbe(_probeSourceModelIdentifier);
            debuggable.ClearProbeValues(_probeSourceModelIdentifier);
            debuggable.ProbeDataAvailable -= OnProbeDataAvailable;
        }

        /// <summary>
        /// Regsitering or updating with execution service makes certain the debuggables are updated
        /// The debuggables can be changed on edits to Envoys/Breakpoints so call to registerOrUpdate
        /// in order to make sure the debuggables are updated
        /// </summary>
        protected void RegisterOrUpdateWithExecutionService()
        {
            if (!_registeredWithExecutionService)
            {
                RegisterWithExecutionService();
            }
            else
            {
                // When already registered, only the identifier is pushed again. The event
                // subscriptions stay as they are.
                IExecutionService executionService = ExecutionService;
                AddProbeDataToDebuggables(executionService);
            }
        }

        /// <summary>Register with execution service</summary>
        protected void RegisterWithExecutionService()
        {
            IExecutionService executionService = ExecutionService;

            // If already registered then does not need to be registered once again
            if (!_registeredWithExecutionService)
            {
                // LabVIEW is maintaining a little bit more state than other MoCs -- CritSection levels.
                // Make sure that we get information about the runnability of our VI even though we're
                // only using source-level probes.
                executionService.ExecutableFunctionReservationChanged += HandleReserveUnreserve;
                // The flag is set before the probe data is pushed, so a nested registration
                // attempt during that pass does nothing.
                executionService.RegisterRequestForAllCloneExecutablesToBeCreated();

                //Subscribe to the change event for the debuggables collection service, so that when new debuggable are 
                //added to the collection service, we can add the probe data to the new probes.
                executionService.DebuggableFunctionsCollectionChanged +=
                    DebuggableFunctionsCollectionChangedHandler;
                _registeredWithExecutionService = true;
                AddProbeDataToDebuggables(executionService);
            }
        }

        private void DebuggableFunctionsCollectionChangedHandler(object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // Only additions need probe data. Removals, moves and resets are ignored.
                    foreach (IDebuggableFunction debuggableFunction in e.NewItems.Cast<IDebuggableFunction>())
                    {
                        AddProbeDataToDebuggable(debuggableFunction);
                    }
                    break;
            }
        }

        /// <summary>Unregister from execution service</summary>
        private void UnregisterWithExecutionService()
        {
            IExecutionService executionService = ExecutionService;

            if (_registeredWithExecutionService)
            {
                executionService.ExecutableFunctionReservationChanged -=
                    HandleReserveUnreserve;
                executionService.UnregisterRequestForAllCloneExecutablesToBeCreated();
                executionService.DebuggableFunctionsCollectionChanged -=
                    DebuggableFunctionsCollectionChangedHandler;
                // The flag is cleared before the probe data is removed, so a later
                // RegisterWithExecutionService performs a full registration again.
                _registeredWithExecutionService = false;
                RemoveProbeDataFromDebuggables(executionService);
            }
        }

        /// <summary>On deleting</summary>
        protected override void OnDeleting()
        {
            // The probe is detached from the execution service and the monitor before its
            // processors are disposed. ClearDebuggables does nothing when there is no Envoy.
            ClearDebuggables();

            lock (_processedValuesLock)
            {
                foreach (var processor in _processedValues)
                {
                    processor.Value.Dispose();
                }

                _processedValues.Clear();
            }

            base.OnDeleting();
        }

        private void ClearDebuggables()
        {
            if (Envoy == null)
            {
                return;
            }

            UnregisterWithExecutionService();

            // Stop listening to update messages.
            UnregisterWithMonitor(false);
        }

        /// <summary>Gets the execution service.</summary>
        /// <value>The execution service.</value>
        public FunctionExecutionService ExecutionService =>
            Envoy.QueryService<IExecutionService>().FirstOrDefault() as FunctionExecutionService;

        /// <summary>See <see cref="P:NationalInstruments.MocCommon.SourceModel.Probe.ProbeTitle">Probe</see>.</summary>
        public override string ProbeTitle => $"Probe {Index}";

        /// <summary>See <see cref="P:NationalInstruments.MocCommon.SourceModel.Probe.TextValue">Probe</see>.</summary>
        public override string TextValue
        {
            get
            {
                var wire = Connectable as Wire;
                // When the connectable is not a Wire, the value is formatted with ValriTor.Unset.
                return DataDisplayHelper.DataToDisplayString(Value, 1000, wire?.DataType ?? ValriTor.Unset);
            }
        }

        /// <summary>See <see cref="Element.OnBindToElement()">Element</see>.</summary>
        protected override void OnBindToElement()
        {
            base.OnBindToElement();
            RegisterWithExecutionService();
        }

        /// <summary>See <see cref="Element.OnElementRemoved(boolean)">Connectable</see>.</summary>
        protected override void OnElementRemoved(bool fromProjectClose)
        {
            // Only a project close unregisters here. Other removals leave the registration in
            // place.
            if (fromProjectClose)
            {
                ClearDebuggables();
            }

            base.OnElementRemoved(fromProjectClose);
        }

        /// <summary>See <see cref="Element.ModelPropertyChanged">Element</see>.</summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Sometimes wires will receive an early notification of a change that would eventually result 
            // in them having a new ValriTor. However, they don't necessarily receive some additional property changed
            // notification to let us know their actual final state. For example, we provide them with a TypeDef early
            // before any actual type enforcement has taken place.
            //
            // For this specific case, we're specially catching DataType changes so that we can determine what the type
            // on the wire is at the end of the property change notification round.
            if (propertyName == "DataType")
            {
                // Enlisting raises the probe's own DataType notification once the transaction's
                // change round ends, when the wire's final type is known.
                TransactionRecruiter.EnlistPropertyChanged(this, "DataType");
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>Gets the value for the given clone.</summary>
        /// <param name="clonePath">The clone path.</param>
        /// <param name="currentValue">The current value.</param>
        /// <returns>
        /// If a value could be retrieved, true; otherwise, false.
        /// </returns>
        public bool GetValueForClone(ClonePath clonePath, out object currentValue)
        {
            currentValue = null;
            // The master clone always maps to clone number 0. A clone path with no clone number
            // yields false.
            var cloneNumber = clonePath.IsUsingMaster()
                ? 0
                : ExecutionService.GetCloneNumberFromClonePath(clonePath);

            if (cloneNumber == null)
            {
                return false;
            }

            var executable = ExecutionService.GetExecutableFromClonePath(clonePath);
            // Without an executable, all debuggables are searched, and the first one that holds a
            // value for the clone is used.
            if (executable == null)
            {
                // We didn't get a function execution for the probe.  However, we can still return
                // the debuggable value.  This is a corner case for debugging the application
                // while the application is idle, or debugging a function probe twice.
                return GetProbeValue(cloneNumber.Value, out currentValue);
            }

            return GetProbeValue(executable, cloneNumber.Value, out currentValue);
        }

        /// <summary>
        /// Gets the processed value for the given clone.
        /// </summary>
        /// <param name="clonePath">The clone path.</param>
        /// <param name="currentValue">The current value.</param>
        /// <returns>
        /// If a value could be retrieved, true; otherwise, false.
        /// </returns>
        public bool GetProcessedValueForClone(ClonePath clonePath, out object currentValue)
        {
            currentValue = null;

            // Clone numbers are resolved as in GetValueForClone. A clone with no processor yet
            // yields false.
            var cloneNumber = clonePath.IsUsingMaster()
                ? 0
                : ExecutionService.GetCloneNumberFromClonePath(clonePath);

            if (cloneNumber == null)
            {
                return false;
            }

            lock (_processedValuesLock)
            {
                if (_processedValues.TryGetValue(cloneNumber.Value, out var processor))
                {
                    currentValue = processor.ProcessedValue;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the data processor for the given clone path.
        /// </summary>
        public IDataValueProcessor GetDataProcessor(ClonePath clonePath)
        {
            // This returns null when the clone number cannot be resolved or no value has yet
            // created a processor for that clone.
            var cloneNumber = clonePath.IsUsingMaster()
                ? 0
                : ExecutionService.GetCloneNumberFromClonePath(clonePath);

            if (cloneNumber == null)
            {
                return null;
            }

            lock (_processedValuesLock)
            {
                _processedValues.TryGetValue(cloneNumber.Value, out var processor);
                return processor;
            }
        }

        /// <summary> See <see cref="IPeriodicUpdateListener.Update(PeriodicUpdateCondition)" />. </summary>
        public virtual void Update(PeriodicUpdateCondition condition)
        {
            // Update is called periodically once the probe is registered with
            // DispatcherPeriodicUpdateManager. The CompareExchange below stores the current
            // _forceUpdateCount into _lastUIForceUpdateCount and returns the stored value from
            // before. The field is then read again after the call, so the test is true only if the
            // counter moved since the previous Update. For example, with last = 3 and force = 5,
            // the call returns 3 and stores 5, so 3 != 5 and an update is forced. On the next
            // tick, with force still 5, it returns 5, so no update is forced.
            object currentValue = null;

            // check for updates to our processed value separately.
            bool needsForceUpdate =
                 Interlocked.CompareExchange(ref _lastUIForceUpdateCount,
                    _forceUpdateCount,
                    _lastUIForceUpdateCount) != _lastUIForceUpdateCount;

            // Fires a change notification so we can refresh the probe window.
            // No valid value in Value property if data is not found.
            var found = GetProbeValue(-1, out currentValue);
            // Value keeps its previous content when no probe value is found. A change in the
            // processed-value counter alone still raises the Value notification. ProcessedValue is
            // only announced while a processor factory is attached.
            if (found || needsForceUpdate)
            {
                if (found)
                {
                    Value = currentValue;
                }

                OnPropertyChanged(nameof(Value));

                if (_valueProcessorFactory != null)
                {
                    OnPropertyChanged(ProcessedValueName);
                }
            }
        }

        /// <summary>
        /// A virtual method to get the Value of the probe. Derived classes can override
        /// this method to anything they want to get the proper value from the debuggable.
        /// </summary>
        /// <param name="debuggable">the debuggable we want to query for the probe value</param>
        /// <param name="cloneNumber">the clone that we want the data from</param>
        /// <param name="currentValue">the value that we want to be returned to the caller</param>
        /// <param name="lastUpdate">The time when Probe data was last updated</param>
        /// <returns>true if value is found, false otherwise</returns>
        protected virtual bool GetProbeValue(IDebuggableFunction debuggable, int cloneNumber, out object currentValue,
            out DateTime lastUpdate)
        {
            return debuggable.GetLatestProbeValue(_probeSourceModelIdentifier, cloneNumber, out currentValue,
                out lastUpdate);
        }

        private bool GetProbeValue(int cloneNumber, out object currentValue)
        {
            object currentValueLocal = null;
            bool found = false;
            lock(_getProbeValueLock)
            {
                ((ExecutionService)ExecutionService).DebuggableFunctionsLockedAccessor(debuggableFunctions =>
                {
                    foreach (var debuggable in debuggableFunctions)
                    {
                        DateTime lastUpdate;
                        // The first debuggable that reports a value wins, and LastUpdate is taken
                        // from that one. The lock serializes this lookup with the processor reset
                        // done on reservation.
                        if (GetProbeValue(debuggable, cloneNumber, out currentValueLocal, out lastUpdate))
                        {
                            LastUpdate = lastUpdate;
                            found = true;
                            break;
                        }
                    }
                });
            }

            currentValue = currentValueLocal;
            return found;
        }

        private bool GetProbeValue(ITopLevelExecutable executableFunction, int cloneNumber, out object currentValue)
        {
            DateTime lastUpdate;
            var debuggable = ((ExecutionService)ExecutionService).GetDebuggableFromExecutable(executableFunction);
            if (GetProbeValue(debuggable, cloneNumber, out currentValue, out lastUpdate))
            {
                LastUpdate = lastUpdate;
                return true;
            }
            return false;
        }

        #endregion

        #region Events
        /// <summary>Property Changed event handler for this class.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>Allows properties to signal that they have changed to WPF (mainly the GUI)</summary>
        /// <param name="name">The name of the property changed.</param>
        protected virtual void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        #endregion Events
    }
}
