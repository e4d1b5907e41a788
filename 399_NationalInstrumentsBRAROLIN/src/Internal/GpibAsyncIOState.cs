/*
 * Holds the changeable state of one asynchronous GPIB I/O operation: whether it is in progress,
 * was aborted or timed out, the last transfer count, a caller state object and a GCHandle. Each
 * property reads or writes its backing field directly, with no locking or checks, so callers must
 * supply any ordering or thread safety between the code that starts an operation and the code that
 * finishes it.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.BRAROLIN.Internal
{
    internal class GpibAsyncIOState
    {
        bool _operationWasAborted;
        bool _operationTimedOut;
        bool _inProgress;
        int _lastCount;
        object _state;
        GCHandle _dataGCHandle;

        /// <summary>
        /// The assignments only repeat the field defaults. _state stays null and _dataGCHandle
        /// stays a default GCHandle whose IsAllocated is false.
        /// </summary>
        public GpibAsyncIOState()
        {
            _inProgress = false;
            _operationWasAborted = false;
            _operationTimedOut = false;
            _lastCount = 0;
        }

        public GCHandle DataGCHandle
        {
            get { return _dataGCHandle; }
            set { _dataGCHandle = value; }
        }

        public bool InProgress
        {
            get { return _inProgress; }
            set { _inProgress = value; }
        }

        public int LastCount
        {
            get { return _lastCount; }
            set { _lastCount = value; }
        }

        public object State
        {
            get { return _state; }
            set { _state = value; }
        }

        public bool OperationWasAborted
        {
            get { return _operationWasAborted; }
            set { _operationWasAborted = value; }
        }

        public bool OperationTimedOut
        {
            get { return _operationTimedOut; }
            set { _operationTimedOut = value; }
        }
    }
}
