using NationalInstruments.Restricted;
using System;
using System.ComponentModel;

namespace NationalInstruments.BRAROLIN.Internal
{
    /// <summary>
    /// Provides GPIB I/O support to the specified device.
    /// </summary>
    internal class DeviceImpl : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// This int constant is passed where a byte is expected. That compiles only because a
        /// constant within 0 to 255 converts implicitly.
        /// </summary>
        private const int defaultSecondaryAddress = 0;

        /// <summary>
        /// This instance owns the handle and releases it in Dispose(true).
        /// </summary>
        private GpibHandle _handle;
        /// <summary>
        /// The handle disposed in Dispose is shared with this object, but this object is not
        /// disposed here.
        /// </summary>
        private CommonImpl _commonImpl;

        /// <summary>
        /// Placeholders are {0} the runtime type name, {1} the primary address and {2} the board
        /// number. For example, "DeviceImpl: PrimaryAddress=5, AccessBoard=0".
        /// </summary>
        private const string ToStringText = "{0}: PrimaryAddress={1}, AccessBoard={2}";

        /// <summary>
        /// This timeout is used by every constructor that takes no timeout argument.
        /// </summary>
        private static readonly TimeoutValue defaultTimeoutValue = TimeoutValue.T10s;

        /// <summary>
        /// This is kept only for ToString, which reports it as the access board.
        /// </summary>
        private int _boardNumber;
        private bool _disposed;
        /// <summary>
        /// This feeds the chained constructor when no explicit setting is given, so EOI is asserted
        /// on writes by default.
        /// </summary>
        private static bool defaultSetEndOnWrite = true;
        /// <summary>
        /// This feeds the chained constructor when no explicit setting is given, so reads by
        /// default do not stop on the EOS character.
        /// </summary>
        private static bool defaultEosCharUsedOnRead = false;

        private object _sender;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceImpl"/> class.
        /// </summary>
        /// <param name="boardNumber">The GPIB interface board number.</param>
        /// <param name="primaryAddress">The 7-bit GPIB primary address of the device.</param>
        /// <param name="secondaryAddress">The GPIB secondary address of the device.</param>
        /// <param name="timeoutValue">The timeout setting to be used for I/O operations with this device.</param>
        /// <param name="setEndOnWrite">If true, EOI is asserted during writes with this device.</param>
        /// <param name="endOfStringCharacterUsedOnRead">If true, reads with FastDataTransfer method stop when the EOS Character is read</param>
        /// <param name="sender">The object on behalf of which any events will be raised.</param>
        public DeviceImpl(int boardNumber, byte primaryAddress, byte secondaryAddress, TimeoutValue timeoutValue, bool setEndOnWrite, bool endOfStringCharacterUsedOnRead, object sender)
        {
            // Every shorter constructor chains down to this one. Omitted arguments take the static
            // defaults: secondary address 0, timeout T10s, EOI asserted on write, and reads not
            // stopping on the EOS character.
            this._boardNumber = boardNumber;

            // The handle is opened first because CommonImpl receives it in its constructor. The
            // timeout enum is passed as its int value, and each bool becomes 1 or 0 through
            // Convert.ToInt32. For example, the defaults give timeout T10s, EOI on write 1 and EOS
            // on read 0.
            this._handle = GpibDll.ibdev(boardNumber, primaryAddress, secondaryAddress, (int)timeoutValue, Convert.ToInt32(setEndOnWrite), Convert.ToInt32(endOfStringCharacterUsedOnRead));

            this._sender = sender;

            // CommonImpl shares this handle and sender. Every property setter below forwards to
            // it, so it must exist before they run.
            this._commonImpl = new CommonImpl(_handle, sender, false);

            // The values already given to ibdev are stored again through CommonImpl. These setters
            // must stay after the line that creates _commonImpl; placed above it, they would throw
            // NullReferenceException.
            this.PrimaryAddress = primaryAddress;
            this.SecondaryAddress = secondaryAddress;
            this.IOTimeout = timeoutValue;
            this.SetEndOnWrite = setEndOnWrite;
            this.TerminateReadOnEndOfString = endOfStringCharacterUsedOnRead;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceImpl"/> class.
        /// </summary>
        /// <param name="boardNumber">The GPIB interface board number.</param>
        /// <param name="primaryAddress">The 7-bit GPIB primary address of the device.</param>
        /// <param name="secondaryAddress">The GPIB secondary address of the device.</param>
        /// <param name="timeoutValue">The timeout setting to be used for I/O operations with this device.</param>
        /// <param name="sender">The object on behalf of which any events will be raised.</param>
        public DeviceImpl(int boardNumber, byte primaryAddress, byte secondaryAddress, TimeoutValue timeoutValue, object sender)
            :
            this(boardNumber, primaryAddress, secondaryAddress, timeoutValue, DeviceImpl.defaultSetEndOnWrite, DeviceImpl.defaultEosCharUsedOnRead, sender)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceImpl"/> class.
        /// </summary>
        /// <param name="boardNumber">The GPIB interface board number.</param>
        /// <param name="primaryAddress">The 7-bit GPIB primary address of the device.</param>
        /// <param name="secondaryAddress">The GPIB secondary address of the device.</param>
        /// <param name="sender">The object on behalf of which any events will be raised.</param>
        public DeviceImpl(int boardNumber, byte primaryAddress, byte secondaryAddress, object sender)
            :
            this(boardNumber, primaryAddress, secondaryAddress, DeviceImpl.defaultTimeoutValue, sender)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceImpl"/> class.
        /// </summary>
        /// <param name="boardNumber">The GPIB interface board number.</param>
        /// <param name="primaryAddress">The 7-bit GPIB primary address of the device.</param>
        /// <param name="sender">The object on behalf of which any events will be raised.</param>
        public DeviceImpl(int boardNumber, byte primaryAddress, object sender)
            :
            this(boardNumber, primaryAddress, DeviceImpl.defaultSecondaryAddress, sender)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceImpl"/> class.
        /// </summary>
        /// <param name="boardNumber">The GPIB interface board number.</param>
        /// <param name="address">The GPIB primary address and secondary address of the device.</param>
        /// <param name="sender">The object on behalf of which any events will be raised.</param>
        public DeviceImpl(int boardNumber, Address address, object sender)
            :
            this(boardNumber, address.PrimaryAddress, address.SecondaryAddress, sender)
        {
        }

        /// <summary>
        /// A finalizer also runs when the constructor throws after the object was allocated, so
        /// Dispose must tolerate a partly built instance.
        /// </summary>
        ~DeviceImpl()
        {
            // Passing false keeps the finalizer from touching _handle, because the order in which
            // finalizers of related objects run is not guaranteed.
            Dispose(false);
        }

        #region Get/Set methods

        /// <summary>
        /// Gets or sets the size of the default buffer, in bytes, used during read operations and during CallbackTransferMode mode in Windows.
        /// </summary>
        public int DefaultBufferSize
        {
            get { return _commonImpl.DefaultBufferSize; }
            set { _commonImpl.DefaultBufferSize = value; }
        }

        /// <summary>
        /// Gets or sets the most recent status bits returned from a call to a GPIB function.
        /// </summary>
        /// <returns>
        /// Indicates the GPIB  driver's interpretation of what knowledge it has gained about the GPIB bus and the processes occurring on it during the most recent function call.
        /// </returns>
        public GpibStatusFlags LastStatus
        {
            // The status and count are whatever CommonImpl recorded from the most recent driver
            // call. Direct calls in this class go through CheckStatusAndThrow, which also hands
            // their status to CommonImpl.
            get { return _commonImpl.LastStatus; }
            set { _commonImpl.LastStatus = value; }
        }

        /// <summary>
        /// Gets the actual length of the data transferred by the most recent call to a GPIB function.
        /// </summary>
        public int LastCount
        {
            get { return _commonImpl.LastCount; }
            set { _commonImpl.LastCount = value; }
        }

        /// <summary>
        /// Gets or sets the 7-bit GPIB primary address of the device.
        /// </summary>
        /// <returns>
        /// Specifies the address of a device on the GPIB.
        /// </returns>
        public byte PrimaryAddress
        {
            get { return _commonImpl.PrimaryAddress; }
            set { _commonImpl.PrimaryAddress = value; }
        }

        /// <summary>
        /// Gets or sets the secondary GPIB address for the device.
        /// </summary>
        /// <returns>
        /// Specifies the secondary address of a device on the general-purpose interface bus.
        /// </returns>
        public byte SecondaryAddress
        {
            get { return _commonImpl.SecondaryAddress; }
            set { _commonImpl.SecondaryAddress = value; }
        }

        /// <summary>
        /// Gets or sets the I/O timeout setting for the device.
        /// </summary>
        public TimeoutValue IOTimeout
        {
            get { return _commonImpl.IOTimeout; }
            set { _commonImpl.IOTimeout = value; }
        }

        /// <summary>
        /// Gets or sets automatic end sending behavior (true or false).
        /// If true, the device will send EOI with the last byte of every write to the referenced GPIB device.
        /// </summary>
        public bool SetEndOnWrite
        {
            get { return _commonImpl.SetEndOnWrite; }
            set { _commonImpl.SetEndOnWrite = value; }
        }

        /// <summary>
        /// Gets or sets whether to send new addressing information (true or false) before every read and write.
        /// True specifies that the device will automatically readdress itself before each GPIB I/O operation.
        /// Setting this property to FALSE will disable readressing, which may improve performance in certain situations.
        /// </summary>
        public bool UseReaddressing
        {
            // The getter treats any nonzero option value as true. The setter always writes 1 or 0.
            get { return GetConfigurationOptionBoolean(DeviceConfigurationOptions.UseReaddressing); }
            set { SetConfigurationOption(DeviceConfigurationOptions.UseReaddressing, value); }
        }

        /// <summary>
        /// Gets or sets the method(true or false) to stop reading when the end of string is detected. Affects both Read and Write methods.
        /// True specifies that the device will terminate reads on the EOS Byte.
        /// </summary>
        public bool TerminateReadOnEndOfString
        {
            get { return _commonImpl.TerminateReadOnEndOfString; }
            set { _commonImpl.TerminateReadOnEndOfString = value; }
        }

        /// <summary>
        /// Gets or sets whether the device will set EOI (true or false) with EOS byte during writes.  True specifies to assert EIO with the EOS Byte.
        /// </summary>
        public bool SetEndOnEndOfString
        {
            get { return _commonImpl.SetEndOnEndOfString; }
            set { _commonImpl.SetEndOnEndOfString = value; }
        }

        /// <summary>
        /// Gets or sets whether the driver will compare all 8 bits of the EOS byte or just the lower 7 bits to detect the EOS condition.
        /// </summary>
        public EndOfStringComparison EndOfStringComparison
        {
            get { return _commonImpl.EndOfStringComparison; }
            set { _commonImpl.EndOfStringComparison = value; }
        }

        /// <summary>
        /// Gets or sets the EOS character to send or watch for on GPIB read &amp; writes. Has no effect unless setEndOnEndOfString or terminateReadOnEndOfString are true.
        /// </summary>
        public byte EndOfStringCharacter
        {
            get { return _commonImpl.EndOfStringCharacter; }
            set { _commonImpl.EndOfStringCharacter = value; }
        }

        /// <summary>
        /// Gets or sets the Serial Poll Response timeout for the device.
        /// </summary>
        public TimeoutValue SerialPollResponseTimeout
        {
            // The raw option value is cast straight to the enum. A value the enum does not define
            // still converts without error and only shows up as an unnamed number.
            get { return (TimeoutValue)GetConfigurationOption(DeviceConfigurationOptions.SerialPollResponseTimeout); }
            set { SetConfigurationOption(DeviceConfigurationOptions.SerialPollResponseTimeout, (int)value); }
        }

        /// <summary>
        /// Gets or sets whether the controller will automatically send the UNADDRESS command before each GPIB Read, Write or PassControl. Setting this property to true may work around certain devices ability to send or read commands based on their address.
        /// </summary>
        public bool UnaddressingEnabled
        {
            // The getter treats any nonzero option value as true. The setter always writes 1 or 0.
            get { return GetConfigurationOptionBoolean(DeviceConfigurationOptions.UnaddressingEnabled); }
            set { SetConfigurationOption(DeviceConfigurationOptions.UnaddressingEnabled, value); }
        }

        /// <summary>
        /// Gets the handle for this device
        /// </summary>
        public IntPtr Handle
        {
            // This exposes the raw driver handle value held by _handle. It is not wrapped or
            // reference counted here.
            get { return _handle.ToHandle(); }
        }

        #endregion Get/Set methods

        /// <summary>
        /// Gets or sets the object in which to marshal event callbacks.
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject
        {
            get { return _commonImpl.SynchronizingObject; }
            set { _commonImpl.SynchronizingObject = value; }
        }

        /// <summary>
        /// Gets or sets whether event callbacks should be marshaled to the UI thread using the synchronization object.
        /// </summary>
        public bool SynchronizeCallbacks
        {
            get { return _commonImpl.SynchronizeCallbacks; }
            set { _commonImpl.SynchronizeCallbacks = value; }
        }

        #region IDisposable Support

        /// <summary>
        /// Disposes of resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed
            // to avoid a second call.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Provides derived classes to dispose of resources.
        /// </summary>
        /// <param name="disposing">False if called from the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls, or a finalizer run after Dispose, do nothing once the flag
            // is set.
            if (!_disposed)
            {
                // The handle is released only on an explicit Dispose. The null check covers an
                // instance whose constructor never reached the ibdev assignment.
                if (disposing && _handle != null)
                {
                    _handle.Dispose();
                }

                _disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Returns a string that represents the DeviceImpl. The string will contain the DeviceImpl type, primary address, and access board.
        /// </summary>
        /// <returns>A formatted string.</returns>
        public override String ToString()
        {
            // GetType().Name reports the runtime type, so a derived class shows its own name. The
            // primary address is read back through CommonImpl, not from the constructor argument.
            return String.Format(DeviceImpl.ToStringText, this.GetType().Name, this.PrimaryAddress, this._boardNumber);
        }

        private void SetConfigurationOption(DeviceConfigurationOptions option, Int32 optionValue)
        {
            // The cast to int makes this call bind to the public int overload. Without it,
            // overload resolution picks this same method again and it recurses until the stack
            // overflows.
            SetConfigurationOption((int)option, optionValue);
        }

        private void SetConfigurationOption(DeviceConfigurationOptions option, bool optionValue)
        {
            // true becomes 1 and false becomes 0 before reaching the int-valued overload.
            SetConfigurationOption(option, Convert.ToInt32(optionValue));
        }

        /// <summary>
        /// Sets an ibconfig configurable option to the specified value.
        /// This method is provided for direct calling of the ibconfig function.  Use the specific property accessors when possible.
        /// </summary>
        /// <param name="option">Indicates an ibconfig configurable option to set.</param>
        /// <param name="optionValue">The new value for option.</param>
        public void SetConfigurationOption(int option, int optionValue)
        {
            _commonImpl.SetConfigurationOption(option, optionValue);
        }

        private Int32 GetConfigurationOption(DeviceConfigurationOptions option)
        {
            // The cast to int makes this call bind to the public int overload. Without it, the
            // call resolves back to this private method and recurses without end.
            return GetConfigurationOption((int)option);
        }

        private bool GetConfigurationOptionBoolean(DeviceConfigurationOptions option)
        {
            // Convert.ToBoolean maps 0 to false and every other value to true, so a stored 2 also
            // reads as true.
            Int32 optionValue = GetConfigurationOption(option);
            return Convert.ToBoolean(optionValue);
        }

        /// <summary>
        /// Gets the current value of the ibconfig parameter for this device.
        /// This method is provided for direct calling of the ibconfig function.  Use the specific property accessors when possible.
        /// </summary>
        /// <param name="option">The ibconfig parameter to return.</param>
        /// <returns>The value of the configuration option.</returns>
        public Int32 GetConfigurationOption(int option)
        {
            return _commonImpl.GetConfigurationOption(option);
        }

        #region Method Implementations

        /// <summary>
        /// Clear the device (send SDC message).
        /// </summary>
        public void Clear()
        {
            // Clear, PassControl, ParallelPollConfigure, SerialPoll and Trigger call the driver
            // directly on the handle and then check the returned status. The other operations are
            // left entirely to CommonImpl.
            CheckStatusAndThrow(GpibDll.ibclr(_handle));
        }

        /// <summary>
        /// Instruct the device to go to local from remote state.
        /// </summary>
        public void GoToLocal()
        {
            _commonImpl.GoToLocal();
        }

        /// <summary>
        /// Configures the device to call a function on a specified event.
        /// </summary>
        /// <param name="mask">The event that will trigger the callback.</param>
        /// <param name="notifyCallbackFunction">The delegate to call for event notification.</param>
        /// <param name="userData">User-specified data.</param>
        public void Notify(GpibStatusFlags mask, NotifyCallback notifyCallbackFunction, object userData)
        {
            _commonImpl.Notify(mask, notifyCallbackFunction, userData);
        }

        /// <summary>
        /// Reset this device.
        /// </summary>
        public void Reset()
        {
            _commonImpl.Reset();
        }

        /// <summary>
        /// Search for listening devices on a device.
        /// </summary>
        /// <param name="address">The primary address of a device.</param>
        /// <returns>True if listening device was found, otherwise False.</returns>
        public bool FindListener(Address address)
        {
            return _commonImpl.FindListener(address);
        }

        /// <summary>
        /// Pass control of GPIB to a device.
        /// </summary>
        public void PassControl()
        {
            // The status returned by ibpct goes through the same check as every other direct
            // driver call, so failures surface as the same exception type.
            CheckStatusAndThrow(GpibDll.ibpct(_handle));
        }

        /// <summary>
        /// Configure the device for Parallel Poll Response.
        /// </summary>
        /// <param name="parallelPollMessage">A 16-bit value representing the Parallel Poll message.</param>
        public void ParallelPollConfigure(int parallelPollMessage)
        {
            // The 16-bit message is passed to the driver unchanged. No range check happens here.
            CheckStatusAndThrow(GpibDll.ibppc(_handle, parallelPollMessage));
        }

        /// <summary>
        /// Read a byte-array from the device.
        /// </summary>
        /// <param name="count">The maximum number of bytes to read.</param>
        /// <returns>The bytes read.</returns>
        public byte[] ReadByteArray(int count)
        {
            return _commonImpl.ReadByteArray(count);
        }

        /// <summary>
        /// Read a byte-array from the device.
        /// </summary>
        /// <returns>The bytes read.</returns>
        public byte[] ReadByteArray()
        {
            return _commonImpl.ReadByteArray();
        }

        /// <summary>
        /// Read a string from the device.
        /// </summary>
        /// <param name="count">The maximum number of bytes to read.</param>
        /// <returns>The string read. </returns>
        public String ReadString(int count)
        {
            return _commonImpl.ReadString(count);
        }

        /// <summary>
        /// Read a string from the device.
        /// </summary>
        /// <returns>The string read. </returns>
        public String ReadString()
        {
            return _commonImpl.ReadString();
        }

        /// <summary>
        /// Begins an asynchronous read operation from the device.
        /// </summary>
        /// <returns>An IAsyncResult that references the asynchronous operation.</returns>
        /// <remarks>
        /// The <see cref="Device.EndReadByteArray"/> method should be called when the operation is complete.
        /// </remarks>
        public IAsyncResult BeginRead()
        {
            return _commonImpl.BeginRead();
        }

        /// <summary>
        /// Begins an asynchronous read operation from the device.
        /// </summary>
        /// <param name="count">The maximum number of bytes to read.</param>
        /// <returns>An IAsyncResult that references the asynchronous operation.</returns>
        /// <remarks>
        /// The <see cref="Device.EndReadString"/> method should be called when the operation is complete.
        /// </remarks>
        public IAsyncResult BeginRead(int count)
        {
            return _commonImpl.BeginRead(count);
        }

        /// <summary>
        /// Begins an asynchronous read from the device.
        /// </summary>
        /// <param name="callback">An <see cref="AsyncCallback"/> delegate to invoke upon completing the read operation.</param>
        /// <param name="state">An object containing state information.</param>
        /// <returns>An IAsyncResult that references the operation.</returns>
        /// <remarks>
        /// The specified callback delegate will be called when the operation is complete.  The <see cref="Device.EndReadByteArray"/> method
        /// should be called thereafter.
        /// </remarks>
        public IAsyncResult BeginRead(AsyncCallback callback, object state)
        {
            return _commonImpl.BeginRead(callback, state);
        }

        /// <summary>
        /// Begins an asynchronous read from the device.
        /// </summary>
        /// <param name="count">The maximum number of bytes to read.</param>
        /// <param name="callback">An <see cref="AsyncCallback"/> delegate to invoke upon completing the read operation.</param>
        /// <param name="state">An object containing state information.</param>
        /// <returns>An IAsyncResult that references the operation.</returns>
        /// <remarks>
        /// The specified callback delegate will be called when the operation is complete.  The <see cref="Device.EndReadString"/> method
        /// should be called thereafter.
        /// </remarks>
        public IAsyncResult BeginRead(int count, AsyncCallback callback, object state)
        {
            return _commonImpl.BeginRead(count, callback, state);
        }

        /// <summary>
        /// Completes an asynchronous read operation begun by the BeginRead method.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> returned from a call to the <see cref="Device.BeginRead"/> method.</param>
        /// <returns>The data read from the device.</returns>
        public byte[] EndReadByteArray(IAsyncResult asyncResult)
        {
            return _commonImpl.EndReadByteArray(asyncResult);
        }

        /// <summary>
        /// Completes an asynchronous read operation begun by the <see cref="Device.BeginRead(System.AsyncCallback,System.Object)"/> method.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> returned from a call to the <see cref="Device.BeginRead(System.AsyncCallback,System.Object)"/> method.</param>
        /// <returns>The data read from the device.</returns>
        public String EndReadString(IAsyncResult asyncResult)
        {
            return _commonImpl.EndReadString(asyncResult);
        }

        /// <summary>
        /// Reads data from the device and writes the output to the specified file.
        /// </summary>
        /// <param name="fileName">The fully-qualified name of the file to write to.</param>
        public void ReadToFile(string fileName)
        {
            _commonImpl.ReadToFile(fileName);
        }

        /// <summary>
        /// Perform a Parallel Poll on this device.
        /// </summary>
        /// <returns>A byte containing the Parallel Poll response.</returns>
        public byte ParallelPoll()
        {
            return _commonImpl.ParallelPoll();
        }

        /// <summary>
        /// Serial poll this device.
        /// </summary>
        /// <returns>The serial poll response byte.</returns>
        public byte SerialPoll()
        {
            byte SPRByte;
            // The response byte is returned only if the status check passes. On an error bit the
            // exception leaves the out value unused.
            CheckStatusAndThrow(GpibDll.ibrsp(_handle, out SPRByte));
            return SPRByte;
        }

        /// <summary>
        /// Abort current pending asynchronous I/O.
        /// </summary>
        public void AbortAsynchronousIO()
        {
            _commonImpl.AbortAsynchronousIO();
        }

        /// <summary>
        /// Trigger this device.
        /// </summary>
        public void Trigger()
        {
            CheckStatusAndThrow(GpibDll.ibtrg(_handle));
        }

        /// <summary>
        /// Waits for I/O to complete, or error.
        /// </summary>
        /// <param name="mask">Specifies for which status bit(s) the reference function should wait before returning.</param>
        public void Wait(GpibStatusFlags mask)
        {
            _commonImpl.Wait(mask);
        }

        /// <summary>
        /// Gets the current GPIB status bit vector (does not update status byte).
        /// </summary>
        /// <returns>Current status bits.</returns>
        public GpibStatusFlags GetCurrentStatus()
        {
            return _commonImpl.GetCurrentStatus();
        }

        /// <summary>
        /// Writes a byte-array to the device.
        /// </summary>
        /// <param name="data">The array of byte to write to the device.</param>
        public void Write(byte[] data)
        {
            _commonImpl.Write(data);
        }

        /// <summary>
        /// Write a string to this device.
        /// </summary>
        /// <param name="data">The string to write.</param>
        public void Write(String data)
        {
            _commonImpl.Write(data);
        }

        /// <summary>
        /// Begins an asynchronous write of byte-array to the device.
        /// </summary>
        /// <param name="data">The array of bytes to be written to the device.</param>
        /// <returns>An IAsyncResult that references the asynchronous write.</returns>
        /// <remarks>
        /// You can specify a <see cref="AsyncCallback"/> delegate to be called when the operation is complete using the <see cref="Device.BeginWrite(byte[],System.AsyncCallback,System.Object)"/>
        /// method.  The EndWrite method should be called to complete the asynchronous send.
        /// </remarks>
        public IAsyncResult BeginWrite(byte[] data)
        {
            return _commonImpl.BeginWrite(data);
        }

        /// <summary>
        /// Begins an asynchronous send of a string to the device.
        /// </summary>
        /// <param name="data">The string to be written to the device.</param>
        /// <returns>An IAsyncResult that references the asynchronous write.</returns>
        /// <remarks>
        /// You can specify a <see cref="AsyncCallback"/> delegate to be called when the operation is complete using the <see cref="Device.BeginWrite(string,System.AsyncCallback,System.Object)"/>
        /// method.  The <see cref="Device.EndWrite"/> method should be called to complete the asynchronous send.
        /// </remarks>
        public IAsyncResult BeginWrite(String data)
        {
            return _commonImpl.BeginWrite(data);
        }

        /// <summary>
        /// Begins an asynchronous write of a byte-array to the device.
        /// </summary>
        /// <param name="data">The array of bytes to be written to the device.</param>
        /// <param name="callback">An <see cref="AsyncCallback"/> delegate to invoke upon completing the send operation.</param>
        /// <param name="state">An object containing state information.</param>
        /// <returns>An IAsyncResult that references the asynchronous write.</returns>
        /// <remarks>
        /// The callback delegate will be called when the operation is complete.  The <see cref="Device.EndWrite(System.IAsyncResult)"/> method should
        /// be called to complete the asynchronous send.
        /// </remarks>
        public IAsyncResult BeginWrite(byte[] data, AsyncCallback callback, object state)
        {
            return _commonImpl.BeginWrite(data, callback, state);
        }

        /// <summary>
        /// Begins an asynchronous write of a string to the device.
        /// </summary>
        /// <param name="data">The string to be written to the device.</param>
        /// <param name="callback">An <see cref="AsyncCallback"/> delegate to invoke upon completing the send operation.</param>
        /// <param name="state">An object containing state information.</param>
        /// <returns>An IAsyncResult that references the asynchronous write.</returns>
        /// <remarks>
        /// The callback delegate will be called when the operation is complete.  The <see cref="Device.EndWrite(System.IAsyncResult)"/> method should
        /// be called to complete the asynchronous send.
        /// </remarks>
        public IAsyncResult BeginWrite(String data, AsyncCallback callback, object state)
        {
            return _commonImpl.BeginWrite(data, callback, state);
        }

        /// <summary>
        /// End an asynchronous write.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult object returned from a call to BeginWrite.</param>
        public void EndWrite(IAsyncResult asyncResult)
        {
            _commonImpl.EndWrite(asyncResult);
        }

        /// <summary>
        /// Writes data to the device from the specified file.
        /// </summary>
        /// <param name="fileName">The fully-qualified name of the file to write from.</param>
        public void WriteFromFile(string fileName)
        {
            _commonImpl.WriteFromFile(fileName);
        }

        #endregion Method Implementations

        #region Helper Methods

        /// <summary>
        /// Checks the status and throws an exception of type <see cref="BRASAREX2Exception"/> if the bit specified by the GPIB library's error <see cref="GpibDll.IbStateErrorValue"/> is set.
        /// </summary>
        /// <param name="status">The status flags.</param>
        internal void CheckStatusAndThrow(GpibStatusFlags status)
        {
            // All direct driver calls in this class route their status through CommonImpl. That
            // keeps the error test and exception type identical to the operations CommonImpl
            // performs itself.
            _commonImpl.CheckStatusAndThrow(status);
        }

        #endregion Helper Methods
    }
}
