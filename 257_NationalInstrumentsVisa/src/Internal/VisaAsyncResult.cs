/*
 * Tracks one asynchronous VISA read or write that transfers bytes into or out of a pinned managed
 * buffer. BeginOperation subscribes OnIOCompletion through the supplied delegate, creates a
 * manual-reset event, pins the buffer and starts the native job. OnIOCompletion then stores the
 * status and byte count, unpins the buffer, can shrink it, marks the job complete and signals the
 * event. The user callback is raised only on the second call to AttemptRaiseCallback, one from
 * BeginOperation and one from OnIOCompletion. EndOperation blocks on the event and converts the
 * status into exceptions, and AbortOperation terminates the job and polls until completion
 * arrives.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
   internal class VisaAsyncResult : IVisaAsyncResult
   {
      #region Types

      /// <summary>
      /// Adds or removes a completion handler on the owning session; the constructor takes one
      /// delegate for each direction, and both are only ever called with OnIOCompletion.
      /// </summary>
      internal delegate void EventRegistrationHelper(MessageBasedSessionImpl.OnIOCompletion handler);

      #endregion Types

      #region Constants

      /// <summary>
      /// When the native begin call returns this status, BeginOperation marks the result as
      /// completed synchronously and waits for the completion event before returning.
      /// </summary>
      private const Int32 SuccessSync = 0x3FFF009B;
      /// <summary>
      /// AbortOperation swallows this error code from viTerminate and rethrows any other.
      /// </summary>
      private const Int32 ErrorOperationNotSupported = unchecked((Int32)0xBFFF001C);
      /// <summary>
      /// A job status equal to this value makes OnIOCompletion set IsAborted.
      /// </summary>
      private const Int32 ErrorAborted = unchecked((Int32)0xBFFF0030);

      #endregion Constants

      #region Data members

      private EventRegistrationHelper _addEventHandlerFunc;
      private EventRegistrationHelper _removeEventHandlerFunc;
      private Byte[] _buffer;
      private GCHandle _bufferGCHandle;
      private Int64 _index;
      /// <summary>
      /// Stays -1 until OnIOCompletion stores the number of bytes transferred.
      /// </summary>
      private Int64 _count = -1;
      private VisaAsyncCallback _callback;
      private Object _asyncState;
      private Boolean _isReadOperation;
      private Boolean _resizeBuffer;
      /// <summary>
      /// Null unless synchronizeCallbacks was set; when null, callbacks go to the thread pool.
      /// </summary>
      private SynchronizationContext _synchronizationContext;
      /// <summary>
      /// Null until BeginOperation creates it, set by OnIOCompletion and disposed by Close.
      /// </summary>
      private ManualResetEvent _waitHandle;
      private Boolean _completedSynchronously;
      private Boolean _isAborted;
      private Boolean _isCompleted;
      /// <summary>
      /// Written through the out parameter of the native begin call; OnIOCompletion ignores events
      /// carrying any other id.
      /// </summary>
      private int _jobId = 0;
      private int _jobStatus = 0;
      /// <summary>
      /// Incremented by each AttemptRaiseCallback call; the callback runs on the second increment
      /// only.
      /// </summary>
      private int _callbackAttemptCount;

      #endregion Data members

      #region Constructors

      /// <summary>
      /// index is the byte offset in buffer where the transfer starts, and resizeBuffer lets
      /// completion trim the buffer to the transferred count.
      /// </summary>
      internal VisaAsyncResult(EventRegistrationHelper addEventHandlerFunc, EventRegistrationHelper removeEventHandlerFunc, Boolean synchronizeCallbacks, Byte[] buffer, Int64 index, VisaAsyncCallback callback, Object state, Boolean resizeBuffer)
      {
         _addEventHandlerFunc = addEventHandlerFunc;
         _removeEventHandlerFunc = removeEventHandlerFunc;
         _buffer = buffer;
         _index = index;
         _callback = callback;
         _asyncState = state;
         _resizeBuffer = resizeBuffer;

         if (synchronizeCallbacks)
         {
            // Captured on the constructing thread, so callbacks are later posted to that context
            // instead of a pool thread.
            _synchronizationContext = SynchronizationContext.Current;
         }
      }

      #endregion Constructors

      #region Properties

      public Byte[] Buffer
      {
         get { return _buffer; }
      }

      public Int64 Count
      {
         get { return _count; }
      }

      public Int64 Index
      {
         get { return _index; }
      }

      public Boolean IsAborted
      {
         get { return _isAborted; }
         internal set { _isAborted = value; }
      }

      #endregion Properties

      #region IAsyncResult Members

      public Object AsyncState
      {
         get { return _asyncState; }
      }

      public WaitHandle AsyncWaitHandle
      {
         get { return _waitHandle; }
      }

      public Boolean CompletedSynchronously
      {
         get { return _completedSynchronously; }
         internal set { _completedSynchronously = value; }
      }

      public Boolean IsCompleted
      {
         get { return _isCompleted; }
      }

      #endregion IAsyncResult Members

      #region Internal Implementation

      internal Boolean IsReadOperation
      {
         get { return _isReadOperation; }
      }

      internal Int32 JobId
      {
         get { return _jobId; }
         set { _jobId = value; }
      }

      internal Int32 JobStatus
      {
         get { return _jobStatus; }
         set { _jobStatus = value; }
      }

      /// <summary>
      /// The handler is registered before the native call so that a completion arriving straight
      /// away still reaches this instance.
      /// </summary>
      internal void BeginOperation(Boolean isReadOperation, SafeVisaHandle vi, Int32 count)
      {
         try
         {
            // Register our event handler function
            _isReadOperation = isReadOperation;
            _addEventHandlerFunc(OnIOCompletion);

            // Create an event which will be set when the operation is complete.
            _waitHandle = new ManualResetEvent(false);

            // Pin the buffer so that we can pass the address to VISA
            _bufferGCHandle = GCHandle.Alloc(_buffer, GCHandleType.Pinned);
            // The checked addition throws OverflowException instead of wrapping; with index 10 the
            // pointer is ten bytes past the start of the pinned array.
            IntPtr bufferPointer = new IntPtr(checked(_bufferGCHandle.AddrOfPinnedObject().ToInt64() + _index));

            // Begin the asynchronous I/O operation
            int status = isReadOperation ? NativeMethods.viReadAsync(vi, bufferPointer, count, out _jobId) : NativeMethods.viWriteAsync(vi, bufferPointer, count, out _jobId);
            ErrorChecker.CheckStatusAndThrow(status);

            // The completion event still arrives on this path, so waiting here ensures Count and
            // status are set before BeginOperation returns.
            if (status == SuccessSync)
            {
               // The operation has already completed so we need to complete synchronously.
               CompletedSynchronously = true;
               WaitForCompletion();
            }

            // First of the two calls; the callback itself waits for OnIOCompletion's call.
            AttemptRaiseCallback();
         }
         catch (Exception)
         {
            // Undoes the subscription, the event and the pin so that a failed start holds nothing,
            // then rethrows the original exception.
            _removeEventHandlerFunc(OnIOCompletion);
            Close();
            throw;
         }
      }

      /// <summary>
      /// Blocks until the job finishes and returns the byte count; the timeout check runs before
      /// the general status check and receives the buffer, index and count, and the checked cast
      /// throws if the count exceeds Int32.
      /// </summary>
      internal Int64 EndOperation()
      {
         WaitForCompletion();
         Close();

         MessageBasedSessionImpl.CheckTimeoutAndThrow(_jobStatus, _buffer, _index, checked((Int32)_count));
         ErrorChecker.CheckStatusAndThrow(_jobStatus);

         return _count;
      }

      /// <summary>
      /// Once _isCompleted is set the handle is not touched at all.
      /// </summary>
      private void WaitForCompletion()
      {
         if (!_isCompleted)
         {
            _waitHandle.WaitOne();
         }
      }

      /// <summary>
      /// Returns at once if the job has already completed; otherwise it returns only after
      /// completion is recorded.
      /// </summary>
      internal void AbortOperation(SafeVisaHandle vi)
      {
         if (_isCompleted)
         {
            // The operation has already completed so there is nothing to do.
            return;
         }

         try
         {
            int status = NativeMethods.viTerminate(vi, _jobId);
            ErrorChecker.CheckStatusAndThrow(status);
         }
         catch (NativeVisaException e)
         {
            // Any other native error propagates, and the method then returns without waiting for
            // completion.
            if (e.ErrorCode != ErrorOperationNotSupported)
            {
               // We can ignore the OperationNotSupported error because that just means the operation
               // completed before viTerminate could execute.
               throw;
            }
         }

         // Since we called terminate we know that the IO operation will be completed
         // very soon so just sleep the thread to minimize CPU usage instead of waiting.
         while (!_isCompleted)
         {
            // Polls with 1 ms sleeps and no timeout, so it waits as long as the completion event
            // takes.
            Thread.Sleep(1);
         }
      }

      /// <summary>
      /// Called for every completion the session reports, so each instance filters on its own job
      /// id.
      /// </summary>
      private void OnIOCompletion(Int32 jobId, Int32 jobStatus, Int64 count)
      {
         if (jobId != _jobId)
         {
            // This event is for some other job so just ignore it.
            return;
         }

         // Unsubscribes as soon as the matching job arrives, so later events of the session no
         // longer reach this instance.
         _removeEventHandlerFunc(OnIOCompletion);

         _jobStatus = jobStatus;
         _count = count;
         _isAborted = _jobStatus == ErrorAborted;

         // Free the GCHandle
         _bufferGCHandle.Free();

         // We need to resize the buffer if it is not completely full
         if (_resizeBuffer && _count < Buffer.GetLongLength(0))
         {
            // A 1024-byte buffer with count 100 becomes a 100-byte array; Array.Resize creates a
            // new array, so Buffer then returns a different array from the one passed in.
            Array.Resize<Byte>(ref _buffer, checked((int)_count));
         }

         // Set before signaling so that threads woken by the event, and the polling loop in
         // AbortOperation, see the job as complete.
         _isCompleted = true;

         _waitHandle.Set();

         // Second call, or first if BeginOperation has not reached its call yet.
         AttemptRaiseCallback();
      }

      /// <summary>
      /// Whichever of the two callers comes second raises the callback, whatever the order in which
      /// they run. Exceptions from Post or QueueUserWorkItem are swallowed, but the callback itself
      /// runs later on another thread, outside this try.
      /// </summary>
      internal void AttemptRaiseCallback()
      {
         // Counts 1 and then 2 raise on 2; any third or later call does nothing.
         if (Interlocked.Increment(ref _callbackAttemptCount) != 2)
         {
            return;
         }

         try
         {
            if (_callback != null)
            {
               if (_synchronizationContext != null)
               {
                  _synchronizationContext.Post(e => _callback(this), null);
               }
               else
               {
                  ThreadPool.QueueUserWorkItem(e => _callback(this));
               }
            }
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// Called by EndOperation and by the failure path of BeginOperation.
      /// </summary>
      internal void Close()
      {
         if (_waitHandle != null)
         {
            _waitHandle.Dispose();
         }

         // OnIOCompletion may already have freed the pin, and the IsAllocated check keeps it from
         // being freed twice.
         if (_bufferGCHandle.IsAllocated)
         {
            _bufferGCHandle.Free();
         }
      }

      #endregion Internal Implementation
   }
}
