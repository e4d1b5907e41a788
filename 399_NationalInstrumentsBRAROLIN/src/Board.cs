namespace NationalInstruments.BRAROLIN
{
    using System;
    using System.Security.Permissions;
    using System.ComponentModel;
    using NationalInstruments;
    using NationalInstruments.Common;
    using NationalInstruments.Restricted;
    using NationalInstruments.BRAROLIN.Internal;

    /// <summary>
    /// Thin public facade: every member checks the disposed flag and then forwards to the one
    /// BoardImpl created in the constructor, so validation, status bookkeeping and hardware access
    /// all live in BoardImpl. Because it derives from MarshalByRefObject, callers in another
    /// application domain hold a proxy, and each member call crosses that boundary.
    /// </summary>
    public class Board : MarshalByRefObject, IDisposable, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        #region Private Members

        /// <summary>
        /// Assigned only in a constructor and never reassigned here. After Dispose the reference is
        /// kept, but every guarded member refuses to reach it.
        /// </summary>
        private BoardImpl _boardImpl;
        /// <summary>
        /// Written and read only while holding _disposedSyncRoot, so a Dispose on one thread is
        /// seen by the next check on any other thread.
        /// </summary>
        private Boolean _disposed;
        private Int32 _boardIndex;
        /// <summary>
        /// A private lock object is used instead of this, so outside code that locks the Board
        /// cannot block disposal or the disposed check.
        /// </summary>
        private Object _disposedSyncRoot = new object();

        #endregion

        #region Ctors/Dtors

        /// <summary>
        /// The demand walks the whole call stack. Every caller must hold UnmanagedCode permission,
        /// or a SecurityException is thrown before any BoardImpl exists.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public Board()
        {
            // Passes this wrapper so the impl can refer back to its owner. This overload passes no
            // index to BoardImpl, and the field records 0.
            _boardImpl = new BoardImpl(this);
            _boardIndex = 0;
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public Board(int boardIndex)
        {
            // The index goes to BoardImpl unchecked; any range check is left to BoardImpl.
            _boardImpl = new BoardImpl(boardIndex, this);
            _boardIndex = boardIndex;
        }

        /// <summary>
        /// Runs only when Dispose() was never called, because Dispose() suppresses finalization.
        /// </summary>
        ~Board()
        {
            // Passing false keeps the finalizer away from _boardImpl, which may already have been
            // finalized. On this path only the flag is set.
            Dispose(false);
        }

        #endregion

        #region Public Interface

        #region Properties

        /// <summary>
        /// Gets or sets the default byte buffer size.
        /// </summary>
        public int DefaultBufferSize
        {
            get
            {
                // Every member follows this order: the disposed check comes first, so a disposed
                // Board throws the exception from ExceptionBuilderBase.ObjectDisposed instead of
                // reaching BoardImpl.
                CheckDisposedAndThrow();
                return _boardImpl.DefaultBufferSize;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.DefaultBufferSize = value;
            }
        }

        /// <summary>
        /// Gets the most recent status. This property is meaningful only when used in conjunction with the read(),
        /// write(), or pass control functions. After a call to one of theses functions, the status information
        /// returned by the hardware is saved. Otherwise, the functions return a failure status when a call fails.
        /// </summary>
        public GpibStatusFlags LastStatus
        {
            get
            {
                CheckDisposedAndThrow();
                // Returns the status BoardImpl saved after the last operation, not a fresh
                // hardware read. GetCurrentStatus is the member that updates it.
                return _boardImpl.LastStatus;
            }
        }

        /// <summary>
        /// Gets the most recent count of bytes transferred. This property
        /// is meaningful only when used in conjunction with the read() or
        /// write() function. After a call to read(), write(), or pass control,
        /// the number of bytes transferred is saved. Otherwise, the functions
        /// return a failure status when a call fails.
        /// </summary>
        public int LastCount
        {
            get
            {
                CheckDisposedAndThrow();
                // Like LastStatus, this is the count saved by the last read, write or pass-control
                // call made through this Board.
                return _boardImpl.LastCount;
            }
        }

        /// <summary>
        /// Gets or sets the primary address for a board.
        /// </summary>
        public byte PrimaryAddress
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.PrimaryAddress;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.PrimaryAddress = value;
            }
        }

        /// <summary>
        /// The secondary address of the board.
        /// </summary>
        public byte SecondaryAddress
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.SecondaryAddress;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.SecondaryAddress = value;
            }
        }
        
        /// <summary>
        /// The I/O timeout value of the board.
        /// </summary>
        public TimeoutValue IOTimeout
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.IOTimeout;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.IOTimeout = value;
            }
        }
        
        /// <summary>
        /// Whether to send END during writes.
        /// </summary>
        public bool SetEndOnWrite
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.SetEndOnWrite;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.SetEndOnWrite = value;
            }
        }

        /// <summary>
        /// Overrides the parallel poll configuration of all bnoards managed by the driver.
        /// </summary>
        public int ParallelPollConfiguration
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.ParallelPollConfiguration;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.ParallelPollConfiguration = value;
            }
        }
        
        /// <summary>
        /// Setter sets or clears the automatic serial poll flag.
        /// Getter returns whether the automatic serial poll flag is set.
        /// </summary>
        public bool UseAutomaticSerialPolling
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.UseAutomaticSerialPolling;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.UseAutomaticSerialPolling = value;
            }
        }
        
        /// <summary>
        /// Setter causes the hardware to use software interrupts.
        /// Getter returns whether the hardware is using software interrupts.
        /// </summary>
        public bool UseInterrupts
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.UseInterrupts;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.UseInterrupts = value;
            }
        }
        
        /// <summary>
        /// Setter configures the interface to be the system controller.
        /// Getter returns whether the inerface is the system controller.
        /// </summary>
        public bool IsSystemController
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.IsSystemController;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.IsSystemController = value;
            }
        }
        
        /// <summary>
        /// Gets whether the remote enable line is asserted.
        /// </summary>
        public bool RemoteEnableLineAsserted
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.RemoteEnableLineAsserted;
            }
        }
        
        /// <summary>
        /// Setter configures the hardware to terminate operations on detection of END or EOS.
        /// Getter returns whether the hardware will terminate operations on detection of END or EOS.
        /// </summary>
        public bool TerminateReadOnEndOfString
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.TerminateReadOnEndOfString;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.TerminateReadOnEndOfString = value;
            }
        }
        
        /// <summary>
        /// Setter sets or conditionally clears the end of string mode.
        /// Getter returns whether the mode is set.
        /// </summary>
        public bool SetEndOnEndOfString
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.SetEndOnEndOfString;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.SetEndOnEndOfString = value;
            }
        }

        /// <summary>
        /// Gets or sets the end of string comparison mode.
        /// </summary>
        public EndOfStringComparison EndOfStringComparison
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.EndOfStringComparison;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.EndOfStringComparison = value;
            }
        }
        
        /// <summary>
        /// Setter sets the end of string character.
        /// Getter returns the end of string character.
        /// </summary>
        public byte EndOfStringCharacter
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.EndOfStringCharacter;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.EndOfStringCharacter = value;
            }
        }
        
        /// <summary>
        /// Setter sets the parallel poll configuration mode.
        /// Getter returns the parallel poll configuration mode.
        /// </summary>
        public ParallelPollConfigurationMode ParallelPollConfigurationMode
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.ParallelPollConfigurationMode;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.ParallelPollConfigurationMode = value;
            }
        }
        
        /// <summary>
        /// Setter sets the bus timing to the specified type.
        /// Getter returns the bus timing type that is being used.
        /// </summary>
        public BusTimingType BusTiming
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.BusTiming;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.BusTiming = value;
            }
        }

        /// <summary>
        /// Whether the driver will use DMA during reads and writes.
        /// </summary>
        public bool UseDma
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.UseDma;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.UseDma = value;
            }
        }
        
        /// <summary>
        /// Enables local lockout.
        /// </summary>
        public bool EnableLocalLockout
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.EnableLocalLockout;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.EnableLocalLockout = value;
            }
        }
        
        /// <summary>
        /// Setter sets the parallel poll timeout.
        /// Getter returns the parallel poll timeout.
        /// </summary>
        public ParallelPollTimeoutValue ParallelPollTimeoutValue
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.ParallelPollTimeoutValue;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.ParallelPollTimeoutValue = value;
            }
        }

        /// <summary>
        /// Setter sets whether the driver treats the end bit as a normal END message.
        /// Getter indicates whether the end bit is treated as a normal END message.
        /// </summary>
        public bool EndBitIsNormal
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.EndBitIsNormal;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.EndBitIsNormal = value;
            }
        }
        
        /// <summary>
        /// Setter sets the cable length on the HS488 bus.
        /// Getter indicates the cable length.
        /// </summary>
        public int HS488CableLength
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.HS488CableLength;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.HS488CableLength = value;
            }
        }

        /// <summary>
        /// Determines whether the IST local message is set or cleared.
        /// </summary>
        public bool IstBitSet
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.IstBitSet;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.IstBitSet = value;
            }
        }

        /// <summary>
        /// Setter sets the serial poll response byte.
        /// Getter returns the serial poll response byte.
        /// </summary>
        public byte SerialPollResponseByte
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.SerialPollResponseByte;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.SerialPollResponseByte = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether the interface operates in listen-only mode.
        /// </summary>
        public bool ListenOnlyMode
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.ListenOnlyMode;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.ListenOnlyMode = value;
            }
        }
        
        /// <summary>
        /// Returns the serial number for this interface.
        /// </summary>
        public int SerialNumber
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.SerialNumber;
            }
        }

        /// <summary>
        /// Handle to the driver's internal state machine.  May be needed by driver internals to
        /// properly access board specific options.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IntPtr Handle
        {
            get
            {
                CheckDisposedAndThrow();
                // Raw native handle, hidden from editors. The disposed check guards only this
                // getter; a value read earlier stays in the caller's hands after Dispose.
                return _boardImpl.Handle;
            }
        }
        
        /// <summary>
        /// Gets or sets the object used for marshaling event-handler calls issued as
        /// a result of an asynchronous reference.
        /// </summary>
        [Browsable(false)]
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        public ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.SynchronizingObject;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.SynchronizingObject = value;
            }
        }

        #endregion

        public void Dispose()
        {
            // Resources are released first and finalization is suppressed second. If Dispose(true)
            // throws, the finalizer stays registered.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // The lock makes disposal idempotent across threads. Of several concurrent calls, only
            // the first disposes BoardImpl; the rest find _disposed set and return.
            lock (_disposedSyncRoot)
            {
                if (!_disposed)
                {
                    // Managed objects are released only on the Dispose() path. On the finalizer
                    // path other managed objects may already be finalized.
                    if (disposing)
                    {
                        if (_boardImpl != null)
                            _boardImpl.Dispose();
                    }

                    // This runs after the impl is disposed. If _boardImpl.Dispose throws, the flag
                    // stays false, every member still forwards, and a later Dispose() tries again.
                    _disposed = true;
                }
            }
        }

        public override String ToString()
        {
            CheckDisposedAndThrow();
            // Throws once disposed, unlike the default object ToString, so debugger displays and
            // logging can fail on a disposed Board.
            return _boardImpl.ToString();
        }

        /// <summary>
        /// Raw integer option codes are passed straight through, with no mapping or range check
        /// here. Hidden from editors.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetConfigurationOption(int configurationOption, int configurationOptionValue)
        {
            CheckDisposedAndThrow();
            _boardImpl.SetConfigurationOption(configurationOption, configurationOptionValue);
        }

        /// <summary>
        /// Same pass-through as SetConfigurationOption. The meaning of the returned integer depends
        /// entirely on the option code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetConfigurationOption(int configurationOption)
        {
            CheckDisposedAndThrow();
            return _boardImpl.GetConfigurationOption(configurationOption);
        }
        
        #region Admin
        
        /// <summary>
        /// Determines whether this interface is the controller in charge. If so, it asserts the 
        /// REN line and configures all appropriate devices.
        /// </summary>
        public void BecomeActiveController(bool becomeControllerImmediately)
        {
            CheckDisposedAndThrow();
            // All real work and argument checking for this and the following forwarders happens in
            // BoardImpl. The wrapper adds only the disposed check.
            _boardImpl.BecomeActiveController(becomeControllerImmediately);
        }
        
        /// <summary>
        /// Sends command bytes over the GPIB. If this interface is not the in-charge it first becomes the in-charge (also asserts REN).
        /// </summary>
        public void SendCommands(byte[] commands)
        {
            CheckDisposedAndThrow();
            _boardImpl.SendCommands(commands);
        }

        /// <summary>
        /// The asynchronous version of sendCommands(). You can use Wait to determine when the operation has completed.
        /// </summary>
        public IAsyncResult BeginSendCommands(byte[] commands)
        {
            CheckDisposedAndThrow();
            // The returned IAsyncResult must go to EndSendCommands on this same Board. That call
            // blocks until the transfer is done.
            return _boardImpl.BeginSendCommands(commands);
        }

        /// <summary>
        /// The asynchronous version of sendCommands(). You can use Wait to determine when the operation has completed.
        /// </summary>
        public IAsyncResult BeginSendCommands(byte[] commands, AsyncCallback callback, Object state)
        {
            CheckDisposedAndThrow();
            // The callback and state go unchanged to BoardImpl. SynchronizeCallbacks controls how
            // callbacks are marshaled.
            return _boardImpl.BeginSendCommands(commands, callback, state);
        }

        /// <summary>
        /// Ends a previously started asynchronous send commands operation and returns any error status. You can use this function to detect errors.
        /// This function blocks until the operation is done.
        /// </summary>
        public void EndSendCommands(IAsyncResult asyncResult)
        {
            CheckDisposedAndThrow();
            // Throws if the Board was disposed after the Begin call, so End must run before
            // Dispose to collect the result.
            _boardImpl.EndSendCommands(asyncResult);
        }

        /// <summary>
        /// Puts the controller in passive mode without sending another interface message.
        /// </summary>
        public void GoToStandby(bool shadowHandshake)
        {
            CheckDisposedAndThrow();
            _boardImpl.GoToStandby(shadowHandshake);
        }
    
        /// <summary>
        /// Requests control of the interface.
        /// </summary>
        public void AcquireInterfaceLock(int timeout)
        {
            CheckDisposedAndThrow();
            // Pair every successful acquire with ReleaseInterfaceLock on this Board. A disposed
            // Board throws here before releasing anything.
            _boardImpl.AquireInterfaceLock(timeout);
        }
    
        /// <summary>
        /// Releases control of the interface.
        /// </summary>
        public void ReleaseInterfaceLock()
        {
            CheckDisposedAndThrow();
            _boardImpl.ReleaseInterfaceLock();
        }

        /// <summary>
        /// Gets control line status mask.
        /// </summary>
        public ControlLineFlags GetControlLines()
        {
            CheckDisposedAndThrow();
            return _boardImpl.GetControlLines();
        }

        /// <summary>
        /// Determines if a specified instrument is currently listening.
        /// </summary>
        public bool FindListener(Address address)
        {
            CheckDisposedAndThrow();
            return _boardImpl.FindListener(address);
        }
        
        /// <summary>
        /// Removes remote programming with this interface only, and puts the instrument in local programming mode.
        /// </summary>
        public void GoToLocal()
        {
            CheckDisposedAndThrow();
            _boardImpl.GoToLocal();
        }

        /// <summary>
        /// Schedules callback to be called when any GPIB events occur that the nature of which was specified by the function parameters.
        /// </summary>
        /// <param name="mask">Set a bit using GPIBStatusFlags constants to receive notification when it occurs.</param>
        /// <param name="callback">Callback to invoke when any GPIB events occur that the nature of which was specified by the function parameters.</param>
        /// <param name="userData">Data passed to the callback routine.</param>
		public void Notify(GpibStatusFlags mask, NotifyCallback callback, object userData)
        {
            CheckDisposedAndThrow();
            // The mask, callback and userData are handed to BoardImpl unchanged. The wrapper keeps
            // no reference to the callback.
            _boardImpl.Notify(mask, callback, userData);
        }
        
        /// <summary>
        /// Resets an interface.
        /// </summary>
        public void Reset()
        {
            CheckDisposedAndThrow();
            _boardImpl.Reset();
        }
        
        #endregion

        #region Read
        
        /// <summary>
        /// Starts an asynchronous read operation.
        /// The read should be limited to count_requested bytes.
        /// It need not be limited when readToFile is true.
        /// </summary>
        public IAsyncResult BeginRead()
        {
            CheckDisposedAndThrow();
            // Complete each Begin call with EndReadByteArray or EndReadString. The overloads
            // without a count leave the transfer size to BoardImpl.
            return _boardImpl.BeginRead();
        }

        /// <summary>
        /// Starts an asynchronous read operation.
        /// The read should be limited to count_requested bytes.
        /// It need not be limited when readToFile is true.
        /// </summary>
        public IAsyncResult BeginRead(int count)
        {
            CheckDisposedAndThrow();
            return _boardImpl.BeginRead(count);
        }

        /// <summary>
        /// Starts an asynchronous read operation.
        /// The read should be limited to count_requested bytes.
        /// It need not be limited when readToFile is true.
        /// </summary>
        public IAsyncResult BeginRead(AsyncCallback callback, Object state)
        {
            CheckDisposedAndThrow();
            return _boardImpl.BeginRead(callback, state);
        }

        /// <summary>
        /// Starts an asynchronous read operation.
        /// The read should be limited to count_requested bytes.
        /// It need not be limited when readToFile is true.
        /// </summary>
        public IAsyncResult BeginRead(int count, AsyncCallback callback, Object state)
        {
            CheckDisposedAndThrow();
            return _boardImpl.BeginRead(count, callback, state);
        }

        /// <summary>
        /// Ends a previously started asynchronous read operation and returns the retrieved data.
        /// This function blocks until the operation is done.
        /// </summary>
        public byte[] EndReadByteArray(IAsyncResult asyncResult)
        {
            CheckDisposedAndThrow();
            // Blocks until the read finishes. A Board disposed while the read is pending throws
            // here instead of returning the data.
            return  _boardImpl.EndReadByteArray(asyncResult);    
        }
        
        /// <summary>
        /// Ends a previously started asynchronous read operation and returns the retrieved data.
        /// This function blocks until the operation is done.
        /// </summary>
        public String EndReadString(IAsyncResult asyncResult)
        {
            CheckDisposedAndThrow();
            return _boardImpl.EndReadString(asyncResult);
        }
        
        /// <summary>
        /// Reads data from devices specified by the addressed list to a file.
        /// </summary>
        public void ReadToFile(String fileName)
        {
            // The demand covers write and append access to all files, not just fileName, so
            // callers need unrestricted file-write permission whatever path they pass.
            FileIOPermission filePermission = new FileIOPermission(PermissionState.None);
            filePermission.AllFiles = FileIOPermissionAccess.Write | FileIOPermissionAccess.Append;
            filePermission.Demand();
            
            // The permission demand comes before this check, so a caller without file permission
            // gets a SecurityException even on a disposed Board.
            CheckDisposedAndThrow();
            _boardImpl.ReadToFile(fileName);
        }

        #endregion

        #region Send Commands

        /// <summary>
        /// Sends interface clear (pulls the IFC line low for 150 us).
        /// </summary>
        public void SendInterfaceClear()
        {
            CheckDisposedAndThrow();
            _boardImpl.SendInterfaceClear();
        }

        /// <summary>
        /// Retrieves the parallel poll register value.
        /// </summary>
        public Int16 ParallelPoll()
        {
            CheckDisposedAndThrow();
            // Returns the raw register value as Int16 with no decoding here.
            return _boardImpl.ParallelPoll();
        }

        /// <summary>
        /// Sets the remote enable line.
        /// </summary>
        public void SetRemoteEnableLine()
        {
            CheckDisposedAndThrow();
            _boardImpl.SetRemoteEnableLine();
        }
        
        /// <summary>
        /// Clears the remote enable line.
        /// </summary>
        public void ClearRemoteEnableLine()
        {
            CheckDisposedAndThrow();
            _boardImpl.ClearRemoteEnableLine();
        }
        
        /// <summary>
        /// Terminates an asynchronous read or write operation.
        /// </summary>
        public void AbortAsynchronousIO()
        {
            CheckDisposedAndThrow();
            // Cancels whatever asynchronous read or write BoardImpl has pending. Callers still
            // need the matching End call to observe the outcome.
            _boardImpl.AbortAsynchronousIO();
        }
        
        /// <summary>
        /// Waits until the given event is true or a timeout elapses.
        /// </summary>
        public void Wait(GpibStatusFlags mask)
        {
            CheckDisposedAndThrow();
            // Blocks the calling thread until BoardImpl returns, so avoid calling it on a thread
            // that must deliver synchronized callbacks.
            _boardImpl.Wait(mask);
        }

        /// <summary>
        /// Updates the board status immediately.
        /// </summary>
        public GpibStatusFlags GetCurrentStatus()
        {
            CheckDisposedAndThrow();
            // This is the member that refreshes status; LastStatus reports only what was saved
            // after the last I/O.
            return _boardImpl.GetCurrentStatus();
        }

        #endregion

        #region Write

        /// <summary>
        /// Starts an asynchronous write operation.
        /// </summary>
        public IAsyncResult BeginWrite(byte[] data)
        {
            CheckDisposedAndThrow();
            // Complete each Begin call with EndWrite on this same Board.
            return _boardImpl.BeginWrite(data);
        }

        /// <summary>
        /// Starts an asynchronous write operation.
        /// </summary>
        public IAsyncResult BeginWrite(String data)
        {
            CheckDisposedAndThrow();
            return _boardImpl.BeginWrite(data);
        }

        /// <summary>
        /// Starts an asynchronous write operation.
        /// </summary>
        public IAsyncResult BeginWrite(byte[] data, AsyncCallback callback, Object state)
        {
            CheckDisposedAndThrow();
            return _boardImpl.BeginWrite(data, callback, state);
        }

        /// <summary>
        /// Starts an asynchronous write operation.
        /// </summary>
        public IAsyncResult BeginWrite(String data, AsyncCallback callback, Object state)
        {
            CheckDisposedAndThrow();
            return _boardImpl.BeginWrite(data, callback, state);
        }
        
        /// <summary>
        /// Ends a previously started asynchronous write operation and returns any error status.
        /// This function blocks until the operation is done.
        /// </summary>
        public void EndWrite(IAsyncResult asyncResult)
        {
            CheckDisposedAndThrow();
            // Blocks until the write is done, and surfaces any error status from the write as
            // described above.
            _boardImpl.EndWrite(asyncResult);
        }

        /// <summary>
        /// Writes data to devices specified by the addressed list from a file.
        /// </summary>
        public void WriteFromFile(String fileName)
        {
            // As with ReadToFile, this demands read access to all files before the disposed check
            // runs.
            FileIOPermission filePermission = new FileIOPermission(PermissionState.None);
            filePermission.AllFiles = FileIOPermissionAccess.Read;
            filePermission.Demand();

            CheckDisposedAndThrow();
            _boardImpl.WriteFromFile(fileName);
        }

        #endregion

        #region Address Services
        
        /// <summary>
        /// Performs a serial poll of a device.
        /// </summary>
        public SerialPollFlags SerialPoll(Address address)
        {
            CheckDisposedAndThrow();
            // The cast reinterprets BoardImpl's numeric result as SerialPollFlags. The list
            // overload below gets already-typed flags from BoardImpl.
            return (SerialPollFlags)_boardImpl.SerialPoll(address);
        }

        /// <summary>
        /// Performs a serial poll one or more devices.
        /// </summary>
        public SerialPollFlags[] SerialPoll(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            // One entry per polled device, in whatever order BoardImpl produces.
            return _boardImpl.SerialPoll(addressList);
        }
        
        /// <summary>
        /// Clears all devices on the bus.
        /// </summary>
        public void Clear()
        {
            CheckDisposedAndThrow();
            _boardImpl.Clear();
        }

        /// <summary>
        /// Clears the specified device, or if the specified address is empty,
        /// clears all devices on the bus.
        /// </summary>
        public void Clear(Address address)
        {
            CheckDisposedAndThrow();
            // An empty address widens this to every device on the bus, so pass the intended
            // address explicitly.
            _boardImpl.Clear(address);
        }

        /// <summary>
        /// Clears the specified list of devices, or if the list is empty,
        /// clears all devices on the bus.
        /// </summary>
        public void Clear(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            // An empty list also means every device on the bus, not a no-op.
            _boardImpl.Clear(addressList);
        }

        /// <summary>
        /// Puts all devices on the bus in local state.
        /// </summary>
        public void EnableLocal()
        {
            CheckDisposedAndThrow();
            _boardImpl.EnableLocal();
        }

        /// <summary>
        /// Puts a specified device into local state, or if the specified
        /// address is empty, puts all devices on the bus in local state.
        /// </summary>
        public void EnableLocal(Address address)
        {
            CheckDisposedAndThrow();
            // An empty address affects all devices, the same as the parameterless overload.
            _boardImpl.EnableLocal(address);
        }

        /// <summary>
        /// Puts a list of specified devices into local state, or if the list
        /// is empty, puts all devices on the bus in local state.
        /// </summary>
        public void EnableLocal(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            // An empty list affects all devices, not none.
            _boardImpl.EnableLocal(addressList);
        }

        /// <summary>
        /// Puts all devices on the bus in remote state.
        /// </summary>
        public void EnableRemote()
        {
            CheckDisposedAndThrow();
            _boardImpl.EnableRemote();
        }
        
        /// <summary>
        /// Puts a specified device into remote state, or if the specified
        /// address is empty, puts all devices on the bus in remote state.
        /// </summary>
        public void EnableRemote(Address address)
        {
            CheckDisposedAndThrow();
            // An empty address puts every device into remote state.
            _boardImpl.EnableRemote(address);
        }

        /// <summary>
        /// Puts a list of specified devices into remote state, or if the list
        /// is empty, puts all devices on the bus in remote state.
        /// </summary>
        public void EnableRemote(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            // An empty list means all devices, the same as the parameterless overload.
            _boardImpl.EnableRemote(addressList);
        }

        /// <summary>
        /// Returns a list of devices that are currently active listeners,
        /// searching from address slot zero.
        /// </summary>
        /// <returns>Active listeners.</returns>
        public AddressCollection FindListeners()
        {
            CheckDisposedAndThrow();
            return _boardImpl.FindListeners();
        }
        
        /// <summary>
        /// Returns a list of devices that are currently active listeners,
        /// searching from the slot in response to the first device address
        /// in the specified device list.
        /// </summary>
        public AddressCollection FindListeners(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            // The first address in the list sets the starting slot for the search.
            return _boardImpl.FindListeners(addressList);
        }

        /// <summary>
        /// Returns a list of devices that are currently active listeners,
        /// searching from the slot in response to the first device address
        /// in the specified device list, limited by the specified number
        /// devices.
        /// </summary>
        public AddressCollection FindListeners(AddressCollection addressList, int limit)
        {
            CheckDisposedAndThrow();
            // The limit caps how many listeners are returned. Its range is checked, if at all, in
            // BoardImpl.
            return _boardImpl.FindListeners(addressList, limit);
        }

        /// <summary>
        /// Polls each device in the specified address list, returning the status of
        /// the device that is asserting SRQ.  The device order in the list specifies
        /// the order in which that devices are conducted.
        /// </summary>
        public void FindRqs(AddressCollection addressList, out short response)
        {
            CheckDisposedAndThrow();
            // The response is assigned only if BoardImpl completes. If the disposed check throws,
            // the caller never sees it.
            _boardImpl.FindRqs(addressList, out response);
        }

        /// <summary>
        /// Passes control of the bus to another device. One device must be specified.
        /// The device must be capable of being Controller-In-Charge.
        /// </summary>
        public void PassControl(Address address)
        {
            CheckDisposedAndThrow();
            // After this call the Board may no longer be Controller-In-Charge, so later controller
            // operations depend on getting control back.
            _boardImpl.PassControl(address);
        }
        
        /// <summary>
        /// Configures a specified device for parallel poll.
        /// </summary>
        /// <param name="address">Address of device to configure for parallel poll.</param>
        /// <param name="dataLine">Data lines are the lower seven bits on the the GPIB.
        /// On the GPIB, after the rising edge of ATN and when the controller asserts the Identify &gt; Poll message,
        /// devices asserting dataLine will also assert the NDAC line, informing the controller that they are ready to
        /// respond to a parallel poll.  The value of dataLine must be an integer, 0-7</param>
        /// <param name="lineSense">lineSense specifies whether the device should pull the data line high or low to
        /// indicate a response to the parallel poll.  A nonzero lineSense will cause the device to assert dataLine when
        /// it has a true response. A lineSense of zero will cause the device to assert dataLine when it has a false response.</param>
        public void ParallelPollConfigure(Address address, int dataLine, int lineSense)
        {
            CheckDisposedAndThrow();
            // dataLine and lineSense go to BoardImpl unvalidated by this wrapper.
            _boardImpl.ParallelPollConfigure(address, dataLine, lineSense);
        }
        
        /// <summary>
        /// Unconfigures all devices for parallel poll.
        /// </summary>
        public void ParallelPollUnconfigure()
        {
            CheckDisposedAndThrow();
            _boardImpl.ParallelPollUnconfigure();
        }
        
        /// <summary>
        /// Unconfigures a specified device for parallel poll.
        /// </summary>
        public void ParallelPollUnconfigure(Address address)
        {
            CheckDisposedAndThrow();
            _boardImpl.ParallelPollUnconfigure(address);
        }
        
        /// <summary>
        /// Unconfigures a specified list of devices for parallel poll.
        /// This is used in conjienction with the FindListeners method.
        /// </summary>
        public void ParallelPollUnconfigure(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            _boardImpl.ParallelPollUnconfigure(addressList);
        }
        
        /// <summary>
        /// Reads data from the default remote (measuring) device to a string.
        /// </summary>
        public String ReadString()
        {
            CheckDisposedAndThrow();
            // The overloads without an address read from whatever device is currently addressed;
            // the address overloads address first.
            return _boardImpl.ReadString();
        }

        /// <summary>
        /// Reads data from the specified remote (measuring) device to a string.
        /// </summary>
        public String ReadString(Address address)
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadString(address);
        }

        /// <summary>
        /// Reads data from the devices addressed according to the current listen status.
        /// </summary>
        public String ReadString(int count)
        {
            CheckDisposedAndThrow();
            // Reads from the devices set by the current listen status, so call ConfigureRead first
            // to choose the talker.
            return _boardImpl.ReadString(count);
        }

        /// <summary>
        /// Reads data from the devices addressed according to the current listen status.
        /// </summary>
        public String ReadString(int count, int terminationByte)
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadString(count, terminationByte);
        }

        /// <summary>
        /// Reads data from the specified remote (measuring) device to a string.
        /// </summary>
        public String ReadString(Address address, int terminationByte)
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadString(address, terminationByte);
        }
        
        /// <summary>
        /// Reads data from the specified remote (measuring) device to a string.
        /// </summary>
        public String ReadString(Address address, int count, int terminationByte)
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadString(address, count, terminationByte);
        }
        
        /// <summary>
        /// Reads data from the default remote (measuring) device to a byte array.
        /// </summary>
        public byte[] ReadByteArray()
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadByteArray();
        }
        
        /// <summary>
        /// Reads data from the specified remote (measuring) device to a byte array.
        /// </summary>
        public byte[] ReadByteArray(Address address)
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadByteArray(address);
        }

        /// <summary>
        /// Reads data from the devices addressed according to the current listen status.
        /// </summary>
        public byte[] ReadByteArray(int count)
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadByteArray(count);
        }
        
        /// <summary>
        /// Reads data from the devices addressed according to the current listen status.
        /// </summary>
        public byte[] ReadByteArray(int count, int terminationByte)
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadByteArray(count, terminationByte);
        }

        /// <summary>
        /// Reads data from the specified remote (measuring) device to a byte array.
        /// </summary>
        public byte[] ReadByteArray(Address address, int terminationByte)
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadByteArray(address, terminationByte);
        }

        /// <summary>
        /// Reads data from the specified remote (measuring) device to a byte array.
        /// </summary>
        public byte[] ReadByteArray(Address address, int count, int terminationByte)
        {
            CheckDisposedAndThrow();
            return _boardImpl.ReadByteArray(address, count, terminationByte);
        }

        /// <summary>
		/// Acquires ownership of the GPIB and addresses a specified device.
        /// </summary>
        public void ConfigureRead(Address address)
        {
            CheckDisposedAndThrow();
            _boardImpl.ConfigureRead(address);
        }

        /// <summary>
        /// Conducts bus initialization and resets the bus to a known state.
        /// </summary>
        /// <param name="addressList">Address list.</param>
        public void ResetSystem(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            // Resets bus state for the listed devices, which drops any earlier addressing and
            // remote or lockout setup.
            _boardImpl.ResetSystem(addressList);
        }

        #endregion

        #region Write

        /// <summary>
        /// Writes a string to the default remote (listening) device.
        /// </summary>
        public void Write(String data)
        {
            CheckDisposedAndThrow();
            // The overloads without an address write to the currently addressed listeners. Use
            // ConfigureWrite or an address overload to choose them.
            _boardImpl.Write(data);
        }

        /// <summary>
        /// Writes bytes to the default remote (listening) device.
        /// </summary>
        public void Write(byte[] data)
        {
            CheckDisposedAndThrow();
            _boardImpl.Write(data);
        }

        /// <summary>
        /// Writes a string to the default remote (listening) device.
        /// The eoiMode value determines whether nor not the end-of-string
        /// is sent with EOI with the last character.
        /// </summary>
        public void Write(String data, DataTerminationMode eoiMode)
        {
            CheckDisposedAndThrow();
            // The eoiMode choice overrides SetEndOnWrite for this one call only, as far as
            // BoardImpl applies it.
            _boardImpl.Write(data, eoiMode);
        }

        /// <summary>
        /// Writes a bytes to the default remote (listening) device.
        /// The eoiMode value determines whether nor not the end-of-string
        /// is sent with EOI with the last character.
        /// </summary>
        public void Write(byte[] data, DataTerminationMode eoiMode)
        {
            CheckDisposedAndThrow();
            _boardImpl.Write(data, eoiMode);
        }
        
        /// <summary>
        /// Writes a string to the specified remote (listening) device.
        /// Commands are routed to the interface.
        /// If the board is not the CIC, the board first becomes the
        /// CIC and asserts the REN line.
        /// </summary>
        public void Write(Address address, String data)
        {
            CheckDisposedAndThrow();
            // May make this Board the CIC and assert REN as a side effect before writing.
            _boardImpl.Write(address, data);
        }

        /// <summary>
        /// Writes bytes to the specified remote (listening) device.
        /// Commands are routed to the interface.
        /// If the board is not the CIC, the board first becomes the
        /// CIC and asserts the REN line.
        /// </summary>
        public void Write(Address address, byte[] data)
        {
            CheckDisposedAndThrow();
            _boardImpl.Write(address, data);
        }

        /// <summary>
        /// Writes a string to the specified remote (listening) devices.
        /// Commands are routed to the interface.
        /// If the board is not the CIC, the board first becomes the
        /// CIC and asserts the REN line.
        /// </summary>
        public void Write(AddressCollection addressList, String data)
        {
            CheckDisposedAndThrow();
            _boardImpl.Write(addressList, data);
        }

        /// <summary>
        /// Writes bytes to the specified remote (listening) devices.
        /// Commands are routed to the interface.
        /// If the board is not the CIC, the board first becomes the
        /// CIC and asserts the REN line.
        /// </summary>
        public void Write(AddressCollection addressList, byte[] data)
        {
            CheckDisposedAndThrow();
            _boardImpl.Write(addressList, data);
        }
        
        /// <summary>
        /// Writes a string to the specified remote (listening) device.
        /// Commands are routed to the interface.
        /// If the board is not the CIC, the board first becomes the
        /// CIC and asserts the REN line.
        /// The eoiMode value determines whether nor not the end-of-string
        /// is sent with EOI with the last character.
        /// </summary>
        public void Write(Address address, String data, DataTerminationMode eoiMode)
        {
            CheckDisposedAndThrow();
            _boardImpl.Write(address, data, eoiMode);
        }

        /// <summary>
        /// Writes bytes to the specified remote (listening) device.
        /// Commands are routed to the interface.
        /// If the board is not the CIC, the board first becomes the
        /// CIC and asserts the REN line.
        /// The eoiMode value determines whether nor not the end-of-string
        /// is sent with EOI with the last character.
        /// </summary>
        public void Write(Address address, byte[] data, DataTerminationMode eoiMode)
        {
            CheckDisposedAndThrow();
            _boardImpl.Write(address, data, eoiMode);
        }

        /// <summary>
        /// Writes a string to the specified remote (listening) devices.
        /// Commands are routed to the interface.
        /// If the board is not the CIC, the board first becomes the
        /// CIC and asserts the REN line.
        /// The eoiMode value determines whether nor not the end-of-string
        /// is sent with EOI with the last character.
        /// </summary>
        public void Write(AddressCollection addressList, String data, DataTerminationMode eoiMode)
        {
            CheckDisposedAndThrow();
            _boardImpl.Write(addressList, data, eoiMode);
        }

        /// <summary>
        /// Writes bytes to the specified remote (listening) devices.
        /// Commands are routed to the interface.
        /// If the board is not the CIC, the board first becomes the
        /// CIC and asserts the REN line.
        /// The eoiMode value determines whether nor not the end-of-string
        /// is sent with EOI with the last character.
        /// </summary>
        public void Write(AddressCollection addressList, byte[] data, DataTerminationMode eoiMode)
        {
            CheckDisposedAndThrow();
            _boardImpl.Write(addressList, data, eoiMode);
        }
        #endregion

        #region Send Command
        
        /// <summary>
        /// Enables the local lockout state of the GPIB-controller to prevent any front panel trigger
        /// operation.
        /// </summary>
        public void SendLocalLockout()
        {
            CheckDisposedAndThrow();
            // Locks out front-panel control on instruments until they are returned to local with
            // EnableLocal or GoToLocal.
            _boardImpl.SendLocalLockout();
        }

        /// <summary>
        /// Acquires ownership of the GPIB and addresses a specified device.
        /// </summary>
        public void ConfigureWrite(Address address)
        {
            CheckDisposedAndThrow();
            _boardImpl.ConfigureWrite(address);
        }
        
        /// <summary>
        /// Acquires ownership of the GPIB and addresses a list of specified devices.
        /// </summary>
        public void ConfigureWrite(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            _boardImpl.ConfigureWrite(addressList);
        }
        
        /// <summary>
        /// Puts a specified device into remote state with local lockout asserted.
        /// </summary>
        public void SetRemoteWithLockout(Address address)
        {
            CheckDisposedAndThrow();
            // Combines remote enable with local lockout; EnableLocal on the same address reverses
            // it.
            _boardImpl.SetRemoteWithLockout(address);
        }

        /// <summary>
        /// Puts a list of specified devices into remote state with local lockout asserted.
        /// </summary>
        public void SetRemoteWithLockout(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            _boardImpl.SetRemoteWithLockout(addressList);
        }

        /// <summary>
        /// Checks whether the Service Request command has been received.
        /// </summary>
        public bool CheckForSrq()
        {
            CheckDisposedAndThrow();
            // Returns at once with the current state. WaitForSrq blocks instead.
            return _boardImpl.CheckForSrq();
        }
        
        /// <summary>
        /// Conducts the device self-test and returns whether a device passed self-test.
        /// </summary>
        public bool TestSystem(Address address)
        {
            CheckDisposedAndThrow();
            // A single device's result as bool. The list overload returns one entry per address,
            // and TestSystemForDeviceInformation returns the raw results.
            return _boardImpl.TestSystem(address);
        }

        /// <summary>
        /// Conducts the device self-test and returns a list of devices that passed self-test.
        /// </summary>
        public bool[] TestSystem(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            return _boardImpl.TestSystem(addressList);
        }

        /// <summary>
        /// Conducts the device self-test and returns the self-test results of a list of devices.
        /// </summary>
        public short[] TestSystemForDeviceInformation(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            return _boardImpl.TestSystemForDeviceInformation(addressList);
        }
        
        /// <summary>
        /// Sends device specific trigger command to a specified device.
        /// </summary>
        public void Trigger()
        {
            CheckDisposedAndThrow();
            // With no address, the target is whatever device is currently addressed.
            _boardImpl.Trigger();
        }

        /// <summary>
        /// Sends device specific trigger command to a specified device.
        /// </summary>
        public void Trigger(Address address)
        {
            CheckDisposedAndThrow();
            _boardImpl.Trigger(address);
        }
        
        /// <summary>
        /// Sends device specific trigger command to devices specified by a list of devices.
        /// </summary>
        public void Trigger(AddressCollection addressList)
        {
            CheckDisposedAndThrow();
            _boardImpl.Trigger(addressList);
        }
        
        /// <summary>
        /// Waits until the Service Request command has been received.
        /// </summary>
        public bool WaitForSrq()
        {
            CheckDisposedAndThrow();
            // Blocks until a service request arrives or BoardImpl gives up. Check the result
            // before assuming an SRQ occurred.
            return _boardImpl.WaitForSrq();
        }

        #endregion
        #endregion

        #region Private Methods
        
        internal void CheckDisposedAndThrow()
        {
            lock (_disposedSyncRoot)
            {
                // The lock covers only the flag read. The forwarded call that follows runs outside
                // it, so a Dispose on another thread can finish between this check and the
                // BoardImpl call.
                if (_disposed)
                    throw ExceptionBuilderBase.ObjectDisposed(this);
            }
        }
        #endregion

        #region Sync/async membership wrappers

        /// <summary>
        /// Replacement for the obsolete SynchronizingObject, as its Obsolete message states.
        /// Setting it changes how BoardImpl delivers asynchronous callbacks.
        /// </summary>
        public bool SynchronizeCallbacks
        {
            get
            {
                CheckDisposedAndThrow();
                return _boardImpl.SynchronizeCallbacks;
            }
            set
            {
                CheckDisposedAndThrow();
                _boardImpl.SynchronizeCallbacks = value;
            }
        }
        #endregion
    }
}
