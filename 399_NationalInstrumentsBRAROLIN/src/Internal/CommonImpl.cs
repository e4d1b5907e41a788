/*
 * Wraps one driver descriptor for the operations that boards and devices share. Option reads and
 * writes, synchronous reads and writes, and the control calls each pass the driver's status
 * through CheckStatusAndThrow, which records LastStatus and LastCount before it throws.
 * Asynchronous I/O pins a buffer, starts the driver's asynchronous call and queues
 * WaitForCompletion to a pool thread, which fills the GpibAsyncResult and pulses _syncRoot.
 * EndAsyncIO waits on that lock, copies the outcome into LastStatus and LastCount, and throws on
 * abort, timeout or error. Only the latest Begin is tracked, and Notify wraps a user handler in a
 * delegate that the driver calls and that marshals the handler to a synchronizing object or to a
 * captured context.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using NationalInstruments.Restricted;

namespace NationalInstruments.BRAROLIN.Internal
{
    /// <summary>
    /// The work that a board and a device share: settings, reads and writes, asynchronous I/O and notification, all on
    /// one driver descriptor.
    /// </summary>
    internal class CommonImpl
    {
        /// <summary>
        /// Initial DefaultBufferSize, used by the ReadByteArray, ReadString and BeginRead overloads
        /// that take no count.
        /// </summary>
        private const int defaultBufferSize = 1024;
        /// <summary>
        /// The integer the driver takes as true, passed to ibonl by Reset.
        /// </summary>
        private const int intTrue = 1;

        private readonly GpibHandle _handle;
        /// <summary>
        /// Passed as the sender argument of every notify callback.
        /// </summary>
        private readonly object _sender;
        /// <summary>
        /// Copied into each NotifyData.
        /// </summary>
        private readonly bool _isBoard;
        /// <summary>
        /// Guards _ioState, _asyncResult and _resyncStatus, and is the monitor that
        /// WaitForCompletion pulses and EndAsyncIO waits on.
        /// </summary>
        private readonly object _syncRoot = new object();

        private int _defaultBufferSize = defaultBufferSize;
        /// <summary>
        /// Status of the latest driver call made through this instance, written by
        /// CheckStatusAndThrow, EndAsyncIO and AbortAsynchronousIO.
        /// </summary>
        private GpibStatusFlags _lastStatus = GpibStatusFlags.None;
        private int _lastCount;
        /// <summary>
        /// When true, Notify captures the caller's SynchronizationContext, and the flag is handed
        /// to each GpibAsyncResult.
        /// </summary>
        private bool _synchronizeCallbacks = true;
        private ISynchronizeInvoke _synchronizingObject;

        // The one asynchronous operation the descriptor runs at a time, from its Begin call to its End call.
        private GpibAsyncIOState _ioState;
        /// <summary>
        /// Result of the tracked operation; EndAsyncIO compares the caller's result with it by
        /// reference.
        /// </summary>
        private GpibAsyncResult _asyncResult;
        /// <summary>
        /// Completion record of the tracked operation; EndAsyncIO loops on its Done flag under
        /// _syncRoot.
        /// </summary>
        private ResyncOperationStatus _resyncStatus = new ResyncOperationStatus();

        // Kept referenced for as long as the driver may call it.
        private InternalNotifyCallback _notifyCallback;

        public CommonImpl(GpibHandle handle, object sender, bool isBoard)
        {
            _handle = handle;
            _sender = sender;
            _isBoard = isBoard;
            // Lets the driver keep the process-wide status, error and count that GpibStatus reports.
            GpibDll.RegisterToGetGlobals();
        }

        #region Settings

        public int DefaultBufferSize
        {
            get { return _defaultBufferSize; }
            set { _defaultBufferSize = value; }
        }

        public GpibStatusFlags LastStatus
        {
            get { return _lastStatus; }
            set { _lastStatus = value; }
        }

        public int LastCount
        {
            get { return _lastCount; }
            set { _lastCount = value; }
        }

        public byte PrimaryAddress
        {
            // Convert.ToByte throws OverflowException if the driver reports a value above 255.
            get { return Convert.ToByte(GetConfigurationOption((int)BoardConfigurationOptions.PrimaryAddress)); }
            set { SetConfigurationOption((int)BoardConfigurationOptions.PrimaryAddress, value); }
        }

        public byte SecondaryAddress
        {
            get { return Convert.ToByte(GetConfigurationOption((int)BoardConfigurationOptions.SecondaryAddress)); }
            set { SetConfigurationOption((int)BoardConfigurationOptions.SecondaryAddress, value); }
        }

        public TimeoutValue IOTimeout
        {
            get { return (TimeoutValue)GetConfigurationOption((int)BoardConfigurationOptions.IOTimeout); }
            set { SetConfigurationOption((int)BoardConfigurationOptions.IOTimeout, (int)value); }
        }

        public bool SetEndOnWrite
        {
            // Booleans go to the driver as 0 or 1 through Convert.ToInt32, and any nonzero value
            // read back counts as true.
            get { return Convert.ToBoolean(GetConfigurationOption((int)BoardConfigurationOptions.SetEndOnWrite)); }
            set { SetConfigurationOption((int)BoardConfigurationOptions.SetEndOnWrite, Convert.ToInt32(value)); }
        }

        public bool TerminateReadOnEndOfString
        {
            get { return Convert.ToBoolean(GetConfigurationOption((int)BoardConfigurationOptions.TerminateReadOnEndOfString)); }
            set { SetConfigurationOption((int)BoardConfigurationOptions.TerminateReadOnEndOfString, Convert.ToInt32(value)); }
        }

        public bool SetEndOnEndOfString
        {
            get { return Convert.ToBoolean(GetConfigurationOption((int)BoardConfigurationOptions.SetEndOnEndOfString)); }
            set { SetConfigurationOption((int)BoardConfigurationOptions.SetEndOnEndOfString, Convert.ToInt32(value)); }
        }

        public EndOfStringComparison EndOfStringComparison
        {
            get { return (EndOfStringComparison)GetConfigurationOption((int)BoardConfigurationOptions.EndOfStringComparison); }
            set { SetConfigurationOption((int)BoardConfigurationOptions.EndOfStringComparison, (int)value); }
        }

        public byte EndOfStringCharacter
        {
            get { return Convert.ToByte(GetConfigurationOption((int)BoardConfigurationOptions.EndOfStringCharacter)); }
            set { SetConfigurationOption((int)BoardConfigurationOptions.EndOfStringCharacter, value); }
        }

        public ISynchronizeInvoke SynchronizingObject
        {
            get { return _synchronizingObject; }
            set { _synchronizingObject = value; }
        }

        public bool SynchronizeCallbacks
        {
            get { return _synchronizeCallbacks; }
            set { _synchronizeCallbacks = value; }
        }

        public void SetConfigurationOption(int option, int optionValue)
        {
            // Every option write goes through CheckStatusAndThrow, so a rejected option throws and
            // LastStatus reflects the call.
            CheckStatusAndThrow(GpibDll.ibconfig(_handle.ToHandle(), option, optionValue));
        }

        public int GetConfigurationOption(int option)
        {
            int optionValue;
            CheckStatusAndThrow(GpibDll.ibask(_handle.ToHandle(), option, out optionValue));
            return optionValue;
        }

        #endregion

        #region Control

        public void GoToLocal()
        {
            CheckStatusAndThrow(GpibDll.ibloc(_handle.ToHandle()));
        }

        public void Reset()
        {
            // Putting the descriptor online again resets it to its configured settings.
            CheckStatusAndThrow(GpibDll.ibonl(_handle.ToHandle(), intTrue));
        }

        public bool FindListener(Address address)
        {
            short listen;
            // The driver reports through listen whether a listener answers at the address; any
            // nonzero value becomes true.
            CheckStatusAndThrow(GpibDll.ibln(_handle.ToHandle(), address.PrimaryAddress, address.SecondaryAddress, out listen));
            return Convert.ToBoolean(listen);
        }

        public byte ParallelPoll()
        {
            byte response;
            CheckStatusAndThrow(GpibDll.ibrpp(_handle.ToHandle(), out response));
            return response;
        }

        public void Wait(GpibStatusFlags mask)
        {
            CheckStatusAndThrow(GpibDll.ibwait(_handle.ToHandle(), mask));
        }

        public GpibStatusFlags GetCurrentStatus()
        {
            // An empty mask returns at once with the status brought up to date.
            GpibStatusFlags status = GpibDll.ibwait(_handle.ToHandle(), GpibStatusFlags.None);
            // The status is stored before the error check, so LastStatus holds it even when this
            // throws.
            CheckStatusAndThrow(status);
            return status;
        }

        public void Notify(GpibStatusFlags mask, NotifyCallback notifyCallbackFunction, object userData)
        {
            InternalNotifyCallback callback = null;
            if (notifyCallbackFunction != null)
            {
                // The context is captured here, on the calling thread, because RaiseNotify later
                // runs on the driver's thread.
                SynchronizationContext context = _synchronizeCallbacks ? SynchronizationContext.Current : null;
                callback = delegate(int ud, int status, int error, int count, IntPtr refData)
                {
                    return RaiseNotify(notifyCallbackFunction, userData, context, status, error, count);
                };
            }
            // A null callback passes an empty mask, which ends the notification.
            int driverMask = callback == null ? 0 : (ushort)mask;
            CheckStatusAndThrow(GpibDll.ibnotify(_handle.ToHandle(), driverMask, callback, IntPtr.Zero));
            // Stored only after the driver accepted it, replacing any earlier delegate; ending the
            // notification sets the field to null.
            _notifyCallback = callback;
        }

        // Runs on the driver's thread; what it returns is the mask the driver rearms with, 0 ends the notification.
        private int RaiseNotify(NotifyCallback notifyCallbackFunction, object userData, SynchronizationContext context, int status, int error, int count)
        {
            // The (short) cast keeps the low 16 bits of the driver's status before it becomes
            // flags.
            NotifyData notifyData = new NotifyData(userData, (GpibStatusFlags)(short)status, count, (GpibError)error, _isBoard);
            try
            {
                ISynchronizeInvoke synchronizingObject = _synchronizingObject;
                // The synchronizing object takes precedence over the captured context, and with
                // neither the handler runs on the driver's thread itself.
                if (synchronizingObject != null && synchronizingObject.InvokeRequired)
                {
                    synchronizingObject.Invoke(notifyCallbackFunction, new object[] { _sender, notifyData });
                }
                else if (context != null)
                {
                    context.Send(delegate { notifyCallbackFunction(_sender, notifyData); }, null);
                }
                else
                {
                    notifyCallbackFunction(_sender, notifyData);
                }
            }
            catch (Exception)
            {
                // An exception must not reach the driver's thread; the mask the callback set still goes back, and the
                // driver reports one it cannot rearm with.
            }
            // Read after the handler has run, so a mask the handler set on notifyData is the one
            // the driver rearms with.
            return (ushort)notifyData.GetReenableMask();
        }

        #endregion

        #region Read and write

        public byte[] ReadByteArray(int count)
        {
            ErrorChecker.CheckForNegativeCountAndThrow(count);
            byte[] buffer = new byte[count];
            CheckStatusAndThrow(GpibDll.ibrd(_handle.ToHandle(), buffer, count));
            // CheckStatusAndThrow has just set _lastCount from this ibrd call, so reading 1024
            // bytes and receiving 12 returns a 12-byte array.
            return TrimToCount(buffer, _lastCount);
        }

        public byte[] ReadByteArray()
        {
            return ReadByteArray(DefaultBufferSize);
        }

        public string ReadString(int count)
        {
            ErrorChecker.CheckForNegativeCountAndThrow(count);
            StringBuilder buffer = new StringBuilder(count);
            CheckStatusAndThrow(GpibDll.ibrd(_handle.ToHandle(), buffer, count));
            // Cuts the text down to the count the driver reported when the builder holds more than
            // that.
            if (_lastCount < buffer.Length)
            {
                buffer.Length = _lastCount;
            }
            return buffer.ToString();
        }

        public string ReadString()
        {
            return ReadString(DefaultBufferSize);
        }

        public void ReadToFile(string fileName)
        {
            CheckStatusAndThrow(GpibDll.ibrdf(_handle.ToHandle(), fileName));
        }

        public void Write(byte[] data)
        {
            // GetByteArrayCount throws on a null array before the driver is called, and the whole
            // array is written.
            CheckStatusAndThrow(GpibDll.ibwrt(_handle.ToHandle(), data, GetByteArrayCount(data)));
        }

        public void Write(string data)
        {
            CheckStatusAndThrow(GpibDll.ibwrt(_handle.ToHandle(), data, GetStringCount(data)));
        }

        public void WriteFromFile(string fileName)
        {
            CheckStatusAndThrow(GpibDll.ibwrtf(_handle.ToHandle(), fileName));
        }

        #endregion

        #region Asynchronous I/O

        public IAsyncResult BeginRead()
        {
            return BeginRead(DefaultBufferSize, null, null);
        }

        public IAsyncResult BeginRead(int count)
        {
            return BeginRead(count, null, null);
        }

        public IAsyncResult BeginRead(AsyncCallback callback, object state)
        {
            return BeginRead(DefaultBufferSize, callback, state);
        }

        public IAsyncResult BeginRead(int count, AsyncCallback callback, object state)
        {
            ErrorChecker.CheckForNegativeCountAndThrow(count);
            GpibReadIOState ioState = new GpibReadIOState();
            // The buffer lives in the read state so that WaitForCompletion can trim it into
            // ByteArrayData.
            ioState.Data = new byte[count];
            return BeginAsyncIO(CurrentIOOperation.Read, ioState, ioState.Data, callback, state);
        }

        public byte[] EndReadByteArray(IAsyncResult asyncResult)
        {
            return EndAsyncIO(asyncResult, CurrentIOOperation.Read).ByteArrayData;
        }

        public string EndReadString(IAsyncResult asyncResult)
        {
            return EndAsyncIO(asyncResult, CurrentIOOperation.Read).StringData;
        }

        public IAsyncResult BeginWrite(byte[] data)
        {
            return BeginWrite(data, null, null);
        }

        public IAsyncResult BeginWrite(string data)
        {
            return BeginWrite(data, null, null);
        }

        public IAsyncResult BeginWrite(byte[] data, AsyncCallback callback, object state)
        {
            // Checked only null-checks the array, so the caller's own array, not a copy, is pinned
            // and passed to the driver.
            return BeginAsyncIO(CurrentIOOperation.Write, new GpibAsyncIOState(), Checked(data), callback, state);
        }

        public IAsyncResult BeginWrite(string data, AsyncCallback callback, object state)
        {
            // Encoding.ASCII turns characters outside ASCII into '?' bytes, and the new array is
            // what gets pinned.
            return BeginAsyncIO(CurrentIOOperation.Write, new GpibAsyncIOState(), BytesOf(data), callback, state);
        }

        public void EndWrite(IAsyncResult asyncResult)
        {
            EndAsyncIO(asyncResult, CurrentIOOperation.Write);
        }

        public IAsyncResult BeginSendCommands(byte[] commands, AsyncCallback callback, object state)
        {
            return BeginAsyncIO(CurrentIOOperation.Command, new GpibAsyncIOState(), Checked(commands), callback, state);
        }

        public IAsyncResult BeginSendCommands(string commands, AsyncCallback callback, object state)
        {
            return BeginAsyncIO(CurrentIOOperation.Command, new GpibAsyncIOState(), BytesOf(commands), callback, state);
        }

        public void EndSendCommands(IAsyncResult asyncResult)
        {
            EndAsyncIO(asyncResult, CurrentIOOperation.Command);
        }

        public void AbortAsynchronousIO()
        {
            lock (_syncRoot)
            {
                // The flag is set under the lock so that EndAsyncIO, which checks abort ahead of
                // timeout and error, throws the abort exception.
                if (_ioState != null && _ioState.InProgress)
                {
                    _ioState.OperationWasAborted = true;
                }
            }
            // ibstop is called even when no operation is tracked.
            GpibStatusFlags status = GpibDll.ibstop(_handle.ToHandle());
            // Stopping an operation reports it aborted; only another error is one.
            if ((status & GpibStatusFlags.Error) == GpibStatusFlags.Error && GpibDll.ThreadIberr() == GpibError.IOOperationAborted)
            {
                // Only the status is kept here; LastCount keeps its earlier value.
                _lastStatus = status;
                return;
            }
            CheckStatusAndThrow(status);
        }

        private IAsyncResult BeginAsyncIO(CurrentIOOperation ioType, GpibAsyncIOState ioState, byte[] buffer, AsyncCallback callback, object state)
        {
            ioState.State = state;
            // Pinned so the address given to the driver stays valid while the operation runs;
            // WaitForCompletion frees the handle.
            ioState.DataGCHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            IntPtr data = ioState.DataGCHandle.AddrOfPinnedObject();
            GpibStatusFlags status;
            try
            {
                switch (ioType)
                {
                    case CurrentIOOperation.Read:
                        status = GpibDll.ibrda(_handle.ToHandle(), data, buffer.Length);
                        break;
                    case CurrentIOOperation.Write:
                        status = GpibDll.ibwrta(_handle.ToHandle(), data, buffer.Length);
                        break;
                    // Any kind other than Read and Write, which from the callers here is Command,
                    // goes to ibcmda.
                    default:
                        status = GpibDll.ibcmda(_handle.ToHandle(), data, buffer.Length);
                        break;
                }
                CheckStatusAndThrow(status);
            }
            catch
            {
                // When the start fails, nothing else holds the handle, so it is freed before
                // rethrowing, and no state is tracked and no wait is queued.
                ioState.DataGCHandle.Free();
                throw;
            }

            // SystemError and 0 are initial values that WaitForCompletion overwrites with the real
            // outcome.
            GpibAsyncResult asyncResult = new GpibAsyncResult(_synchronizeCallbacks, state, ioType, status, GpibError.SystemError, 0);
            // Each operation gets its own record, so its pool thread marks that record done even
            // after a newer Begin has replaced the tracked one.
            ResyncOperationStatus resyncStatus = new ResyncOperationStatus();
            resyncStatus.Done = false;
            ioState.InProgress = true;
            // The three fields are replaced together under the lock, so EndAsyncIO never pairs one
            // operation's result with another's state.
            lock (_syncRoot)
            {
                _ioState = ioState;
                _asyncResult = asyncResult;
                _resyncStatus = resyncStatus;
            }
            EventRaisingData eventData = new EventRaisingData(asyncResult, callback, ioType);
            // The pool thread works on the objects passed in, not on the fields, so a later Begin
            // cannot redirect it.
            ThreadPool.QueueUserWorkItem(delegate { WaitForCompletion(eventData, ioState, resyncStatus); });
            return asyncResult;
        }

        // Waits on a pool thread until the driver finishes the operation, then completes the result and calls back.
        private void WaitForCompletion(EventRaisingData eventData, GpibAsyncIOState ioState, ResyncOperationStatus resyncStatus)
        {
            GpibAsyncResult asyncResult = eventData.AsyncResult;

            bool timedOut = false;
            GpibStatusFlags status;
            GpibError error;
            int count;
            try
            {
                // Blocks until the I/O completes or the descriptor's I/O timeout passes.
                status = GpibDll.ibwait(_handle.ToHandle(), GpibStatusFlags.Timeout | GpibStatusFlags.IOComplete);
                if ((status & GpibStatusFlags.IOComplete) != GpibStatusFlags.IOComplete)
                {
                    // The I/O timeout passed first: the operation is stopped so that the descriptor is free again.
                    timedOut = true;
                    status = GpibDll.ibstop(_handle.ToHandle());
                }
                // Read right after the wait or stop, so they describe that call.
                error = GpibDll.ThreadIberr();
                count = GpibDll.ThreadIbcnt();
            }
            catch (Exception)
            {
                // A failing driver call becomes an error outcome, so the waiters below are still
                // released.
                status = GpibStatusFlags.Error;
                error = GpibError.SystemError;
                count = 0;
            }
            // The buffer is unpinned on every path before the result is published.
            ioState.DataGCHandle.Free();

            lock (_syncRoot)
            {
                ioState.InProgress = false;
                ioState.OperationTimedOut = timedOut;
                ioState.LastCount = count;
                asyncResult.Status = status;
                asyncResult.Error = error;
                asyncResult.Count = count;
                GpibReadIOState readState = ioState as GpibReadIOState;
                if (readState != null)
                {
                    // Only reads carry data, trimmed to the driver's count; 1024 bytes allocated
                    // and 40 received gives 40 bytes.
                    asyncResult.ByteArrayData = TrimToCount(readState.Data, count);
                }
                resyncStatus.LastStatus = status;
                resyncStatus.LastError = error;
                resyncStatus.LastCount = count;
                resyncStatus.Done = true;
                asyncResult.IsCompleted = true;
                // Done is set before PulseAll and under the lock EndAsyncIO waits on, so a waiter
                // either finds Done already set or is woken.
                Monitor.PulseAll(_syncRoot);
            }

            // The callback runs after the lock is released, so a callback that calls End is not
            // blocked by this thread.
            if (eventData.AsyncCallback != null)
            {
                ISynchronizeInvoke synchronizingObject = _synchronizingObject;
                if (synchronizingObject != null && synchronizingObject.InvokeRequired)
                {
                    synchronizingObject.Invoke(eventData.AsyncCallback, new object[] { asyncResult });
                }
                else
                {
                    CallbackManager.InvokeAsyncCallback(asyncResult.AsyncOperation, eventData.AsyncCallback, asyncResult);
                }
            }
            if (asyncResult.AsyncOperation != null)
            {
                // Ends the AsyncOperation only after the callback has been delivered.
                asyncResult.AsyncOperation.OperationCompleted();
            }
        }

        // Blocks until the operation that asyncResult stands for is done, then reports how it ended.
        private GpibAsyncResult EndAsyncIO(IAsyncResult asyncResult, CurrentIOOperation ioType)
        {
            GpibAsyncResult result = asyncResult as GpibAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidAsyncResult();
            }

            GpibAsyncIOState ioState;
            ResyncOperationStatus resyncStatus;
            lock (_syncRoot)
            {
                // Rejects End before any Begin, End after an earlier End has cleared the state,
                // and End of the wrong kind, such as EndWrite while a read is tracked.
                if (_asyncResult == null || _asyncResult.IOType != ioType)
                {
                    throw ExceptionBuilder.EndAsyncOpCalledBeforeBeginAsyncOp(ioType);
                }
                // A result from an older operation that a later Begin replaced is rejected, since
                // only the latest is tracked.
                if (_asyncResult != result)
                {
                    throw ExceptionBuilder.InvalidAsyncResult();
                }
                // Monitor.Wait releases the lock while waiting, and Done is rechecked after every
                // wake-up, including pulses from other operations.
                while (!_resyncStatus.Done)
                {
                    Monitor.Wait(_syncRoot);
                }
                ioState = _ioState;
                resyncStatus = _resyncStatus;
                // Clearing both fields makes a second End on the same result fail as if Begin had
                // not been called.
                _ioState = null;
                _asyncResult = null;
            }

            // Updated before any exception, so LastStatus and LastCount describe the operation
            // even when End throws.
            _lastStatus = resyncStatus.LastStatus;
            _lastCount = resyncStatus.LastCount;
            // Abort is checked first, then timeout, then the error bit, so an aborted operation
            // that also timed out reports the abort.
            if (ioState.OperationWasAborted)
            {
                throw ExceptionBuilder.AsyncIOAbort();
            }
            if (ioState.OperationTimedOut)
            {
                throw ExceptionBuilder.AsyncIOTimeout();
            }
            if ((resyncStatus.LastStatus & GpibStatusFlags.Error) == GpibStatusFlags.Error)
            {
                throw ExceptionBuilder.GpibError(resyncStatus.LastError);
            }
            return result;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Keeps the status and count of the driver call just made, then throws if the status reports an error or a
        /// timeout.
        /// </summary>
        public void CheckStatusAndThrow(GpibStatusFlags status)
        {
            _lastStatus = status;
            // Every synchronous read trims its result by this count.
            _lastCount = GpibDll.ThreadIbcnt();
            ErrorChecker.CheckStatusAndThrow(status);
        }

        public int GetByteArrayCount(byte[] data)
        {
            ErrorChecker.CheckForNullByteArrayAndThrow(data);
            return data.Length;
        }

        public int GetStringCount(string data)
        {
            ErrorChecker.CheckForNullStringAndThrow(data);
            return data.Length;
        }

        private byte[] Checked(byte[] data)
        {
            // Validates only; the caller's array itself is returned.
            GetByteArrayCount(data);
            return data;
        }

        private byte[] BytesOf(string data)
        {
            GetStringCount(data);
            return Encoding.ASCII.GetBytes(data);
        }

        private static byte[] TrimToCount(byte[] buffer, int count)
        {
            // Returns the same array when the count covers it, otherwise a shorter copy: 5 on an
            // 8-byte buffer gives the first 5 bytes, and -1 gives an empty array.
            if (count >= buffer.Length)
            {
                return buffer;
            }
            byte[] received = new byte[Math.Max(count, 0)];
            Array.Copy(buffer, received, received.Length);
            return received;
        }

        #endregion
    }
}
