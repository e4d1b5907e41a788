using System.Threading;
using System.Windows.Threading;
using NationalInstruments.Compiler;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// An observer that is designed to take advantage of the cloning capabilities of both a PeriodicProbeValueObserver and an
    /// IProbeValueObserver. This class will update the current [cloned] value of some probe at regular intervals, and it
    /// will run those values through a data value processor before publishing them.
    /// </summary>
    public class ProcessedProbeValueObserver : PeriodicProbeValueObserver
    {
        private readonly IDataValueProcessorFactory _factory;
        private IDataValueProcessor? _valueProcessor;
        private bool _hasNewValue;
        private int _hasNewValueCount;
        private int _lastHasNewValueCount;
        private readonly object _valueProcessorLock = new object();
        private int _cloneNumber;

        /// <summary>
        /// Constructor for ProcessedProbeValueObserver.
        /// </summary>
        /// <param name="dispatcher"> The Dispatcher for this ProcessedProbeValueObserver. </param>
        /// <param name="probeId"> The ID for the probe. </param>
        /// <param name="functionExecutionService"> The function execution service to use for getting probe data for this observer. </param>
        /// <param name="clonePath"> The path to the clone to return. </param>
        /// <param name="factory"> The data value processor factory to user for running the processor. </param>
        protected ProcessedProbeValueObserver(Dispatcher dispatcher, string probeId, IFunctionExecutionService functionExecutionService, ClonePath clonePath, IDataValueProcessorFactory factory)
            : base(dispatcher, probeId, functionExecutionService, clonePath)
        {
            // The factory is required; processors are made from it lazily when data first arrives.
            Verifier.VerifyArgumentIsNotNull(factory, "factory");
            _factory = factory;
            // A missing clone number becomes 0, which is what the clone number check in
            // OnProbeDataAvailable compares against.
            _cloneNumber = FunctionExecutionService.GetCloneNumberFromClonePath(ClonePath).GetValueOrDefault(); // returns 0 for cloneNumber if the ref count is 1 (not cloned), but this observer is private to the clone so it doesn't matter
        }

        /// <summary>
        /// A static method which initializes a ProcessedProbeValueObserver.
        /// </summary>
        /// <param name="dispatcher"> The Dispatcher for this ProcessedProbeValueObserver. </param>
        /// <param name="probeId"> The ID for the probe. </param>
        /// <param name="functionExecutionService"> The function execution service to use for getting probe data for this observer. </param>
        /// <param name="clonePath"> The path to the clone to return. </param>
        /// <param name="factory"> The data value processor factory to user for running the processor. </param>
        /// <returns> The newly created ProcessedProbeValueObserver. </returns>
        public static ProcessedProbeValueObserver Create(Dispatcher dispatcher, string probeId, IFunctionExecutionService functionExecutionService, ClonePath clonePath, IDataValueProcessorFactory factory)
        {
            ProcessedProbeValueObserver observer = new ProcessedProbeValueObserver(dispatcher, probeId, functionExecutionService, clonePath, factory);
            observer.Initialize();
            return observer;
        }

        /// <see cref="ExecutableObserver.OnExecutableReservedUnreservedCore"/>
        protected override void OnExecutableReservedUnreservedCore(bool becomingReserved)
        {
            base.OnExecutableReservedUnreservedCore(becomingReserved);
            if (becomingReserved)
            {
                // An existing processor is told that a new run has begun; if it is still null, it
                // is created and started when data first arrives.
                _valueProcessor?.ExecutionStarted();
                
                // this may already be hooked up if the method OnIsActiveChangedCore() coincided with starting up the monitoring, which might have set it up already.
                Debuggable.ProbeDataAvailable -= OnProbeDataAvailable;
                // Removing first keeps the handler from being attached twice when it was already
                // hooked up.
                Debuggable.ProbeDataAvailable += OnProbeDataAvailable;
            }
            else
            {
                // value processor may get reset between this and the next time when the data is available, but this is to be expected based on its resetting behavior
                //  we handle this case by just creating a new value processor and continuing on.
                Debuggable.ProbeDataAvailable -= OnProbeDataAvailable;
            }
        }
        
        /// <see cref="PeriodicVIProbeValueObserver.TextValue"/>
        public override string? TextValue
        {
            // Null until the first probe data has created a processor.
            get { return _valueProcessor?.TextValue; }
        }
        
        private void OnProbeDataAvailable(object? sender, ProbeHitEventArgs args)
        {
            if (IsProbeRemoved)
            {
                return; // we're shutting down don't bother going through the rest of the processing
            }
            var probeId = ProbeId;
            // The event is shared by all probes on the debuggable, so other signals are ignored.
            if (args.SignalId != probeId)
            {
                return;
            }
            if (_cloneNumber != args.CloneNumber)
            {
                // A clone mismatch is logged but the data is still processed.
                Log.ReportError(2098642808, $"{nameof (ProcessedProbeValueObserver)} for probe {probeId} is observing clone {_cloneNumber}, " +
                                            $"but got probe data available event for clone {args.CloneNumber}");
            }
            // The processor is created on first data, including after a reset between
            // reservations; this check is outside the lock, so it relies on events arriving one at
            // a time.
            if (_valueProcessor is null)
            {
                _valueProcessor = _factory.CreateDataValueProcessor();
                Verifier.VerifyValueIsNotNull(_valueProcessor, "_valueProcessor");
                _valueProcessor.ExecutionStarted();
            }

            lock (_valueProcessorLock)
            {
                _hasNewValue = _valueProcessor.ProcessNewValue(args.SignalData);
                if (_hasNewValue)
                {
                    // The counter lets UpdateCore see that a value arrived without taking the
                    // lock; for example, two new values since the last tick move it from 5 to 7,
                    // and one publish follows.
                    Interlocked.Increment(ref _hasNewValueCount);
                    LastUpdateTime = args.LastUpdateTime;
                }
            }
        }

        /// <see cref="PeriodicVIProbeValueObserver.UpdateCore"/>
        protected override void UpdateCore(PeriodicUpdateCondition condition)
        {
            AssertProbeNotRemoved();
            // This swaps in the current count and compares it with the old one; a difference means
            // new values have arrived since the last tick, and an equal count skips the publish.
            if (Interlocked.Exchange(ref _lastHasNewValueCount, _hasNewValueCount) != _lastHasNewValueCount)
            {
                object? value = null;
                lock (_valueProcessorLock)
                {
                    // A changed count only happens after the processor has been created, so it is
                    // never null here.
                    value = _valueProcessor.ProcessedValue;
                }
                // Value is set outside the lock so that change handlers do not block the data
                // event.
                Value = value;
            }
        }

        /// <see cref="ExecutableObserver.OnProbeRemovedCore"/>
        protected override void OnProbeRemovedCore()
        {
            // Unhooking here stops events arriving after removal; the handler also checks
            // IsProbeRemoved for events already in flight.
            if (Debuggable is not null)
            {
                Debuggable.ProbeDataAvailable -= OnProbeDataAvailable;
            }

            base.OnProbeRemovedCore();
        }
    }
}
