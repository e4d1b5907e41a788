using System;
using System.Threading;
using NationalInstruments.LabVIEW.ExecutionFramework;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.CoreRuntime
{
    /// <summary>
    /// Throttles an operation (or a code block). To use this, use this code:
    /// MyThrottle.Wait();
    /// (do operation);
    /// MyThrottle.Signal();
    /// 
    /// Typically, the Wait will return immediately. However, if too many
    /// operations are in progress, the operation will wait in a queue
    /// until an outstanding operation is complete.
    /// 
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class OperationThrottle : IDisposable
    {
        int _maxCount;
        /// <summary>
        /// Counts operations that called Wait and have not yet signalled, including those still
        /// blocked.
        /// </summary>
        int _currentCount;
        AutoResetEvent _event;

        public OperationThrottle(int maxCount)
        {
            this._maxCount = maxCount;
            this._currentCount = 0;
            this._event = new AutoResetEvent(false);
        }

        /// <summary>
        /// Signals that an operation is complete. Each signal is paired with a Wait,
        /// which may stop a thread until its pair is called or it is overflowed
        /// by signals.
        /// </summary>
        internal void Signal()
        {
            // If the count is still at or above _maxCount after the decrement, at least one Wait
            // is blocked, and Set releases exactly one of them. Example with a limit of 50: the
            // 51st Wait blocks at 51, and a Signal brings the count to 50 and wakes it.
            if (Interlocked.Decrement(ref _currentCount) >= _maxCount)
            {
                _event.Set();
            }
        }

        /// <summary>
        /// Waits for a signal from a complete operation with which this operation is paired.
        /// </summary>
        /// <returns>True if the operation may continue</returns>
        internal bool Wait()
        {
            if (Interlocked.Increment(ref _currentCount) > _maxCount)
            {
                // Returns false when the run aborts before a slot frees.
                int index = WaitHandle.WaitAny(new WaitHandle[] { _event, ExecutionContextManager.GetCurrentRunContext().AbortEvent });
                if (index != 0)
                {
                    // The aborted operation no longer waits for a slot, so it leaves the count.
                    Interlocked.Decrement(ref _currentCount);
                }
                return index == 0;
            }

            return true;
        }

        #region IDisposable Members

        ~OperationThrottle()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _event != null)
            {
                _event.Dispose();
            }
        }

        #endregion
    }
}
