/*
 * Holds a top-level run's data context together with its abort state, which Abort sets once.
 */
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using System;
using System.Threading;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class RunContext
    {
        volatile int _atomicAborting = 0;
        volatile bool _aborting = false;

        public RunContext(IDataContext dataContext)
        {
            TopLevelDataContext = dataContext;
            Aborting = false;
            AbortEvent = new ManualResetEvent(false);
            _atomicAborting = 0;
        }

        public IDataContext TopLevelDataContext { get; private set; }
        public ManualResetEvent AbortEvent { get; private set; }
        public Exception AbortReason { get; private set; }
        public bool Aborting
        {
            get
            {
                return _aborting;
            }
            private set
            {
                _aborting = value;
            }
        }

        public void Abort(Exception reason)
        {
#pragma warning disable 420
            // The compare-exchange lets only the first Abort call record its reason and signal the
            // event; later calls do nothing.
            if (0 == Interlocked.CompareExchange(ref _atomicAborting, 1, 0))
            {
                AbortReason = reason;
                Aborting = true;
                // The event stays set, so later waits on it, such as the one in WaitForClump,
                // return at once.
                AbortEvent.Set();
            }
#pragma warning restore 420
        }
    }
}
