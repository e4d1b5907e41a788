using System;
using System.Diagnostics;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Base implementation of <see cref="IProbeValueObserver"/>.
    /// </summary>
    [DebuggerDisplay("{ProbeIds} on clone path {_clonePath}")]
    public abstract class ProbeValueObserver : IProbeValueObserver
    {
        /// <summary>
        /// Identifies which executing clone this observer follows; reservation events for other
        /// clones are ignored.
        /// </summary>
        private readonly ClonePath _clonePath;
        /// <summary>
        /// IsProbeRemoved is read from dispatcher callbacks and from execution events, so reads and
        /// writes are serialized through this lock.
        /// </summary>
        private readonly object _isProbeRemovedLock = new object();
        private object _value;
        private bool _isProbeRemoved;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="probeId">The probe id for this observer.</param>
        /// <param name="functionExecutionService">The active <see cref="IFunctionExecutionService"/>.</param>
        /// <param name="clonePath">The path to the clone, as a <see cref="ClonePath"/>.</param>
        protected ProbeValueObserver(string probeId, IFunctionExecutionService functionExecutionService, ClonePath clonePath)
        {
            Verifier.VerifyArgumentIsNotNull(probeId, "probeId");
            Verifier.VerifyArgumentIsNotNull(functionExecutionService, "functionExecutionService");
            // Runs while ProbeId is still unset; the removed flag is false at this point, so the
            // removal check does not log.
            UpdateProbeId(probeId);
            // The cast requires the concrete FunctionExecutionService; any other implementation of
            // the interface throws InvalidCastException here.
            FunctionExecutionService = (FunctionExecutionService)functionExecutionService;
            _clonePath = clonePath;
        }

        /// <summary>
        /// Must be called in constructor of derived classes. However it must be called at the end
        /// because <see cref="OnExecutableReservedUnreservedCore"/> and <see cref="OnProbeRemovedCore"/>
        /// are called within Initialize(), and those methods may rely on properties or state that won't
        /// be setup if called before the derived class constructor is complete.
        /// </summary>
        protected void Initialize()
        {
            // Subscription comes before the reservation check, so a reservation that happens
            // during initialization is still seen through the event.
            FunctionExecutionService.ExecutableReservationChanged += HandleExecutableReserveUnreserve;
            InitializeDebuggable();

            // if we initialize and the clone is already reserved then we should handle that now.
            // otherwise we wait for the executable reservation events.
            if (Debuggable != null)
            {
                // Debuggable exists only when an executable is found for the clone path, so a null
                // here means nothing is running yet and later events or OnProbeAddedToDebuggable
                // supply it.
                if (IsExecutableReserved())
                {
                    HandleAlreadyReserved();
                }

                // Retained values are read even when the clone is not reserved, so a probe opened
                // after a run can still show the last value.
                ReadRetainedProbeValue();
            }
        }

        /// <summary>
        /// The "normal" path for value sources when initializing is they are reserved when
        /// first attaching to the diagram. It's possible this will be intialized during
        /// the execution (i.e. a breakpoint is hit), so for those cases we need to manually
        /// invoke OnExecutableReservedUnreserved.
        /// </summary>
        protected virtual void HandleAlreadyReserved()
        {
            //normal path is a value source gets initialized after a clone gets reserved, so
            //mimic the normal path.
            OnExecutableReservedUnreserved(true, Debuggable);
        }

        private void HandleExecutableReserveUnreserve(bool becomingReserved, IExecutable executable)
        {
            if (ShouldHandleReservedUnreserved(executable))
            {
                // Reaching here requires ShouldHandleReservedUnreserved to accept the executable,
                // and the cast requires it to be a top-level panel executable.
                var debuggableFunction = FunctionExecutionService.GetDebuggableFromExecutable((ITopLevelPanelExecutable)executable);
                OnExecutableReservedUnreserved(becomingReserved, debuggableFunction);
            }
        }

        /// <summary>
        /// Returns true if OnExecutableReservedUnreserved should be called for the executable, false otherwise.
        /// </summary>
        protected virtual bool ShouldHandleReservedUnreserved(IExecutable executable)
        {
            // The cast requires a top-level executable; other executables throw instead of being
            // filtered.
            var clonePath = FunctionExecutionService.GetClonePathForExecutable((ITopLevelExecutable)executable);
            return (_clonePath == clonePath);
        }

        private bool IsExecutableReserved()
        {
            var executable = FunctionExecutionService.GetExecutableFromClonePath(_clonePath);
            // A missing executable counts as not reserved.
            return executable?.CurrentSimpleExecutionState.IsReserved() ?? false;
        }

        /// <summary>
        /// Gets the function execution service.
        /// </summary>
        protected FunctionExecutionService FunctionExecutionService { get; }

        /// <summary>
        /// Gets whether or not the probe is removed.
        /// </summary>
        protected bool IsProbeRemoved
        {
            get
            {
                lock (_isProbeRemovedLock)
                {
                    return _isProbeRemoved;
                }
            }
            private set
            {
                lock (_isProbeRemovedLock)
                {
                    _isProbeRemoved = value;
                }
            }
        }

        /// <summary>
        /// Log an error if <see cref="IsProbeRemoved"/> is true.
        /// </summary>
        protected void AssertProbeNotRemoved()
        {
            if (IsProbeRemoved)
            {
                Log.ReportError(
                    3599977962,
                    "Probe " + ProbeId + " has been removed already, no methods should be called.");
            }
        }

        private void InitializeDebuggable()
        {
            var executable = FunctionExecutionService.GetExecutableFromClonePath(_clonePath);
            if (executable == null)
            {
                // Debuggable is left as it was when no executable exists for the clone path.
                return;
            }

            Debuggable = FunctionExecutionService.GetDebuggableFromExecutable(executable);
        }

        /// <summary>
        /// Event handler called when probes are added. It's possible for probes to be added even
        /// when the clone is not reserved. The only way we get access to the debuggable (which
        /// has retained data) is by gettting the executable from a clone path. If there is not
        /// a reserved executable with that clone path then the debuggable won't exist. We would
        /// get probe opened notification, but can't do anything at that point. This method
        /// hooks from the ProbeManager when the probe is opened, so we can subsequently
        /// hook up the debuggable at that point.
        /// </summary>
        internal void OnProbeAddedToDebuggable()
        {
            AssertProbeNotRemoved();
            InitializeDebuggable();
            // Called once the probe is opened, when the executable for the clone path is expected
            // to exist.
            Log.Assert(
                3844150691,
                Debuggable != null,
                "Why is Debuggable null?");
            ReadRetainedProbeValue();
        }

        private void ReadRetainedProbeValue()
        {
            // Debuggable must be non-null here; both callers ensure that or assert it.
            if (Debuggable.RetainWireValuesEnabled)
            {
                ProbeData probeData;

                try
                {
                    // False means no value has been retained for this probe yet, and the current
                    // value is kept.
                    if (!Debuggable.GetLatestProbeValue(ProbeId, out probeData))
                    {
                        return;
                    }
                }
                catch (OutOfMemoryException)
                {
                    // A retained value too large to read clears the probe instead of crashing the
                    // editor.
                    HandleOutOfMemoryGettingProbeValue();
                    return;
                }

                LastUpdateTime = probeData.LastUpdateTime;
                DataType = probeData.ProbeValueType;
                // Value is set last, after the time and type, because its setter raises
                // ProbeValueChanged and handlers read these properties.
                Value = probeData.ProbeValue;
            }
        }

        /// <summary>
        /// Called when a probe value is unable to be retrieved due to out of memory reasons. By default we clear the value and the
        /// <see cref="HasValue"/> property.
        /// </summary>
        protected void HandleOutOfMemoryGettingProbeValue()
        {
            LastUpdateTime = DateTime.MinValue;
            // Setting Value marks HasValue true and raises the change event, so HasValue is reset
            // to false afterwards.
            Value = null;
            HasValue = false;
        }

        /// <summary>
        /// Updates the probe id being observed. This method is primarily here to handle the scenario where a debug step occurs and a probe needs to be
        /// included on a wire that it wasn't on before but is on one now.
        /// </summary>
        /// <param name="probeId">The ID of the DFIR element to start observing.</param>
        public void UpdateProbeId(string probeId)
        {
            AssertProbeNotRemoved();
            ProbeId = probeId;
        }

        /// <summary>
        /// The value the probe sees.  To be used only for data type accessor cases.
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }

            protected set
            {
                // Uses reference equality on the boxed object, so an equal value in a new box
                // still raises the event. The first assignment always notifies, even with null,
                // because HasValue is still false.
                if (_value == value && HasValue)
                {
                    return;
                }

                HasValue = true;
                _value = value;
                ProbeValueChanged?.Invoke(this, new ProbeValueChangedEventArgs());
            }
        }

        /// <summary>
        /// Indicates whether probe has a value.
        /// </summary>
        public bool HasValue
        {
            get;
            private set;
        }

        /// <summary>
        /// The time of the most recent update.
        /// </summary>
        public DateTime LastUpdateTime
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets the DataType associated with the value
        /// </summary>
        public ValriTor DataType { get; protected set; }

        /// <summary>
        /// Gets the debuggable function that the probes are attached to.
        /// </summary>
        protected IDebuggableFunction Debuggable { get; private set; }

        /// <summary>
        /// Gets the probe id.
        /// </summary>
        protected string ProbeId { get; private set; }

        /// <summary>
        /// The path to the clone, as a <see cref="ClonePath"/>.
        /// </summary>
        protected ClonePath ClonePath => _clonePath;

        #region ProbeValueChanged event

        /// <summary>
        /// Event that gets fired when a probe value has updated.
        /// </summary>
        public event EventHandler<ProbeValueChangedEventArgs> ProbeValueChanged;

        #endregion

        #region IProbeValueObserver Implementation

        /// <summary>
        /// Called when the executable is reserved or unreserved.
        /// </summary>
        /// <param name="becomingReserved">True if the <see cref="IExecutable"/> is becoming reserved, false otherwise.</param>
        /// <param name="debuggable">The active <see cref="IDebuggableFunction"/>.</param>
        public void OnExecutableReservedUnreserved(bool becomingReserved, IDebuggableFunction debuggable)
        {
            // Late reservation events after removal are ignored, which keeps Debuggable null once
            // the probe is removed.
            if (IsProbeRemoved)
            {
                return;
            }

            Verifier.VerifyArgumentIsNotNull(debuggable, "debuggable");

            Debuggable = debuggable;

            OnExecutableReservedUnreservedCore(becomingReserved);
        }

        /// <summary>
        /// Called when the observer is removed.
        /// </summary>
        public void OnProbeRemoved()
        {
            // Unsubscribes first so no further reservation events reach a removed probe.
            FunctionExecutionService.ExecutableReservationChanged -= HandleExecutableReserveUnreserve;

            // Set before OnProbeRemovedCore so derived cleanup and any pending dispatcher work see
            // the probe as removed.
            IsProbeRemoved = true;
            Debuggable = null;

            OnProbeRemovedCore();
        }

        #endregion

        #region Derived Class Methods

        /// <summary>
        /// Called when the executable is reserved or unreserved.
        /// </summary>
        /// <param name="becomingReserved">True if the <see cref="IExecutable"/> is becoming reserved, false otherwise.</param>
        protected abstract void OnExecutableReservedUnreservedCore(bool becomingReserved);

        /// <summary>
        /// Called when the probe is removed, to allow for clean up in derived classes.
        /// </summary>
        protected abstract void OnProbeRemovedCore();

        /// <summary>
        /// The text value of the probe observer. If we don't have a text value, simply
        /// return the empty string.
        /// </summary>
        public abstract string TextValue { get; }

        #endregion
    }
}
