using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using Microsoft.Win32.SafeHandles;
using System.Globalization;
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.BRAROLIN.Internal
{
    /// <summary>
    /// This class is the implementation behind the Board type.
    /// </summary>
    internal class BoardImpl : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// This constant represents an invalid address.
        /// </summary>
        private const short noAddress = -1;

        /// <summary>
        /// This constant represents a NI-488 value for maximum Listeners.
        /// </summary>
        private const int numListeners = 961;

        /// <summary>
        /// This constant represents a NI-488 value for a termination character.
        /// </summary>
        private const int stopEnd = 256;

        /// <summary>
        /// This constant represents a NI-488 value for the default Board index.
        /// </summary>
        private const int defaultBoardNum = 0;

        /// <summary>
        /// This constant represents a NI-488 value for a boolean TRUE.
        /// </summary>
        private const int intTrue = 1;

        /// <summary>
        /// This constant represents a NI-488 value for a boolean FALSE.
        /// </summary>
        private const int intFalse = 0;

        /// <summary>
        /// This constant represents a NI-488 value for a standard GPIB-ENET.
        /// </summary>
        private const int gpibEnetBoardType = 114;

        /// <summary>
        /// This constant represents a NI-488 value for a 100/100 GPIB-ENET.
        /// </summary>
        private const int gpibEnet100BoardType = 208;

        /// <summary>
        /// This constant represents the base name of a board. 
        /// </summary>
        private static readonly string gpibString = "GPIB";

        /// <summary>
        /// This constant represents the ToString format of Board.
        /// </summary>
        private static readonly string ToStringText = "{0}: PrimaryAddress={1}, SecondaryAddress={2}";
        private StringBuilder _resourceName;    // the name used to look up driver level Handle
        private int _boardIndex;                // below the surface Index
        private GpibHandle _handle;             // driver level Handle
        private CommonImpl _commonImpl;          // common object between Board and Device
        private bool _disposed;
        private object _sender;                 // this is the section of the driver the Board represents
        private double _currentDriverVersion;   // Driver Version

        /// <summary>
        /// This constructor is the same as calling Board(defaultGpibNumber) 
        /// where defaultGpibNumber is 0.
        /// </summary>
        public BoardImpl(object sender) : this(defaultBoardNum, sender) { }

        /// <summary>
        /// This constructor takes an Board index.
        /// </summary>
        public BoardImpl(int boardIndex, object sender)
        {
            _resourceName = new StringBuilder();
            _resourceName.Append(gpibString);
            _resourceName.Append(boardIndex);
            // The resource name is "GPIB" followed by the board index, so index 0 looks up
            // "GPIB0".
            _handle = GpibDll.ibfind(_resourceName.ToString());
            _boardIndex = boardIndex;
            _sender = sender;
            // _commonImpl must exist before the version query below, because CheckStatusAndThrow
            // forwards to it. The board passes true where a device would not.
            _commonImpl = new CommonImpl(_handle, sender, true);
            _currentDriverVersion = 0.0;

            StringBuilder versionString = new StringBuilder(16);

            // Obtain the Driver level version and save.  This is for version specific code
            CheckStatusAndThrow(GpibDll.ibexpert(_handle.ToHandle(), 3, null, versionString));
            Regex versionRegex = new Regex(@"^(\d\d)\.(\d\d)\.(\d\d)");
            // Only the first 8 characters are tested, which is the length of the "dd.dd.dd"
            // pattern anchored at the start. Anything after them in the driver's string is
            // ignored.
            Match match = versionRegex.Match(versionString.ToString(), 0, 8);
            if (match.Captures.Count > 0)
            {
                string versionSubString = match.Captures[0].Value;
                string[] versions = versionSubString.Split('.');
                if (versions.Length == 3)
                {
                    int majorVersion = int.Parse(versions[0]);
                    int minorVersion = int.Parse(versions[1]);
                    int minorVersion2 = int.Parse(versions[2]);
                    // Each field is two digits. The version is computed as major + (minor * 10 +
                    // minor2) / 100, so "01.02.03" becomes 1 + (20 + 3) / 100 = 1.23. If the text
                    // does not match, or does not split into three parts, _currentDriverVersion
                    // keeps the 0.0 set above.
                    _currentDriverVersion = majorVersion + (((minorVersion * 10) + minorVersion2) / 100.0);
                }
            }
        }

        /// <summary>
        /// This is the destructor to properly dispose of the resources.
        /// </summary>
        ~BoardImpl()
        {
            // The finalizer passes false so that the managed handle object is not touched during
            // finalization.
            Dispose(false);
        }

        /// <summary>
        /// This is the default buffer size that will be used.
        /// </summary>
        public int DefaultBufferSize
        {
            get { return _commonImpl.DefaultBufferSize; }
            set { _commonImpl.DefaultBufferSize = value; }
        }

        /// <summary>
        /// This is the last recorded status that was returned.
        /// </summary>
        public GpibStatusFlags LastStatus
        {
            get { return _commonImpl.LastStatus; }
            set { _commonImpl.LastStatus = value; }
        }

        /// <summary>
        /// This is the last recorded driver count that was returned.
        /// </summary>
        public int LastCount
        {
            get { return _commonImpl.LastCount; }
            set { _commonImpl.LastCount = value; }
        }

        /// <summary>
        /// This is the Device Primary Address.
        /// </summary>
        public byte PrimaryAddress
        {
            get { return _commonImpl.PrimaryAddress; }
            set { _commonImpl.PrimaryAddress = value; }
        }

        /// <summary>
        /// This is the Device Secondary Address.
        /// </summary>
        public byte SecondaryAddress
        {
            get { return _commonImpl.SecondaryAddress; }
            set { _commonImpl.SecondaryAddress = value; }
        }

        /// <summary>
        /// This is the maximum amount of time allowed to complete a 
        /// GPIB transfer.
        /// </summary>
        public TimeoutValue IOTimeout
        {
            get { return _commonImpl.IOTimeout; }
            set { _commonImpl.IOTimeout = value; }
        }

        /// <summary>
        /// This is the value depending on if the last byte is to be 
        /// sent with EOI.
        /// </summary>
        public bool SetEndOnWrite
        {
            get { return _commonImpl.SetEndOnWrite; }
            set { _commonImpl.SetEndOnWrite = value; }
        }

        /// <summary>
        /// This is used to read the "Parallel poll sensitivity" of the Board
        /// The "Parallel poll sensitivity" is the combination of the two below
        /// ParallelPollConfigurationMode modes.  Returns 3 if no constraints are make.
        /// </summary>
        public int ParallelPollConfiguration
        {
            // The option is read through the common implementation using the numeric value of the
            // enum member.
            get { return _commonImpl.GetConfigurationOption((int)BoardConfigurationOptions.ParallelPollConfiguration); }
            set { _commonImpl.SetConfigurationOption((int)BoardConfigurationOptions.ParallelPollConfiguration, value); }
        }

        /// <summary>
        /// This is used to reads the serial number of the board
        /// </summary>
        public int SerialNumber
        {
            // This is read only. There is no setter for the serial number option.
            get { return _commonImpl.GetConfigurationOption((int)BoardConfigurationOptions.SerialNumber); }
        }

        /// <summary>
        /// This is used to set the "UseAutomaticSerialPolling" option on or off for the Board
        /// </summary>
        public bool UseAutomaticSerialPolling
        {
            get { return GetConfigurationOptionBoolean(BoardConfigurationOptions.UseAutomaticSerialPolling); }
            set { SetConfigurationOption(BoardConfigurationOptions.UseAutomaticSerialPolling, value); }
        }

        /// <summary>
        /// This is used to set the "UseInterrupts" option on or off for the Board
        /// </summary>
        public bool UseInterrupts
        {
            get { return GetConfigurationOptionBoolean(BoardConfigurationOptions.UseInterrupts); }
            set { SetConfigurationOption(BoardConfigurationOptions.UseInterrupts, value); }
        }

        /// <summary>
        /// This gets the system controller state of the Board.
        /// </summary>
        public bool IsSystemController
        {
            get { return GetConfigurationOptionBoolean(BoardConfigurationOptions.IsSystemController); }
            set { SetConfigurationOption(BoardConfigurationOptions.IsSystemController, value); }
        }

        /// <summary>
        /// This is a read-only field that represents the state of the Board remote enable line of the GPIB bus
        /// </summary>
        public bool RemoteEnableLineAsserted
        {
            // This is read only here. The line is changed through SetRemoteEnableLine and
            // ClearRemoteEnableLine.
            get { return GetConfigurationOptionBoolean(BoardConfigurationOptions.RemoteEnableLineAsserted); }
        }

        /// <summary>
        /// This field determines if read is to stop when a termination character is detected
        /// </summary>
        public bool TerminateReadOnEndOfString
        {
            get { return _commonImpl.TerminateReadOnEndOfString; }
            set { _commonImpl.TerminateReadOnEndOfString = value; }
        }

        /// <summary>
        /// This is used to set the EOI line on data transfer automatically when a termination
        /// character is detected
        /// </summary>
        public bool SetEndOnEndOfString
        {
            get { return _commonImpl.SetEndOnEndOfString; }
            set { _commonImpl.SetEndOnEndOfString = value; }
        }

        /// <summary>
        /// This is used to to mask the EOS character from being compared and stopping the transfer.
        /// </summary>
        public EndOfStringComparison EndOfStringComparison
        {
            get { return _commonImpl.EndOfStringComparison; }
            set { _commonImpl.EndOfStringComparison = value; }
        }

        /// <summary>
        /// This is used to get or set the current value of the end of string termination character
        /// </summary>
        public byte EndOfStringCharacter
        {
            get { return _commonImpl.EndOfStringCharacter; }
            set { _commonImpl.EndOfStringCharacter = value; }
        }

        /// <summary>
        /// This is used to read or set the parallel poll mode. A constraint is set when called.
        /// </summary>
        public ParallelPollConfigurationMode ParallelPollConfigurationMode
        {
            // The driver's int is cast to the enum without a range check, so unknown values pass
            // through.
            get { return (ParallelPollConfigurationMode)_commonImpl.GetConfigurationOption((int)BoardConfigurationOptions.ParallelPollConfigurationMode); }

            set { _commonImpl.SetConfigurationOption((int)BoardConfigurationOptions.ParallelPollConfigurationMode, (int)value); }
        }

        /// <summary>
        /// This is used to read or set how edges are determined. Whether they are Rising or Falling
        /// </summary>
        public BusTimingType BusTiming
        {
            // The driver's int is cast to BusTimingType without validation.
            get { return (BusTimingType)_commonImpl.GetConfigurationOption((int)BoardConfigurationOptions.BusTiming); }
            set { _commonImpl.SetConfigurationOption((int)BoardConfigurationOptions.BusTiming, (int)value); }
        }

        /// <summary>
        /// This is used to read or set whether or not to use DMA.
        /// </summary>
        public bool UseDma
        {
            get { return GetConfigurationOptionBoolean(BoardConfigurationOptions.UseDma); }
            set { SetConfigurationOption(BoardConfigurationOptions.UseDma, value); }
        }

        /// <summary>
        /// This is used to read or set whether or not to the Board to enable local lockout 
        /// </summary>
        public bool EnableLocalLockout
        {
            get { return GetConfigurationOptionBoolean(BoardConfigurationOptions.EnableLocalLockout); }
            set { SetConfigurationOption(BoardConfigurationOptions.EnableLocalLockout, value); }
        }

        /// <summary>
        /// This is used to select the enabled timeout value during parallel polling.
        /// </summary>
        public ParallelPollTimeoutValue ParallelPollTimeoutValue
        {
            // The driver's int is cast to ParallelPollTimeoutValue without validation.
            get { return (ParallelPollTimeoutValue)_commonImpl.GetConfigurationOption((int)BoardConfigurationOptions.ParallelPollTimeoutValue); }
            set { _commonImpl.SetConfigurationOption((int)BoardConfigurationOptions.ParallelPollTimeoutValue, (int)value); }
        }

        /// <summary>
        /// This is used to read or set whether or not to use bit 8 as the eighth data bit
        /// when in 488.2 mode.
        /// </summary>
        public bool EndBitIsNormal
        {
            get { return GetConfigurationOptionBoolean(BoardConfigurationOptions.EndBitIsNormal); }
            set { SetConfigurationOption(BoardConfigurationOptions.EndBitIsNormal, value); }
        }

        /// <summary>
        /// This is used to read or set the transition speed of the High Speed 488 board.
        /// </summary>
        public int HS488CableLength
        {
            get { return _commonImpl.GetConfigurationOption((int)BoardConfigurationOptions.HS488CableLength); }
            set { _commonImpl.SetConfigurationOption((int)BoardConfigurationOptions.HS488CableLength, value); }
        }

        /// <summary>
        /// This is used to read or set whether or not to use the ist bit during parallel polling.
        /// </summary>
        public bool IstBitSet
        {
            get { return GetConfigurationOptionBoolean(BoardConfigurationOptions.IstBitSet); }
            set { SetConfigurationOption(BoardConfigurationOptions.IstBitSet, value); }
        }

        /// <summary>
        /// This is used to read or set the serial poll response byte to a new value.
        /// </summary>
        public byte SerialPollResponseByte
        {
            // This throws OverflowException through GetConfigurationOptionByte if the stored value
            // is not in 0–255.
            get { return GetConfigurationOptionByte(BoardConfigurationOptions.SerialPollResponseByte); }
            set { SetConfigurationOption(BoardConfigurationOptions.SerialPollResponseByte, value); }
        }

        /// <summary>
        /// Sets Listen-Only mode. In this mode, the board does not drive the bus in response to 
        /// any Receive or Transmit operations.
        /// </summary>
        public bool ListenOnlyMode
        {
            get { return GetConfigurationOptionBoolean(BoardConfigurationOptions.ListenOnlyMode); }
            set { SetConfigurationOption(BoardConfigurationOptions.ListenOnlyMode, value); }
        }

        /// <summary>
        /// This is the unmanaged handle to the underlying driver settings
        /// It can be used for advanced programming when functionality has not been wrapped.
        /// </summary>
        public IntPtr Handle
        {
            // This returns the raw pointer from _handle. It is owned by this instance and stops
            // being valid after Dispose.
            get { return _handle.ToHandle(); }
        }

        /// <summary>
        /// If the callback events will be synchronized on a separate thread this property will
        /// return the object used to synchronize the thread.
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject
        {
            get { return _commonImpl.SynchronizingObject; }
            set { _commonImpl.SynchronizingObject = value; }
        }

        /// <summary>
        /// If the object is used to synchronize callbacks, calling this method
        /// will determine if the callback is synchronized.  This method is also 
        /// useful for determining on which thread callback methods are being called.
        /// </summary>
        public bool SynchronizeCallbacks
        {
            get { return _commonImpl.SynchronizeCallbacks; }
            set { _commonImpl.SynchronizeCallbacks = value; }
        }

        #region Public Methods

        /// <summary>
        /// Releases all resources used by the current instance of the Board class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed after explicit disposal, so Dispose(false) does not run
            // later for this instance.
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Releases any resources associated with the current instance of the Board class.
        /// </summary>
        /// <param name="disposing">If this method has been explicitly called by the user.
        /// This will be false if this has been called from the destructor.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls, and a finalizer running after an explicit
            // Dispose, do nothing.
            if (!_disposed)
            {
                // The handle is disposed only on the explicit path. From the finalizer, _handle
                // may already have been finalized itself, so it is left alone. _disposed is still
                // set on both paths.
                if (disposing && (null != _handle))
                {
                    _handle.Dispose();
                }
                _disposed = true;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a String that represents the current Board.
        /// </summary>
        /// <returns>A String that represents the current Board.</returns>
        public override string ToString()
        {
            string text = string.Format(CultureInfo.InvariantCulture, ToStringText, GetType().Name, PrimaryAddress, _boardIndex);
            return text;
        }

        /// <summary>
        /// Sets the passed option on the appropriate device.
        /// The available options are enumerated by the type BoardConfigOption.
        /// </summary>
        /// <param name="option">The Device's configuration option to set.</param>
        /// <param name="optionValue">The new state for the configuration option.</param>
        /// 
        private void SetConfigurationOption(BoardConfigurationOptions option, int optionValue)
        {
            _commonImpl.SetConfigurationOption((int)option, optionValue);
        }

        /// <summary>
        /// Sets the passed option on the appropriate device.
        /// The available options are enumerated by the type BoardConfigOption.
        /// </summary>
        /// <param name="option">The Device's configuration option to set.</param>
        /// <param name="optionValue">The new state for the configuration option.</param>
        /// 
        private void SetConfigurationOption(BoardConfigurationOptions option, bool optionValue)
        {
            // Convert.ToInt32 maps true to 1 and false to 0, which match intTrue and intFalse.
            _commonImpl.SetConfigurationOption((int)option, Convert.ToInt32(optionValue));
        }

        /// <summary>
        /// Sets the passed option on the appropriate device.
        /// The available options are enumerated by the type BoardConfigOption.
        /// </summary>
        /// <param name="option">The Device's configuration option to set.</param>
        /// <param name="optionValue">The new value for the board's configuration option</param>
        /// 
        private void SetConfigurationOption(BoardConfigurationOptions option, byte optionValue)
        {
            // A byte always fits in int, so this widening never fails.
            _commonImpl.SetConfigurationOption((int)option, Convert.ToInt32(optionValue));
        }

        /// <summary>
        /// The public int overload passes the option number through unchecked, so options outside
        /// BoardConfigurationOptions can be set.
        /// </summary>
        public void SetConfigurationOption(int option, int optionValue)
        {
            _commonImpl.SetConfigurationOption(option, optionValue);
        }

        /// <summary>
        /// Gets the requested option for the appropriate device.
        /// The available options are enumerated by the type BoardConfigOption.
        /// </summary>
        /// <param name="option">The requested configuration option.</param>
        /// <returns>The configuration value for the requested configuration option.</returns>
        private int GetConfigurationOption(BoardConfigurationOptions option)
        {
            return _commonImpl.GetConfigurationOption((int)option);
        }

        /// <summary>
        /// The public int overload reads any option number. The extra cast to int has no effect.
        /// </summary>
        public int GetConfigurationOption(int option)
        {
            return _commonImpl.GetConfigurationOption((int)option);
        }

        /// <summary>
        /// Gets the requested option for the appropriate device.
        /// The available options are enumerated by the type BoardConfigOption.
        /// </summary>
        /// <param name="option">The requested configuration option.</param>
        /// <returns>The configuration value for the requested configuration option.</returns>
        private bool GetConfigurationOptionBoolean(BoardConfigurationOptions option)
        {
            // Convert.ToBoolean treats any nonzero option value as true, not only intTrue.
            int optionValue = _commonImpl.GetConfigurationOption((int)option);
            return Convert.ToBoolean(optionValue);
        }

        /// <summary>
        /// Gets the requested option for the appropriate device.
        /// The available options are enumerated by the type BoardConfigOption.
        /// </summary>
        /// <param name="option">The requested configuration option.</param>
        /// <returns>The configuration value for the requested configuration option.</returns>
        private byte GetConfigurationOptionByte(BoardConfigurationOptions option)
        {
            int optionValue = _commonImpl.GetConfigurationOption((int)option);
            // Convert.ToByte throws OverflowException if the driver returns a value outside 0–255.
            return Convert.ToByte(optionValue);
        }

        #endregion

        #region Board Methods

        /// <summary>
        /// This method actively takes control of the bus from the current controller.
        /// </summary>
        /// <param name="becomeControllerImmediately">
        /// Indicates to stop workin on the current command in order to take control,
        /// or to wait for the current command to execute before taking control.
        /// </param>
        public void BecomeActiveController(bool becomeControllerImmediately)
        {
            if (becomeControllerImmediately)
            {
                // The mapping is inverted: taking control immediately passes intFalse, and waiting
                // for the current command passes intTrue. Swapping the branches would reverse the
                // meaning of the parameter.
                CheckStatusAndThrow(GpibDll.ibcac(_handle.ToHandle(), intFalse));
            }
            else
            {
                CheckStatusAndThrow(GpibDll.ibcac(_handle.ToHandle(), intTrue));
            }
        }

        /// <summary>
        /// This function allows for writing a string of commands over the GPIB.
        /// </summary>
        /// <param name="commands">An array of bytes representing the commands passed to the board.</param>
        public void SendCommands(byte[] commands)
        {
            // The byte count comes from the common implementation, not from commands.Length.
            CheckStatusAndThrow(GpibDll.ibcmd(_handle.ToHandle(), commands, GetByteArrayCount(commands)));
        }

        /// <summary>
        /// This function allows for writing a string of commands over the GPIB.
        /// </summary>
        /// <param name="commands">A string representing the commands passed to the board.</param>
        public void SendCommands(string commands)
        {
            // The count comes from GetStringCount in the common implementation.
            CheckStatusAndThrow(GpibDll.ibcmd(_handle.ToHandle(), commands, GetStringCount(commands)));
        }

        /// <summary>
        /// This function initiates a write of a string of commands over the GPIB.
        /// It will return immediately while the commands are continuing to be executed.
        /// </summary>
        /// <param name="commands">An array of bytes representing the commands passed to the board.</param>
        /// <returns>An IAsyncResult that allows for the ending of the 
        /// command asynchronous call if invoked.</returns>
        public IAsyncResult BeginSendCommands(byte[] commands)
        {
            return BeginSendCommands(commands, null, null);
        }

        /// <summary>
        /// This function initiates a write of a string of commands over the GPIB.
        /// It will return immediately while the commands are continuing to be executed.
        /// </summary>
        /// <param name="commands">A string representing the commands passed to the board.</param>
        /// <returns>An IAsyncResult that allows for the ending of the 
        /// ASYNC call if invoked.</returns>
        public IAsyncResult BeginSendCommands(string commands)
        {
            return BeginSendCommands(commands, null, null);
        }

        /// <summary>
        /// This function initiates a write of a string of commands over the GPIB.
        /// It will return immediately while the commands are continuing to be executed.
        /// </summary>
        /// <param name="commands">An array of bytes representing the commands passed to the board.</param>
        /// <param name="callback">When complete, the required callback invokes the delegate to indicate completion.</param>
        /// <param name="state">The extra argument that will be passed to the EndSendCommands call.</param>
        /// <returns>An IAsyncResult that allows for the ending of the 
        /// ASYNC call if invoked.</returns>
        public IAsyncResult BeginSendCommands(byte[] commands, AsyncCallback callback, object state)
        {
            return _commonImpl.BeginSendCommands(commands, callback, state);
        }

        /// <summary>
        /// This function initiates a write of a string of commands over the GPIB.
        /// It will return immediately while the commands are continuing to be executed.
        /// </summary>
        /// <param name="commands">A string representing the commands passed to the board.</param>
        /// <param name="callback">When complete, the required callback invokes the delegate to indicate completion.</param>
        /// <param name="state">The extra argument that will be passed to the EndSendCommands call.</param>
        /// <returns>An IAsyncResult that allows for the ending of the 
        /// ASYNC call if invoked.</returns>
        public IAsyncResult BeginSendCommands(string commands, AsyncCallback callback, object state)
        {
            return _commonImpl.BeginSendCommands(commands, callback, state);
        }

        /// <summary>
        /// This function completes a previously initiated write command.
        /// It will block until the commands have completed.
        /// </summary>
        /// <param name="asyncResult"> which identifies a previous call to 
        /// BeginSendCommands.
        /// </param>
        public void EndSendCommands(IAsyncResult asyncResult)
        {
            _commonImpl.EndSendCommands(asyncResult);
        }

        /// <summary>
        /// This method takes the Board out of active control and to become a listener.
        ///</summary>
        ///<remarks>
        /// This method takes the Board out of active control and becomes a listener as soon as 
        /// all devices complete their current work.<br/>
        /// If shadowHandshake is TRUE, the Board reads data from the bus but does not 
        /// acknowledge its receipt, even if its previous state was synchronous.<br/>
        /// If shadowHandshake is FALSE, the Board is addressed to talk or listen following this call.<br/>
        /// The board goes off the bus immediately if the board was not the controller in charge and 
        /// did not have an asynchronous I/O operation in progress.
        /// </remarks>
        /// <param name="shadowHandshake">If you want the board to shadow handshake.</param>
        public void GoToStandby(bool shadowHandshake)
        {
            if (shadowHandshake)
            {
                // Unlike BecomeActiveController, this flag maps directly: true sends intTrue and
                // false sends intFalse.
                CheckStatusAndThrow(GpibDll.ibgts(_handle.ToHandle(), intTrue));
            }
            else
            {
                CheckStatusAndThrow(GpibDll.ibgts(_handle.ToHandle(), intFalse));
            }
        }

        /// <summary>
        /// This method coverts a time in millieseconds to a 
        /// close approximation in IOTime values.
        /// </summary>
        /// <param name="timeout">The time to approximate.</param>
        /// <returns></returns>
        private TimeoutValue ConvertTimeoutToIOTimeout(int timeout)
        {
            TimeoutValue value;

            if (timeout <= 0)
            {
                value = TimeoutValue.None;
            }
            else if (timeout > 0 && timeout <= 1)
            {
                value = TimeoutValue.T1ms;
            }
            else if (timeout > 1 && timeout <= 3)
            {
                value = TimeoutValue.T3ms;
            }
            else if (timeout > 3 && timeout <= 10)
            {
                value = TimeoutValue.T10ms;
            }
            else if (timeout > 10 && timeout <= 30)
            {
                value = TimeoutValue.T30ms;
            }
            else if (timeout > 30 && timeout <= 100)
            {
                value = TimeoutValue.T100ms;
            }
            else if (timeout > 100 && timeout <= 300)
            {
                value = TimeoutValue.T300ms;
            }
            else if (timeout > 300 && timeout <= 1000)
            {
                value = TimeoutValue.T1s;
            }
            else if (timeout > 1000 && timeout <= 10000)
            {
                value = TimeoutValue.T10s;
            }
            else if (timeout > 10000 && timeout <= 30000)
            {
                value = TimeoutValue.T3s;
            }
            else if (timeout > 30000 && timeout <= 100000)
            {
                value = TimeoutValue.T10s;
            }
            else if (timeout > 100000 && timeout <= 300000)
            {
                value = TimeoutValue.T30s;
            }
            else if (timeout > 300000 && timeout <= 1000000)
            {
                value = TimeoutValue.T100s;
            }
            else if (timeout > 1000000 && timeout <= 3000000)
            {
                value = TimeoutValue.T300s;
            }
            else
            {
                value = TimeoutValue.T1000s;
            }

            return value;
        }

        /// <summary>
        /// This function is used to obtain or release exclusive access 
        /// to the board. The first caller of this function will be the only code that can call GPIB functions.
        /// Another caller of this function will return an error unless it passes a different value for the 
        /// timeout parameter. If thetimeout value is exceeded the operation will return an error.
        /// Once you have exclusive access, you can call this method again with LCK set to zero to release the lock.
        /// You may also opt to release the lock with Ibonl(ud,0).
        /// </summary>
        /// <param name="AquireLock">                           if nonzero, acquire the lock. If zero, release the lock.</param>
        /// <param name="timeout">        maximum time to allow for function completion, 0 to return immediately.</param>
        public void CallLockFunction(int AquireLock, int timeout)
        {
            // The lock state and timeout are passed through to the driver unchanged. A driver
            // error status throws.
            CheckStatusAndThrow(GpibDll.iblck(_handle.ToHandle(), AquireLock, timeout, 0));
        }

        /// <summary>
        /// This method obtains exclusive access to the board.  The first caller of this method 
        /// will be the only code that can call NI-488.2 method functions.  Another caller of 
        /// this property will not be able to access the board until this board releases access or 
        /// the timeout expires.
        /// </summary>
        /// <param name="timeout">                             maximum time to allow for property completion, 0 to return immediately.</param>
        public void AquireInterfaceLock(int timeout)
        {
            // intTrue requests the lock.
            CallLockFunction(intTrue, timeout);
        }

        /// <summary>
        /// This method releases the exclusive access to the Board.
        /// </summary>
        public void ReleaseInterfaceLock()
        {
            // intFalse releases the lock. The timeout argument is a fixed value here, so callers
            // cannot choose it.
            CallLockFunction(intFalse, 555);
        }

        /// <summary>
        /// This method reads the current state of the GPIB bus control lines.
        /// </summary>
        /// <returns>The control line flags of the board</returns>
        public ControlLineFlags GetControlLines()
        {
            short lines;
            // The driver's line state is cast directly to ControlLineFlags, bit for bit.
            CheckStatusAndThrow(GpibDll.iblines(_handle.ToHandle(), out lines));

            // No bits are masked off, so any bit the driver sets shows up in the flags value.
            return (ControlLineFlags)lines;
        }

        /// <summary>
        /// This method determines if the specified Primary and Secondary addresses exist.
        /// </summary>
        /// <param name="address">The address of the device.</param>
        /// <returns>True if the supplied address exists.</returns>
        public bool FindListener(Address address)
        {
            return _commonImpl.FindListener(address);
        }

        /// <summary>
        /// This method results in the regaining of control of the local panels after a 
        /// Local Lockout command.
        /// </summary>
        /// <remarks>
        /// This method is use in whatever situation you want regained local control of 
        /// the local panels. After sending a command with a local lockout or all commands 
        /// with a local lockout, the local panel becomes locked so control can only occur 
        /// remotely.  Using this method regains control of the local panel without a reset of 
        /// local lockout; thus if more control instructions are sent to the device, the panel 
        /// will become locked again.
        /// </remarks>
        public void GoToLocal()
        {
            _commonImpl.GoToLocal();
        }

        /// <summary>
        /// This method registers a client method for an event which occurs 
        /// if any of the wake-up bits are true.
        /// </summary>
        /// <param name="mask">The mask to compare.</param>
        /// <param name="notifyCallbackFunction">The function to execute if a match is found.</param>
        /// <param name="userData">Some extra user defined data to be 
        /// passed to the event method.</param>
        public void Notify(GpibStatusFlags mask, NotifyCallback notifyCallbackFunction, object userData)
        {
            _commonImpl.Notify(mask, notifyCallbackFunction, userData);
        }

        /// <summary>
        /// Resets the Board to a default known state.
        /// </summary>
        /// <remarks>
        /// The state that is reset in order are the RenLine, then the Ifc, then stops an asynchronous
        /// operation. Sets Terminal Count to zero. The status bits are reset. This method elements of the 
        /// GPIB Handle without the need to close the handle.
        /// </remarks>
        public void Reset()
        {
            _commonImpl.Reset();
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to read from the GPIB bus.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <param name="count">The max number of bytes to read, must be a positive value.</param>
        /// <returns>The bytes that were read from the board.</returns>
        public byte[] ReadByteArray(int count)
        {
            return _commonImpl.ReadByteArray(count);
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to read from the GPIB bus.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <returns>The bytes that were read from the board.</returns>
        public byte[] ReadByteArray()
        {
            return _commonImpl.ReadByteArray();
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to read from the GPIB bus.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <param name="count">The max number of bytes to read, must be a positive value.</param>
        /// <returns>A string read from the board.</returns>
        public string ReadString(int count)
        {
            return _commonImpl.ReadString(count);
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to read from the GPIB bus.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <returns>A string read from the board.</returns>
        public string ReadString()
        {
            return _commonImpl.ReadString();
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to begin reading from the GPIB bus. 
        /// It will return immediately.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <returns>An IAsyncResult that allows for the ending of the Read call 
        /// when asynchronous is set.</returns>
        public IAsyncResult BeginRead()
        {
            return _commonImpl.BeginRead();
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to begin reading from the GPIB bus. 
        /// It will return immediately.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <param name="count">The max number of bytes to read, must be a positive value.</param>
        /// <returns>An IAsyncResult that allows for the ending of the Read call 
        /// when asynchronous is set.</returns>
        public IAsyncResult BeginRead(int count)
        {
            return _commonImpl.BeginRead(count);
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to begin reading from the GPIB bus. 
        /// It will return immediately.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <param name="callback">When complete, the required callback invokes the 
        /// delegate to indicate completion.</param>
        /// <param name="state">The extra argument that will be passed to the 
        /// EndReadByteArray call.</param>
        /// <returns>An IAsyncResult that allows for the ending of the Read call 
        /// when asynchronous is set.</returns>
        public IAsyncResult BeginRead(AsyncCallback callback, object state)
        {
            return _commonImpl.BeginRead(callback, state);
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to begin reading from the GPIB bus. 
        /// It will return immediately.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <param name="callback">When complete, the required callback invokes the 
        /// delegate to indicate completion.</param>
        /// <param name="state">The extra argument that will be 
        /// passed to the EndReadByteArray call.</param>
        /// <param name="count">                      The max number of bytes to read, must be a positive value.</param>
        /// <returns>An IAsyncResult that allows for the ending of the Read call 
        /// when asynchronous is set.</returns>
        public IAsyncResult BeginRead(int count, AsyncCallback callback, object state)
        {
            return _commonImpl.BeginRead(count, callback, state);
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to complete a previously 
        /// called BeginReadByteArray. It may return immediately if the asynchronous property is TRUE.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <param name="asyncResult"> which identifies a previous call to 
        /// BeginReadByteArray.</param>
        /// <returns>The bytes that were read from the board.</returns>
        public byte[] EndReadByteArray(IAsyncResult asyncResult)
        {
            return _commonImpl.EndReadByteArray(asyncResult);
        }

        /// <summary>
        /// This method is used to direct the GPIB Board to complete a previously 
        /// called BeginReadString. It may return immediately if the asynchronous property is TRUE.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <param name="asyncResult"> which identifies a previous call to 
        /// BeginReadByteArray.</param>
        /// <returns>The string that was read from the board.</returns>
        public string EndReadString(IAsyncResult asyncResult)
        {
            return _commonImpl.EndReadString(asyncResult);
        }

        /// <summary>
        /// This method reads data from the Board and writes the data to the specified file until either 
        /// termination is detected or MaxFileSize bytes have been transferred.<br/>
        /// Use this method only when the controller is acting as a listener.
        /// </summary>
        /// <param name="fileName">The name and path of the file to save data to.</param>
        public void ReadToFile(string fileName)
        {
            _commonImpl.ReadToFile(fileName);
        }

        /// <summary>
        /// This method causes the Board to send the IFC line asserted.
        /// </summary>
        /// <remarks>This method calls the System Device Clear command.</remarks>
        public void SendInterfaceClear()
        {
            CheckStatusAndThrow(GpibDll.ibsic(_handle.ToHandle()));
        }

        /// <summary>
        /// This method performs a parallel poll on all of the devices of the Board.
        /// </summary>
        /// <returns></returns>
        public byte ParallelPoll()
        {
            return _commonImpl.ParallelPoll();
        }

        /// <summary>
        /// This command asserts the remote enable line of the Board or a specified device channel.
        /// The remote enable line will be asserted globally for all devices.
        /// </summary>
        public void SetRemoteEnableLine()
        {
            // This uses the int overload with intTrue. The same option is read back by
            // RemoteEnableLineAsserted.
            SetConfigurationOption(BoardConfigurationOptions.RemoteEnableLineAsserted, intTrue);
        }

        /// <summary>
        /// This command unasserts the remote enable line of the Board or a specified device channel.
        /// The remote enable line will be unasserted globally for all devices
        /// </summary>
        public void ClearRemoteEnableLine()
        {
            // This clears the same option that SetRemoteEnableLine sets, passing intFalse.
            SetConfigurationOption(BoardConfigurationOptions.RemoteEnableLineAsserted, intFalse);
        }

        /// <summary>
        /// This method is used to abort asynchronous I/O transferring.
        /// </summary>
        /// <remarks>
        /// This method is used to end the access of the underlying resources.
        /// It is normally called when exiting a program, and ending the lifetime
        /// of the Board.
        /// </remarks>
        public void AbortAsynchronousIO()
        {
            _commonImpl.AbortAsynchronousIO();
        }

        /// <summary>
        /// This method suspends processing of code until a certain event occurs.
        /// </summary>
        /// <param name="mask">A bit mask to test wait events.</param>
        public void Wait(GpibStatusFlags mask)
        {
            _commonImpl.Wait(mask);
        }

        /// <summary>
        /// This method returns the current GPIB query status (error and EOS status) achievable using the device.
        /// There is no driver query function for the error status. DOn't use this method with a Board. 
        /// </summary>
        /// <returns></returns>
        public GpibStatusFlags GetCurrentStatus()
        {
            return _commonImpl.GetCurrentStatus();
        }

        /// <summary>
        /// This method is used to send data over the GPIB.
        /// </summary>
        /// <param name="data">The bytes to be sent to the Board.</param>
        public void Write(byte[] data)
        {
            _commonImpl.Write(data);
        }

        /// <summary>
        /// This method is used to send data over the GPIB.
        /// </summary>
        /// <param name="data">The string to be sent to the Board.</param>
        public void Write(string data)
        {
            _commonImpl.Write(data);
        }

        /// <summary>
        /// This method initiates a write of data over the GPIB. 
        /// It will return immediately while the all the data is continuing to 
        /// be written to the GPIB.
        /// </summary>
        /// <param name="data">The string to be sent to the board.</param>
        /// <returns>An IAsyncResult that allows for the ending of the Write 
        /// call if invoked.</returns>
        public IAsyncResult BeginWrite(byte[] data)
        {
            return BeginWrite(data, null, null);
        }

        /// <summary>
        /// This method initiates a write of data over the GPIB. It will return immediately while the all the data
        /// is continuing to be written to the GPIB.
        /// </summary>
        /// <param name="data">The string to be sent to the Board.</param>
        /// <returns>An IAsyncResult that allows for the ending of the Write call if invoked.</returns>
        public IAsyncResult BeginWrite(string data)
        {
            return BeginWrite(data, null, null);
        }

        /// <summary>
        /// This method initiates a write of data over the GPIB. It will return immediately while the 
        /// remaining data is continuing 
        /// to be written over the GPIB.
        /// </summary>
        /// <param name="data">The string to be sent to the Board.</param>
        /// <param name="callback">When complete, the required callback invokes the delegate to indicate 
        /// completion.</param>
        /// <param name="state">The extra argument that will be 
        /// passed to the EndWrite call.</param>
        /// <returns>An IAsyncResult that allows for the ending of the Write call if invoked.</returns>
        public IAsyncResult BeginWrite(byte[] data, AsyncCallback callback, object state)
        {
            return _commonImpl.BeginWrite(data, callback, state);
        }

        /// <summary>
        /// This method initiates a write of data over the GPIB. It will return immediately while the all the data is 
        /// continuing to 
        /// be written over the GPIB.
        /// </summary>
        /// <param name="data">The string to be sent to the Board.</param>
        /// <param name="callback">When complete, the required callback invokes the 
        /// delegate to indicate completion.</param>
        /// <param name="state">The extra argument that will be 
        /// passed to the EndWrite call.</param>
        /// <returns>An IAsyncResult that allows for the ending of the Write call if invoked.</returns>
        public IAsyncResult BeginWrite(string data, AsyncCallback callback, object state)
        {
            return _commonImpl.BeginWrite(data, callback, state);
        }

        /// <summary>
        /// This method completes a previously initiated write data.
        /// It will block until the data has completed being written.
        /// </summary>
        /// <param name="asyncResult"> which identifies a previous call to 
        /// BeginWrite.</param>
        public void EndWrite(IAsyncResult asyncResult)
        {
            _commonImpl.EndWrite(asyncResult);
        }

        /// <summary>
        /// This method reads data from a specified ASCII file and sends it to a GPIB Board or Device.
        /// </summary>
        /// <param name="fileName">The name and path of the file to read data from.</param>
        public void WriteFromFile(string fileName)
        {
            _commonImpl.WriteFromFile(fileName);
        }

        #endregion

        #region Board Advanced Methods

        /// <summary>
        /// This method performs a serial poll on all devices specified in the address list
        /// </summary>
        /// <param name="addressList">The list of devices to be polled.</param>
        /// <returns>The SerialPollFlags of each device specified in the address list.</returns>
        public SerialPollFlags[] SerialPoll(AddressCollection addressList)
        {
            short[] driverAddresses;
            // pollbuf has one slot per address and gets no terminator slot. addressList must not
            // be null, because Count is read before ToDriverAddresses runs. Each driver result is
            // cast to SerialPollFlags in list order.
            short[] pollbuf = new short[addressList.Count];

            driverAddresses = ToDriverAddresses(addressList);

            // Like the other 488.2 list and address calls below, this call identifies the board by
            // _boardIndex, not by _handle. Board settings and ib-level calls go through the handle
            // instead.
            CheckStatusAndThrow(GpibDll.AllSpoll(_boardIndex, driverAddresses, pollbuf));

            SerialPollFlags[] flags = new SerialPollFlags[addressList.Count];
            for (int i = 0; i < addressList.Count; i++)
            {
                flags[i] = (SerialPollFlags)pollbuf[i];
            }

            return flags;
        }

        /// <summary>
        /// This method returns the serial poll response byte for the specified Device.
        /// </summary>
        /// <param name="address">Primary and secondary addresses</param>
        /// <returns>The serial poll response byte for the specified Device.</returns>
        public short SerialPoll(Address address)
        {
            // A secondary address of 128 or more makes this conversion throw OverflowException.
            short drvAddress = ToDriverAddress(address);
            short pollbyte;

            // The status byte is returned without masking, as the raw short written by the driver.
            CheckStatusAndThrow(GpibDll.ReadStatusByte(_boardIndex, drvAddress, out pollbyte));

            return pollbyte;
        }

        /// <summary>
        /// This method will clear the specified Device List.
        /// </summary>
        /// <param name="address">The address of the list of Devices to clear.</param>
        public void Clear(Address address)
        {
            short drvAddress = ToDriverAddress(address);
            // A single converted address is passed, with no terminator.
            CheckStatusAndThrow(GpibDll.DevClear(_boardIndex, drvAddress));
        }

        /// <summary>
        /// This method will clear the specified Device List.
        /// </summary>
        /// <param name="addressList">The list of Devices to clear.</param>
        public void Clear(AddressCollection addressList)
        {
            // The driver receives the list with the noAddress terminator appended.
            short[] driverAddresses = ToDriverAddresses(addressList);
            CheckStatusAndThrow(GpibDll.DevClearList(_boardIndex, driverAddresses));
        }

        /// <summary>
        /// This method will clear all Devices.
        /// </summary>
        public void Clear()
        {
            // The single-address clear is reused with noAddress in place of a device address.
            CheckStatusAndThrow(GpibDll.DevClear(_boardIndex, noAddress));
        }

        /// <summary>
        /// This method releases Local Lockout and restores local controls on the supplied devices
        /// </summary>
        /// <param name="addressList">An list of devices to use.</param>
        public void EnableLocal(AddressCollection addressList)
        {
            // A null list becomes a terminator-only array rather than an exception.
            short[] driverAddresses = ToDriverAddresses(addressList);
            CheckStatusAndThrow(GpibDll.EnableLocal(_boardIndex, driverAddresses));
        }

        /// <summary>
        /// This method releases Local Lockouts and restores local controls on the devices specified
        /// </summary>
        /// <param name="address">An array of address structures containing information about the addresses of local devices.</param>
        public void EnableLocal(Address address)
        {
            // The single address is wrapped in a collection so that it goes through the same
            // terminator-adding path as the list overload.
            AddressCollection addressList = new AddressCollection();
            addressList.Add(address);
            EnableLocal(addressList);
        }

        /// <summary>
        /// This method releases Local Lockouts and restores local controls on the NON-Listeners of the IEEE 488 bus.
        /// </summary>
        public void EnableLocal()
        {
            short[] driverAddresses = new short[1];
            // This list holds only the terminator, the same array ToDriverAddresses returns for a
            // null collection.
            driverAddresses[0] = noAddress;
            CheckStatusAndThrow(GpibDll.EnableLocal(_boardIndex, driverAddresses));
        }

        /// <summary>
        /// This method places the Board in remote mode. Generally, you should call this command before you send other 
        /// commands over the GPIB.
        /// </summary>
        /// <param name="addressList">An list of devices to use.</param>
        public void EnableRemote(AddressCollection addressList)
        {
            // A null list becomes a terminator-only array.
            short[] driverAddresses = ToDriverAddresses(addressList);
            CheckStatusAndThrow(GpibDll.EnableRemote(_boardIndex, driverAddresses));
        }

        /// <summary>
        /// This method places the Device in remote mode. Specifically, the Remote Enable (REN) lines are switched on.
        /// </summary>
        /// <remarks>
        /// Generally, you should call this command before you send other commands over the GPIB.
        /// </remarks>
        /// <param name="address">The address of the device.</param>
        public void EnableRemote(Address address)
        {
            // This wraps the address so that ToDriverAddresses appends the noAddress terminator.
            AddressCollection addressList = new AddressCollection();
            addressList.Add(address);
            EnableRemote(addressList);
        }

        /// <summary>
        /// This method places all listeners on the bus in remote mode.
        /// </summary>
        /// <remarks>
        /// Generally, you should call this command before you send other commands over the GPIB.
        /// </remarks>
        public void EnableRemote()
        {
            short[] driverAddress = new short[1];
            // This is a terminator-only list, so the driver receives no device addresses before
            // noAddress.
            driverAddress[0] = noAddress;
            CheckStatusAndThrow(GpibDll.EnableRemote(_boardIndex, driverAddress));
        }

        /// <summary>
        /// This method finds all listening devices on the Board. Some devices cannot listen to their 
        /// own talking or may return error if they are addressed to listen and be I/O complete.
        /// </summary>
        /// <param name="addressList">The list of devices to find listeners on.</param>
        /// <param name="limit">The maximum number of devices to find.</param>
        /// <returns>The list of devices that passed the specified limit.</returns>
        public AddressCollection FindListeners(AddressCollection addressList, int limit)
        {
            if (null == addressList)
            {
                return FindListeners();
            }
            else
            {
                // A negative limit throws before the buffer is sized. A limit of 0 allocates an
                // empty result buffer.
                ErrorChecker.CheckForNegativeCountAndThrow(limit);
                short[] drvResult = new short[limit];

                short[] driverAddresses = ToDriverAddresses(addressList);

                // The limit is passed both as the result array size and as the driver limit, so
                // the two always agree.
                CheckStatusAndThrow(GpibDll.FindLstn(_boardIndex, driverAddresses, drvResult, limit));
                // FindLstn reports how many listeners it stored through the thread-local count,
                // which must be read on this thread right after the call and before any other
                // driver call. ToAddressCollection takes only that many entries from drvResult.
                return ToAddressCollection(drvResult, GpibDll.ThreadIbcnt());
            }
        }

        /// <summary>
        /// This method finds all listening devices on the Board. Some devices cannot listen to their 
        /// own talking or may return error if they are addressed to listen and be I/O complete.
        /// </summary>
        /// <param name="addressList">The list of devices to find listeners on.</param>
        /// <returns>The list of devices that passed the specified limit.</returns>
        public AddressCollection FindListeners(AddressCollection addressList)
        {
            if (null == addressList)
            {
                return FindListeners();
            }
            else
            {
                // Without a caller-supplied limit, the result buffer holds numListeners entries,
                // and the same value is passed to the driver as the limit.
                short[] drvResult = new short[numListeners];

                short[] driverAddresses = ToDriverAddresses(addressList);

                // The buffer length and the driver limit are the same constant, numListeners.
                CheckStatusAndThrow(GpibDll.FindLstn(_boardIndex, driverAddresses, drvResult, numListeners));
                // The count must be read right after FindLstn, before another driver call on this
                // thread can overwrite it.
                int count = GpibDll.ThreadIbcnt();

                return ToAddressCollection(drvResult, count);
            }
        }

        /// <summary>
        /// This method finds all listening devices on the Board. Some devices cannot listen to their 
        /// own talking or may return error if they are addressed to listen and be I/O complete.
        /// </summary>
        /// <returns>The list of devices that passed the specified limit.</returns>
        public AddressCollection FindListeners()
        {
            AddressCollection allTheListeners = new AddressCollection();
            // The scan covers primary addresses 0 through 30 inclusive, 31 candidates in all, each
            // with the default secondary address. The board itself can appear among the listeners
            // found, which is why the loop below removes it.
            for (int i = 0; i <= 30; i++)
            {
                Address address = new Address(Convert.ToByte(i));
                allTheListeners.Add(address);
            }

            AddressCollection listenersCollection = FindListeners(allTheListeners);

            // Cleanup - Remove from the list the master's address
            for (int i = listenersCollection.Count, j = 0; j < i; j++)
            {
                if ((listenersCollection[j].PrimaryAddress == PrimaryAddress)
                    &&
                    (listenersCollection[j].SecondaryAddress == SecondaryAddress)
                    )
                {
                    listenersCollection.RemoveAt(j);
                    j--;
                    i--;
                }
                else
                {
                    if ((listenersCollection[j].PrimaryAddress == PrimaryAddress)
                        && (0 == listenersCollection[j].SecondaryAddress))
                    {
                        listenersCollection.RemoveAt(j);
                        j--;
                        i--;
                    }
                }
            }
            return listenersCollection;
        }

        /// <summary>
        /// This method serial polls all devices in the address list until it finds one with the RQS bit set (0x40). 
        /// The primary advantage 
        /// of this function is that it is much faster than performing a parallel poll.
        /// </summary>
        /// <param name="addressList">The list of devices to examine for an RQS bit.</param>
        /// <param name="response">Will contain a response is a device has been found, 
        /// otherwise it will be 0.</param>
        /// <returns></returns>
        public void FindRqs(AddressCollection addressList, out short response)
        {
            short[] driverAddresses = ToDriverAddresses(addressList);
            // response is written by the driver and is only meaningful when no exception is
            // thrown.
            CheckStatusAndThrow(GpibDll.FindRQS(_boardIndex, driverAddresses, out response));
        }

        /// <summary>
        /// This method causes the Board to pass control to another device.
        /// </summary>
        /// <remarks>
        /// This method passes control to the specified device by putting the board in standby (not 
        /// addressed as talker or listeners), so that another device may take control.  Use this as an
        /// option.  The board will remain in charge of the bus until this method is invoked.
        /// </remarks>
        /// <param name="address">The address of the device to pass control of the board to.</param>
        public void PassControl(Address address)
        {
            short drvAddress = ToDriverAddress(address);
            // The target address is converted with ToDriverAddress, so a secondary address of 128
            // or more throws before the call.
            CheckStatusAndThrow(GpibDll.PassControl(_boardIndex, drvAddress));
        }

        /// <summary>
        /// This method updates the parallel poll configuration of the specified Device. The Device must 
        /// respond to parallel polls.
        /// </summary>
        /// <param name="address">The address of the device to configure.</param>
        /// <param name="dataLine">The data line that the device should reside on. Legal values are in the ranges: 1-8.</param>
        /// <param name="lineSense">Indicates if the device should place the response byte 
        /// on the low state or high state.</param>
        public void ParallelPollConfigure(Address address, int dataLine, int lineSense)
        {
            short drvAddress = ToDriverAddress(address);
            // dataLine and lineSense are passed to the driver without checking here.
            CheckStatusAndThrow(GpibDll.PPollConfig(_boardIndex, drvAddress, dataLine, lineSense));
        }

        /// <summary>
        /// This method disables parallel polling game for the supplied Device.
        /// </summary>
        /// <param name="addressList">The list of device addresses to use.</param>
        public void ParallelPollUnconfigure(AddressCollection addressList)
        {
            short[] driverAddresses = ToDriverAddresses(addressList);
            CheckStatusAndThrow(GpibDll.PPollUnConfig(_boardIndex, driverAddresses));
        }

        /// <summary>
        /// This method disables parallel polling game for the supplied Device.
        /// </summary>
        /// <param name="address">The address of the device to use.</param>
        public void ParallelPollUnconfigure(Address address)
        {
            // This wraps the address so that the list overload builds the terminated driver array.
            AddressCollection addressList = new AddressCollection();
            addressList.Add(address);
            ParallelPollUnconfigure(addressList);
        }

        /// <summary>
        /// Disables parallel polling for NON-Listeners
        /// </summary>
        public void ParallelPollUnconfigure()
        {
            // This is a terminator-only list built directly, matching what ToDriverAddresses
            // produces for null.
            short[] driverAddress = new short[1];
            driverAddress[0] = noAddress;
            CheckStatusAndThrow(GpibDll.PPollUnConfig(_boardIndex, driverAddress));
        }

        /// <summary>
        /// This method directs the Board to read and store an incoming message as a string.
        /// </summary>
        /// <param name="count">The max byte count of the expected response.</param>
        /// <param name="terminationByte">The expected unique newline character 
        /// for verification of the response.</param>
        /// <returns>The response message.</returns>
        public string ReadString(int count, int terminationByte)
        {
            ErrorChecker.CheckForNegativeCountAndThrow(count);
            // count is used as both the StringBuilder capacity and the maximum the driver may
            // write. A negative count is rejected by the check above.
            StringBuilder drvResult = new StringBuilder(count);

            int reasCount = 0;
            // termination is handled by the driver, and the count afterwards tells how many
            // characters are valid.
            CheckStatusAndThrow(GpibDll.RcvRespMsg(_boardIndex, drvResult, count, terminationByte));

            reasCount = GpibDll.ThreadIbcnt();
            // The StringBuilder was created with capacity count only. The driver fills it, and the
            // thread-local count then says how many characters are valid. Remove drops everything
            // past that count, so the result length equals what the driver reported.
            return drvResult.Remove(reasCount, drvResult.Length - reasCount).ToString();
        }

        /// <summary>
        /// This method directs the Board to read and store an incoming message as a string.
        /// </summary>
        /// <param name="count">The max byte count of the expected response.</param>
        /// <param name="terminationByte">
        /// The expected unique newline character for verification of the response.
        /// </param>
        /// <returns>The response message.</returns>
        public byte[] ReadByteArray(int count, int terminationByte)
        {
            ErrorChecker.CheckForNegativeCountAndThrow(count);
            byte[] drvResult = new byte[count];

            int reasCount = 0;
            // Bytes past the driver's count are left as zero in drvResult and are trimmed below.
            CheckStatusAndThrow(GpibDll.RcvRespMsg(_boardIndex, drvResult, count, terminationByte));

            reasCount = GpibDll.ThreadIbcnt();

            // When fewer bytes arrived than the buffer holds, the valid prefix is copied into an
            // exact-length array so callers never see trailing zero padding. When the buffer was
            // filled completely, it is returned as is. For example, count 100 with 12 bytes
            // received returns a 12-byte array.
            if (reasCount != drvResult.Length)
            {
                byte[] shortArray = new byte[reasCount];

                Array.Copy(drvResult, shortArray, reasCount);
                return shortArray;
            }
            else
            {
                return drvResult;
            }
        }

        /// <summary>
        /// This method directs the device to read data into the buffer. if the device is currently addressed as a Talker
        /// </summary>
        /// <param name="address">Primary and Secondary addresses of one device to be addressed as talker.</param>
        /// <param name="count">The size of the buffer, number of bytes to read.</param>
        /// <param name="terminationByte">Read rermination condition.</param>
        /// <returns></returns>
        public string ReadString(Address address, int count, int terminationByte)
        {
            ErrorChecker.CheckForNegativeCountAndThrow(count);
            short drvAddress;
            StringBuilder drvResult = new StringBuilder(count);

            drvAddress = ToDriverAddress(address);

            int reasCount = 0;
            // Receive addresses the talker itself and fills drvResult up to count.
            CheckStatusAndThrow(GpibDll.Receive(_boardIndex, drvAddress, drvResult, count, terminationByte));

            reasCount = GpibDll.ThreadIbcnt();
            // The valid length comes from the thread-local count after Receive. The string is cut
            // to that many characters.
            return drvResult.Remove(reasCount, drvResult.Length - reasCount).ToString();
        }

        /// <summary>
        /// This method directs the device to read data into the buffer. If the device is currently addressed as a Talker
        /// </summary>
        /// <param name="address">Primary and Secondary addresses of one device to be addressed as talker.</param>
        /// <param name="terminationByte">Read termination condition.</param>
        /// <returns>The response message as a string.</returns>
        public string ReadString(Address address, int terminationByte)
        {
            // The read length comes from DefaultBufferSize, so changing that property changes how
            // much this overload can return.
            return ReadString(address, this.DefaultBufferSize, terminationByte);
        }

        /// <summary>
        /// This method directs the device to read data into the buffer. If the device is currently addressed as a Talker
        /// </summary>
        /// <param name="address">Primary and Secondary addresses of one device to be addressed as talker.</param>
        /// <returns>The response message as a string.</returns>
        public string ReadString(Address address)
        {
            // The termination value 256 is the same value as stopEnd. The buffer size comes from
            // DefaultBufferSize, through the overload below.
            return ReadString(address, 256);
        }

        /// <summary>
        /// This method directs the device to read data into the buffer. if the device is currently addressed as a Talker
        /// </summary>
        /// <param name="address">Primary and Secondary addresses of one 
        /// device to be addressed as talker.</param>
        /// <param name="count">The size of the buffer, number of bytes to read.</param>
        /// <param name="terminationByte">Read rermination condition.</param>
        /// <returns></returns>
        public byte[] ReadByteArray(Address address, int count, int terminationByte)
        {
            ErrorChecker.CheckForNegativeCountAndThrow(count);
            byte[] drvResult = new byte[count];
            int reasCount = 0;

            short drvAddress = ToDriverAddress(address);
            // The device address is converted before the call, so an address overflow throws
            // before any bus traffic.
            CheckStatusAndThrow(GpibDll.Receive(_boardIndex, drvAddress, drvResult, count, terminationByte));

            reasCount = GpibDll.ThreadIbcnt();

            // This is the same trimming as the board-level read. The result is cut to the driver's
            // thread-local count, or the full buffer is returned when that count equals count.
            if (reasCount != drvResult.Length)
            {
                byte[] shortArray = new byte[reasCount];

                Array.Copy(drvResult, shortArray, reasCount);
                return shortArray;
            }
            else
            {
                return drvResult;
            }
        }

        /// <summary>
        /// This method directs the device to read data into the buffer. if the device is currently addressed as a Talker
        /// </summary>
        /// <param name="address">Primary and Secondary addresses of one 
        /// device to be addressed as talker.</param>
        /// <param name="terminationByte">Read rermination condition.</param>
        /// <returns></returns>
        public byte[] ReadByteArray(Address address, int terminationByte)
        {
            // The maximum length is DefaultBufferSize, which is shared with the common
            // implementation.
            return ReadByteArray(address, this.DefaultBufferSize, terminationByte);
        }

        /// <summary>
        /// This method directs the device to read data into the buffer. if the device is currently addressed as a Talker
        /// </summary>
        /// <param name="address">Primary and Secondary addresses of 
        /// one device to be addressed as talker.</param>
        /// <returns></returns>
        public byte[] ReadByteArray(Address address)
        {
            // This passes the same termination value, 256, as ReadString(Address), equal to
            // stopEnd. The buffer is sized from DefaultBufferSize.
            return ReadByteArray(address, 256);
        }

        /// <summary>
        /// This method configures the Device for subsequent device reads.
        /// </summary>
        /// <param name="address">The address of the device to configure a read for.</param>
        public void ConfigureRead(Address address)
        {
            short drvAddress = ToDriverAddress(address);
            // The device is addressed for a later read, so a following data read has a talker.
            CheckStatusAndThrow(GpibDll.ReceiveSetup(_boardIndex, drvAddress));
        }

        /// <summary>
        /// This method returns the Board and devices to a known INACTIVE state. 
        /// </summary>
        /// <param name="addressList">A list of devices to reset.</param>
        public void ResetSystem(AddressCollection addressList)
        {
            short[] driverAddresses = ToDriverAddresses(addressList);
            // The reset list is terminated by noAddress.
            CheckStatusAndThrow(GpibDll.ResetSys(_boardIndex, driverAddresses));
        }

        /// <summary>
        /// This method writes a string to the GPIB bus to a specified device.
        /// </summary>
        /// <remarks>
        /// Due to intended and unintended results that may occur using different 
        /// languages and different cultures, always use an invariant culture when passing an address, or
        /// cast the address to an address for a more definate result.
        /// </remarks>
        /// <example>
        /// These two following methods are equal for all intents and purposes:
        /// Write((Address)1, "*IDN?");
        /// Write(1, "*IDN?");
        /// <example>
        /// <param name="data">A string representing what to send.</param>
        /// <param name="address">The address of the device to write the data to.</param>
        /// <param name="terminationMode">The termination mode to use at the end of the message.</param>
        public void Write(Address address, string data, DataTerminationMode terminationMode)
        {
            short drvAddress = ToDriverAddress(address);
            // The length comes from GetStringCount, not data.Length, so the common implementation
            // decides how much of data is sent.
            CheckStatusAndThrow(GpibDll.Send(_boardIndex, drvAddress, data, GetStringCount(data), (int)terminationMode));
        }

        /// <summary>
        /// This method writes a message to the device, with EOI set on the end of the message.
        /// </summary>
        /// <remarks>
        /// Due to intended and unintended results that may occur using different 
        /// languages and different cultures, always use an invariant culture when passing an address, or
        /// cast the address to an address for a more definate result.
        /// </remarks>
        /// <example>
        /// These two following methods are equal for all intents and purposes:
        /// Write((Address)1, "*IDN?");
        /// Write(1, "*IDN?");
        /// <example>
        /// <param name="address">The address of the device to write the data to.</param>
        /// <param name="data">A string representing what to send.</param>
        public void Write(Address address, string data)
        {
            // EOI is set on the last byte by default, using DataTerminationMode.SetEnd.
            Write(address, data, DataTerminationMode.SetEnd);
        }

        /// <summary>
        /// This method sends a message to a specified device.
        /// </summary>
        /// <param name="data">A byte representing what to send.</param>
        /// <param name="address">The address of the device to send the data to.</param>
        /// <param name="terminationMode">The termination mode to use at the end of the message.</param>
        public void Write(Address address, byte[] data, DataTerminationMode terminationMode)
        {
            short drvAddress = ToDriverAddress(address);
            // The length comes from GetByteArrayCount, which belongs to the common implementation.
            CheckStatusAndThrow(GpibDll.Send(_boardIndex, drvAddress, data, GetByteArrayCount(data), (int)terminationMode));
        }

        /// <summary>
        /// This method sends a message to a specified device, with EOI set on the end of the message.
        /// </summary>
        /// <param name="address">The address of the device to send the data to.</param>
        /// <param name="data">A byte representing what to send.</param>
        public void Write(Address address, byte[] data)
        {
            // The default termination is SetEnd, the same as the string overload.
            Write(address, data, DataTerminationMode.SetEnd);
        }

        /// <summary>
        /// This method writes a string without any preceding addressing information.
        /// </summary>
        /// <param name="data">A string representing what to send.</param>
        /// <param name="terminationMode">The termination mode to use at the end of the message.</param>
        public void Write(string data, DataTerminationMode terminationMode)
        {
            // No addressing is sent, so listeners must already be addressed, for example with
            // ConfigureWrite.
            CheckStatusAndThrow(GpibDll.SendDataBytes(_boardIndex, data, GetStringCount(data), (int)terminationMode));
        }

        /// <summary>
        /// This method sends a message to the device, with EOI set on the end of the message.
        /// </summary>
        /// <param name="data">A string representing what to send.</param>
        /// <param name="terminationMode">The termination mode to use at the end of the message.</param>
        public void Write(byte[] data, DataTerminationMode terminationMode)
        {
            CheckStatusAndThrow(GpibDll.SendDataBytes(_boardIndex, data, GetByteArrayCount(data), (int)terminationMode));
        }

        /// <summary>
        /// This method writes a message to the specified addresses
        /// </summary>
        /// <param name="addressList">A list of device addresses to send to.</param>
        /// <param name="data">A string representing what to send.</param>
        /// <param name="terminationMode">The termination mode to use at the end of the message.</param>
        public void Write(AddressCollection addressList, string data, DataTerminationMode terminationMode)
        {
            short[] drvAddresses = ToDriverAddresses(addressList);
            // SendList receives the noAddress-terminated array produced by ToDriverAddresses.
            CheckStatusAndThrow(GpibDll.SendList(_boardIndex, drvAddresses, data, GetStringCount(data), (int)terminationMode));
        }

        /// <summary>
        /// This method writes a message to the specified addresses without any extra 
        /// termination characters at the end.
        /// The method will set the EOI on it's own.
        /// </summary>
        /// <param name="addressList">A list of device addresses to send to.</param>
        /// <param name="data">A string representing what to send.</param>
        public void Write(AddressCollection addressList, string data)
        {
            // The default termination for list writes is SetEnd.
            this.Write(addressList, data, DataTerminationMode.SetEnd);
        }

        /// <summary>
        /// This method writes a message to the specified addresses
        /// </summary>
        /// <param name="addressList">A list of device addresses to send to.</param>
        /// <param name="data">A byte representing what to send.</param>
        /// <param name="terminationMode">The termination mode to use at the end of the message.</param>
        public void Write(AddressCollection addressList, byte[] data, DataTerminationMode terminationMode)
        {
            short[] drvAddrCollection = ToDriverAddresses(addressList);

            // The address array is terminated by noAddress before it is passed to SendList.
            CheckStatusAndThrow(GpibDll.SendList(_boardIndex, drvAddrCollection, data, GetByteArrayCount(data), (int)terminationMode));
        }

        /// <summary>
        /// This method writes a message to the specified addresses, with EOI set on the end of the message.
        /// </summary>
        /// <param name="addressList">A list of device addresses to send to.</param>
        /// <param name="data">A byte representing what to send.</param>
        public void Write(AddressCollection addressList, byte[] data)
        {
            // The default termination for list writes is SetEnd.
            this.Write(addressList, data, DataTerminationMode.SetEnd);
        }

        /// <summary>
        /// This method causes the Board to send a Local Lockout to all Devices.
        /// </summary>
        public void SendLocalLockout()
        {
            // This call has no address argument and acts through the board index only.
            CheckStatusAndThrow(GpibDll.SendLLO(_boardIndex));
        }

        /// <summary>
        /// This method directs the Board to address a device as a listener.
        /// </summary>
        /// <param name="address">The address of the device to make a listener.</param>
        public void ConfigureWrite(Address address)
        {
            // A single listener goes through the list path, so SendSetup always receives a
            // terminated array.
            AddressCollection apac = new AddressCollection();
            apac.Add(address);
            ConfigureWrite(apac);
        }

        /// <summary>
        /// This method directs the Board to address a devices as listeners.
        /// </summary>
        /// <param name="addressList">The list of devices to make listeners.</param>
        public void ConfigureWrite(AddressCollection addressList)
        {
            short[] driverAddresses = ToDriverAddresses(addressList);
            // The driver receives the terminated listener list.
            CheckStatusAndThrow(GpibDll.SendSetup(_boardIndex, driverAddresses));
        }

        /// <summary>
        /// This method sends the GPIB sequence needed to put Devices into Remote With Lockout State.
        /// </summary>
        /// <param name="addressList">The devices to put into this mode.</param>
        public void SetRemoteWithLockout(AddressCollection addressList)
        {
            short[] driverAddresses = ToDriverAddresses(addressList);
            // The driver receives the terminated list of devices to lock.
            CheckStatusAndThrow(GpibDll.SetRWLS(_boardIndex, driverAddresses));
        }

        /// <summary>
        /// This method sends the GPIB sequence needed to put Devices into Remote With Lockout State.
        /// </summary>
        /// <param name="address">The device to put into this mode.</param>
        public void SetRemoteWithLockout(Address address)
        {
            // This wraps the address for the list overload, which adds the terminator.
            AddressCollection addressList = new AddressCollection();
            addressList.Add(address);
            SetRemoteWithLockout(addressList);
        }

        /// <summary>
        /// This method checks to see if a service request is asserted by the board.
        /// </summary>
        /// <returns>Returns true if a service request is asserted.</returns>
        public bool CheckForSrq()
        {
            short result;
            CheckStatusAndThrow(GpibDll.TestSRQ(_boardIndex, out result));
            // Any nonzero driver result is reported as true.
            return Convert.ToBoolean(result);
        }

        /// <summary>
        /// This method performs a bus device test for the supplied device.
        /// </summary>
        /// <param name="address">The address of the device to test.</param>
        /// <returns>Returns true if the supplied device is found.</returns>
        public bool TestSystem(Address address)
        {
            // The address is wrapped and only the first result is returned. It is false whenever
            // the driver's first entry is -1 or nonzero.
            AddressCollection alist = new AddressCollection();
            alist.Add(address);

            return TestSystem(alist)[0];
        }

        /// <summary>
        /// This method performs a bus device test on the specified list of devices.
        /// </summary>
        /// <param name="addressList">The list of devices to test.</param>
        /// <returns>Returns a collection of booleans with ordinals matching the respected 
        /// address list ordinals.</returns>
        public bool[] TestSystem(AddressCollection addressList)
        {
            // addressList must not be null, because Count is read before ToDriverAddresses could
            // substitute its terminator-only list. The result has the same length and order as
            // addressList.
            bool[] boolResults = new bool[addressList.Count];
            short[] drvResults;

            drvResults = TestSystemForDeviceInformation(addressList);

            // The loop stops at the first -1 entry or at the end of the driver array, whichever
            // comes first. Slots from that point on keep the default false. A 0 result maps to
            // true, and any other value maps to false.
            for (int i = 0; i < drvResults.Length && -1 != drvResults[i]; i++)
            {
                boolResults[i] = (drvResults[i] == 0);
            }

            return boolResults;
        }

        /// <summary>
        /// This method performs a GPIB device test on the passed list of addresses.
        /// </summary>
        /// <param name="addressList">The supplied list of addresses to test.</param>
        /// <returns>An array of integers representing the device information 
        /// of the specified devices.</returns>
        public short[] TestSystemForDeviceInformation(AddressCollection addressList)
        {
            // One result slot per address, with no terminator slot. The address array built below
            // is one entry longer because it ends with noAddress.
            short[] drvResults = new short[addressList.Count];
            short[] driverAddresses = ToDriverAddresses(addressList);
            // The driver writes one result per address into drvResults in list order.
            CheckStatusAndThrow(GpibDll.TestSys(_boardIndex, driverAddresses, drvResults));
            return drvResults;
        }

        /// <summary>
        /// This method sends a Group Execute Trigger (GET) command to all the devices that are
        /// listeners and have subscribed to the Group Trigger Protocall.
        /// </summary>
        public void Trigger()
        {
            // noAddress (-1) is passed as a single address instead of a list. The same value ends
            // every list built by ToDriverAddresses.
            short address = noAddress;
            CheckStatusAndThrow(GpibDll.Trigger(_boardIndex, address));
        }

        /// <summary>
        /// This method sends a Group Execute Trigger (GET) command to the specified device.
        /// </summary>
        /// <param name="address">The device to send the command to.</param>
        public void Trigger(Address address)
        {
            short drvAddress = ToDriverAddress(address);
            // A single converted address is passed, not a list.
            CheckStatusAndThrow(GpibDll.Trigger(_boardIndex, drvAddress));
        }

        /// <summary>
        /// This method sends a Group Execute Trigger (GET) command to only the devices in the addressList 
        /// that are currently listeners.
        /// </summary>
        /// <param name="addressList">The supplied list of addresses to test.</param>
        public void Trigger(AddressCollection addressList)
        {
            if (null != addressList)
            {
                // A null list sends nothing to the driver and does not throw. That differs from
                // Trigger(), which triggers with noAddress, and from the other list methods, which
                // turn null into a terminator-only list.
                short[] addressArray = ToDriverAddresses(addressList);
                CheckStatusAndThrow(GpibDll.TriggerList(_boardIndex, addressArray));
            }
        }

        /// <summary>
        /// This method suspends execution until SRQ is asserted by any device on the Board.
        /// </summary>
        /// <returns>Returns true if a service request is asserted.</returns>
        public bool WaitForSrq()
        {
            short result;
            // The call blocks in the driver until it returns a result or an error status.
            CheckStatusAndThrow(GpibDll.WaitSRQ(_boardIndex, out result));
            // Any nonzero driver result is reported as true. Status errors throw before the
            // conversion.
            return Convert.ToBoolean(result);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// This method takes the passed in status and throws if the status is an error.
        /// </summary>
        /// <param name="status">The driver level status to check and throw with.</param>
        internal void CheckStatusAndThrow(GpibStatusFlags status)
        {
            // Every driver status in this class is checked here, through the shared common
            // implementation, so error handling is the same for Board and Device.
            _commonImpl.CheckStatusAndThrow(status);
        }

        /// <summary>
        /// This method converts an internal driver address into an Address class.
        /// </summary>
        /// <param name="drvAddress">A driver level address to the Device.</param>
        /// <returns>The address converted from a short to an address.</returns>
        internal Address ToAddress(short drvAddress)
        {
            Address address;
            // This reverses ToDriverAddress: the low byte is the primary address and the next byte
            // is the secondary address. Both are masked with 255 so that a negative short still
            // yields two values in 0–255. For example, -1 gives primary 255 and secondary 255, and
            // 24581 gives primary 5 and secondary 96.
            byte primAddr = Convert.ToByte(drvAddress & 255);
            byte secAddr = Convert.ToByte((drvAddress >> 8) & 255);
            address = new Address(primAddr, secAddr);

            return address;
        }

        /// <summary>
        /// This method calls ToAddress for every element of the array and enters them into a collection
        /// that can be returned to the user.
        /// </summary>
        /// <param name="drvResult">The result array from the driver call.</param>
        /// <param name="limit">The number of addresses that are returned into the array.</param>
        /// <returns></returns>
        internal AddressCollection ToAddressCollection(short[] drvResult, int limit)
        {
            AddressCollection shortAddressList = new AddressCollection();
            // A negative limit throws before any element is read.
            ErrorChecker.CheckForNegativeCountAndThrow(limit);

            // Only the first limit entries are converted, in driver order. limit must not exceed
            // drvResult.Length, or indexing throws IndexOutOfRangeException. A limit of 0 returns
            // an empty collection.
            for (int i = 0; i < limit; i++)
            {
                shortAddressList.Add(ToAddress(drvResult[i]));
            }

            return shortAddressList;
        }

        /// <summary>
        /// This method converts an address from current Device class back into an 
        /// internal address for the driver.
        /// </summary>
        /// <param name="addr">The user supplied address to search with.</param>
        /// <returns>The driver address equivelent of the Device Address.</returns>
        internal short ToDriverAddress(Address addr)
        {
            // The primary address goes in the low byte and the secondary address in the high byte.
            // For example, primary 5 with secondary 96 gives (96 << 8) | 5 = 24581.
            // Convert.ToInt16 throws OverflowException once the combined value passes 32767, which
            // happens for any secondary address of 128 or more. ToAddress splits the value back
            // into the same two bytes.
            short drvAddress = Convert.ToInt16(addr.PrimaryAddress & 255 | (addr.SecondaryAddress << 8));

            return drvAddress;
        }

        /// <summary>
        /// This method converts all the internal driver addresses in the address list to internal 
        /// device address for
        /// the GPIB level driver.
        /// </summary>
        /// <param name="addrlist">The user supplied addresses to convert.</param>
        /// <returns>An array of short that represent the addressList.</returns>
        internal short[] ToDriverAddresses(AddressCollection addrlist)
        {
            if (null != addrlist)
            {
                // The array is one slot longer than the list because the driver list is closed by
                // a noAddress entry. Every list-based driver call in this class receives arrays
                // built here, so the terminator is always present.
                short[] drvAddrs = new short[addrlist.Count + 1];
                int i = 0;

                for (; i < addrlist.Count; i++)
                {
                    drvAddrs[i] = ToDriverAddress(addrlist[i]);
                }

                drvAddrs[i] = noAddress;

                return drvAddrs;
            }
            else
            {
                // A null collection becomes a list that holds only the terminator. No exception is
                // thrown here, so each caller decides what a null list means.
                short[] tmpDAs = { noAddress };
                return tmpDAs;
            }
        }

        /// <summary>
        /// This method checks to see if the data length was expicitely set, and if not returns
        /// the length of the string.  If not it checks to see that the length is propper and not
        /// too long or too small for the actual data.
        /// </summary>
        /// <param name="data">The data checked for length. If in error it returns the length
        /// of the data, or the length passed in when the data size is correct.</param>
        /// <returns>The valid length for the supplied data.</returns>
        internal int GetByteArrayCount(byte[] data)
        {
            // The count rules for byte data live in the common implementation and are shared with
            // Device.
            return _commonImpl.GetByteArrayCount(data);
        }

        /// <summary>
        /// This method checks to see if the data length was expicitely set, and if not returns
        /// the length of the string.  If not it checks to see that the length is propper and not
        /// too long or too small for the actual data
        /// </summary>
        /// <param name="data">The data checked for length. If in error it returns the length
        /// of the data, or the length passed in when the data size is correct.</param>
        /// <returns>The valid lenth of the supplied data.</returns>
        internal int GetStringCount(string data)
        {
            // The string count rules are shared with Device through the common implementation.
            return _commonImpl.GetStringCount(data);
        }

        #endregion
    }
}
