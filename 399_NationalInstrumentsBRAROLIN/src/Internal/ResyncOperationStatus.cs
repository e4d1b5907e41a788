/*
 * Records the outcome of an operation as a done flag and the last error, status and count, each a
 * plain read-write property with no locking.
 */
namespace NationalInstruments.BRAROLIN.Internal
{
    internal class ResyncOperationStatus
    {
        bool _done;
        GpibError _lastError;
        GpibStatusFlags _lastStatus;
        int _lastCount;

        public ResyncOperationStatus()
        {
            // A fresh instance reads as finished, with SystemError, no status bits and a count of
            // zero, until a caller overwrites these values.
            _done = true;
            _lastError = GpibError.SystemError;
            _lastStatus = GpibStatusFlags.None;
            _lastCount = 0;
        }

        public bool Done
        { 
            get { return _done; } 
            set { _done = value; }
        }

        public int LastCount
        {
            get { return _lastCount; }
            set { _lastCount = value; }
        }

        public GpibStatusFlags LastStatus
        {
            get { return _lastStatus; }
            set { _lastStatus = value; }
        }

        public GpibError LastError
        {
            get { return _lastError; }
            set { _lastError = value; }
        }
    }
}
