using System;
using System.Linq;
using System.Runtime.InteropServices;
using Ivi.Driver;
using Ivi.Fgen;
using NationalInstruments.ModularInstruments.DrateMex.Internal;
using NationalInstruments.Restricted;
using Timespan = System.TimeSpan;

namespace NationalInstruments.ModularInstruments.DrateMex
{
	/// <summary>
	/// Owns the driver implementation and every API sub-object; all of them get this session and
	/// call back into it for locking and the disposed check.
	/// </summary>
	public sealed class DrateMex : IIviFgen, IIviDriver, IServiceProvider, IDisposable, ITClockSynchronizableDevice
	{
		private FgenArbitrary _arbitrary;
		private FgenImpl _impl;
		private FgenDriverOperation _driverOperation;
		private FgenDriverIdentity _driverIdentity;
		private FgenDriverUtility _driverUtility;
		private FgenEvent _event;
		private FgenOutput _output;
		private FgenScript _script;
		private FgenStandardWaveform _standardWaveform;
		private FgenTiming _timing;
		private FgenTrigger _trigger;
		private FgenFrequencyList _frequencyList;
		private AdvancedPropertyAccessService _advancedPropertyAccessService;
		private bool _isDisposed;

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="DrateMex"/> class for the specified resource name.
		/// </summary>
		/// <param name="resourceName">
		/// The resource name identifies the resource to initialize. The resource name is created by
		/// TELRAVIK-FGEN by converting the logical board name or virtual name together with a channel number
		/// and is not case sensitive. 
		/// </param>
		/// <param name="idQuery">
		/// When set to <c>true</c> the driver verifies that it is compatible with the installed device.
		/// When set to <c>false</c> this check is skipped.
		/// </param>
		/// <param name="reset">
		/// When set to <c>true</c> resets the device to a pre-determined state. When this parameter is
		/// <c>false</c> the InitWithOptions function does not reset the device.
		/// </param>
		public DrateMex(string resourceName, bool idQuery, bool reset)
			: this(resourceName, idQuery, reset, string.Empty)
   		{
   		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DrateMex"/> class for the specified resource name.
		/// </summary>
		/// <param name="resourceName">
		/// The resource name identifies the resource to initialize. The resource name is created by
		/// TELRAVIK-FGEN by converting the logical board name or virtual name together with a channel number
		/// and is not case sensitive. 
		/// </param>
		/// <param name="idQuery">
		/// When set to <c>true</c> the driver verifies that it is compatible with the installed device.
		/// When set to <c>false</c> this check is skipped.
		/// </param>
		/// <param name="reset">
		/// When set to <c>true</c> resets the device to a pre-determined state. When this parameter is
		/// <c>false</c> the InitWithOptions function does not reset the device.
		/// </param>
		/// <param name="optionString">
		/// Specifies initialization commands. To prevent initialization commands from being executed
		/// use the following string: "Cache=false". 
		/// </param>
		public DrateMex(string resourceName, bool idQuery, bool reset, string optionString)
			: this(resourceName, idQuery, reset, LockType.None, string.Empty, optionString)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DrateMex"/> class for the specified resource name.
		/// </summary>
		/// <param name="resourceName">
		/// The resource name identifies the resource to initialize. The resource name is created by
		/// TELRAVIK-FGEN by converting the logical board name or virtual name together with a channel number
		/// and is not case sensitive. 
		/// </param>
		/// <param name="idQuery">
		/// When set to <c>true</c> the driver verifies that it is compatible with the installed device.
		/// When set to <c>false</c> this check is skipped.
		/// </param>
		/// <param name="reset">
		/// When set to <c>true</c> resets the device to a pre-determined state. When this parameter is
		/// <c>false</c> the InitWithOptions function does not reset the device.
		/// </param>
		/// <param name="lockType">
		/// Specifies the lock type to apply to the session as it is initialized.
		/// </param>
		/// <param name="accessKey">
		/// The access key used for the lock. Enter "" if unused.
		/// </param>
		/// <param name="optionString">
		/// Specifies initialization commands. To prevent initialization commands from being executed
		/// use the following string: "Cache=false". 
		/// </param>
		public DrateMex(string resourceName, bool idQuery, bool reset, LockType lockType, string accessKey, string optionString)
		{
			// The driver session is opened before Initialize, because the sub-objects and the
			// property access service take it in their constructors.
			_impl = new FgenImpl(resourceName, idQuery, reset, optionString);
			Initialize(lockType, accessKey);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DrateMex"/> class.
		/// </summary>
		/// <param name="instrumentHandle">
		/// The instrument handle.
		/// </param>
		public DrateMex(IntPtr instrumentHandle)
		{
			_impl = new FgenImpl(instrumentHandle);
			// A session built from an existing handle never takes a lock type or access key.
			Initialize(LockType.None, string.Empty);
		}

		#endregion Construction

		#region Properties

		/// <summary>
		/// Gets a value indicating whether this instance is disposed.
		/// </summary>
		public bool IsDisposed
		{
			get { return _isDisposed; }
		}

		/// <summary>
		/// Gets the frequency list API.
		/// </summary>
		public FgenFrequencyList FrequencyList
		{
			get
			{
				ThrowIfDisposed();

				return _frequencyList;
			}
		}

		/// <summary>
		/// Gets a value indicating whether generation is complete.
		/// </summary>
		public bool IsDone
		{
			get
			{
				// The lock is taken before the disposed check, so Utility throws first if the
				// session is already disposed.
				using (Utility.Lock())
				{
					ThrowIfDisposed();

					return _impl.IsDone();
				}
			}
		}

		/// <summary>
		/// Gets the arbitrary generation API.
		/// </summary>
		public FgenArbitrary Arbitrary
		{
			get
			{
				ThrowIfDisposed();

				return _arbitrary;
			}
		}

		/// <summary>
		/// Gets the driver operation API.
		/// </summary>
		public FgenDriverOperation DriverOperation
		{
			get
			{
				ThrowIfDisposed();

				return _driverOperation;
			}
		}

		/// <summary>
		/// Gets the driver identity API.
		/// </summary>
		public FgenDriverIdentity Identity
		{
			get
			{
				ThrowIfDisposed();

				return _driverIdentity;
			}
		}

		/// <summary>
		/// Gets driver utility API.
		/// </summary>
		public FgenDriverUtility Utility
		{
			get
			{
				ThrowIfDisposed();

				return _driverUtility;
			}
		}

		/// <summary>
		/// Gets the event API.
		/// </summary>
		public FgenEvent Event
		{
			get
			{
				ThrowIfDisposed();

				return _event;
			}
		}

		/// <summary>
		/// Gets the output API.
		/// </summary>
		public FgenOutput Output
		{
			get
			{
				ThrowIfDisposed();

				return _output;
			}
		}

		/// <summary>
		/// Gets the script API.
		/// </summary>
		public FgenScript Script
		{
			get
			{
				ThrowIfDisposed();

				return _script;
			}
		}

		/// <summary>
		/// Gets the timing API.
		/// </summary>
		public FgenTiming Timing
		{
			get
			{
				ThrowIfDisposed();

				return _timing;
			}
		}

		/// <summary>
		/// Gets the trigger API.
		/// </summary>
		public FgenTrigger Trigger
		{
			get
			{
				ThrowIfDisposed();

				return _trigger;
			}
		}

		/// <summary>
		/// Gets the standard waveform API.
		/// </summary>
		public FgenStandardWaveform StandardWaveform
		{
			get
			{
				ThrowIfDisposed();

				return _standardWaveform;
			}
		}

		#region IIviFgen

		IIviDriverOperation IIviDriver.DriverOperation
		{
			// Explicit interface members forward to the public properties, so the disposed check
			// runs on both paths.
			get { return this.DriverOperation; }
		}

		IIviDriverIdentity IIviDriver.Identity
		{
			get { return this.Identity; }
		}

		IIviDriverUtility IIviDriver.Utility
		{
			get { return this.Utility; }
		}

		string IIviFgen.ReferenceClockSource
		{
		    // Not a field of its own; reads and writes go through the timing API's reference
		    // clock.
		    get { return this.Timing.ReferenceClock.Source; }
            set { this.Timing.ReferenceClock.Source = value; }
		}

		IIviFgenOutput IIviFgen.Output
		{
			get { return this.Output; }
		}

		IIviFgenTrigger IIviFgen.Trigger
		{
			get { return this.Trigger; }
		}

		IIviFgenStandardWaveform IIviFgen.StandardWaveform
		{
            get { return this.StandardWaveform; }
		}

		IIviFgenArbitrary IIviFgen.Arbitrary
		{
			get { return this.Arbitrary; }
		}

		IIviFgenAM IIviFgen.AM
		{
			get { throw FgenExceptionBuilder.OperationNotSupported(); }
		}

		IIviFgenFM IIviFgen.FM
		{
			get { throw FgenExceptionBuilder.OperationNotSupported(); }
		}

		IIviFgenDataMarkerCollection IIviFgen.DataMarkers
		{
			// Unlike the other unsupported members, this one names the replacement in its message.
			get { throw FgenExceptionBuilder.OperationNotSupported("IVI Fgen data markers are not supported by TELRAVIK-Fgen. Use session.Event.DataMarker instead."); }
		}

		IIviFgenSparseMarkerCollection IIviFgen.SparseMarkers
		{
			get { throw FgenExceptionBuilder.OperationNotSupported(); }
		}

		IIviFgenSampleClock IIviFgen.SampleClock
		{
			get { return this.Timing.SampleClock; }
		}

		#endregion IIviFgen

		#endregion Properties

		#region Methods

		/// <summary>
		/// Returns an opaque handle that you pass to the native methods of the driver C API.
		/// </summary>
		/// <returns>An instrument handle.</returns>
		public SafeHandle GetInstrumentHandle()
		{
			using (Utility.Lock())
			{
				ThrowIfDisposed();

				// Hands out the driver's own handle, not a copy; it stays valid only until the
				// session is disposed.
				return _impl.Handle;
			}
		}

		/// <summary>
		/// This function starts generation for all specified channels. The instrument leaves the Idle state and transitions to the Committed state.
		/// </summary>
		public void Commit()
		{
			using (Utility.Lock())
			{
				ThrowIfDisposed();

				_impl.Commit();
			}
		}

		/// <summary>
		/// Configures the channel(s) of the TELRAVIK-FGEN device to be used for subsequent TELRAVIK-FGEN module operations.
		/// </summary>
		/// <param name="channels">
		/// The channels specified with this function replace any channels specified in a previous call to
		/// this function or within the InitWithOptions function. You also can specify channels with any other
		/// function that contains a repeated capability parameter. Thus, you can pass a superset of the
		/// channels you specify in the InitWithOptions function.
		/// </param>
		public void ConfigureChannels(string channels)
		{
			using (Utility.Lock())
			{
				ThrowIfDisposed();

				_impl.ConfigureChannels(channels);
			}
		}

		/// <summary>
		/// Routes signals to an implicit or explicit destination. 
		/// </summary>
		/// <param name="signalSource">The signal source to export.</param>
		/// <param name="signalIdentifier">
		/// A string that identifies the route for the exported signal. Use an empty string to make settings at the
		/// module level.
		/// </param>
		/// <param name="outputTerminal">The terminal to which you route the exported signal.</param>
		public void ExportSignal(SignalSource signalSource, string signalIdentifier, string outputTerminal)
		{
			using (Utility.Lock())
			{
				ThrowIfDisposed();

				_impl.ExportSignal(signalSource, signalIdentifier, outputTerminal);
			}
		}

		/// <summary>
		/// Initiates signal generation in all sessions that you previously configured for waveform
		/// generation. This call is optional; signal generation starts immediately if no triggering
		/// techniques are set up.
		/// </summary>
		public void InitiateGeneration()
		{
			using (Utility.Lock())
			{
				ThrowIfDisposed();

				_impl.InitiateGeneration();
			}
		}

		/// <summary>
		/// Aborts a previously initiated signal generation in all sessions that you configured for
		/// waveform generation
		/// </summary>
		public void AbortGeneration()
		{
			using (Utility.Lock())
			{
				ThrowIfDisposed();

				_impl.AbortGeneration();
			}
		}

		/// <summary>
		/// Use this function to block until the generation completes in the current configuration or until the maxTime value is reached.
		/// </summary>
		/// <param name="maxTime">
		/// Maximum length of time the function waits.
		/// Use this function to implement flow control in your programs. 
		/// </param>
		public void WaitUntilDone(Timespan maxTime)
		{
			using (Utility.Lock())
			{
				ThrowIfDisposed();

				_impl.WaitUntilDone(maxTime);
			}
		}

		#region IDisposable

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// No finalizer is declared here; the call only keeps the standard dispose pattern.
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable

		/// <summary>
		/// Closes this session.
		/// </summary>
		public void Close()
		{
			// Close and Dispose are the same; calling either a second time does nothing.
			Dispose();
		}

		#endregion Methods

		#region IServiceProvider Members

		/// <summary>
		/// Gets the service object of the specified type.
		/// </summary>
		/// <param name="serviceType">
		/// An object that specifies the type of service object to get.
		/// </param>
		/// <returns>
		/// A service object of type <paramref name="serviceType"/>.
		/// </returns>
		public object GetService(Type serviceType)
		{
			// Throws instead of returning null once the session is disposed.
			ThrowIfDisposed();

			// The session serves as itself, as the standard driver interface and as the function
			// generator interface.
			if (serviceType == typeof(DrateMex) || serviceType == typeof(IIviDriver) || serviceType == typeof(IIviFgen))
			{
				return this;
			}

			if (serviceType == typeof(AdvancedPropertyAccessService))
			{
				return _advancedPropertyAccessService;
			}

			// Any other type gets null rather than an exception, as IServiceProvider requires.
			return null;
		}

		#endregion IServiceProvider Members

		#region IIviFgen Members

		OperationMode IIviFgen.GetOperationMode(string channelName)
		{
			// Always reports Continuous and never asks the driver, whatever the channel and
			// whatever was set.
			return OperationMode.Continuous;
		}

		void IIviFgen.SetOperationMode(string channelName, OperationMode mode)
		{
			using (Utility.Lock())
			{
				this.ThrowIfDisposed();

				_impl.SetOperationMode(channelName, mode);
			}
		}

		#endregion IIviFgen Members

		internal void ThrowIfDisposed()
		{
			if (_isDisposed)
			{
				throw ExceptionBuilderBase.ObjectDisposed(this);
			}
		}

		internal FgenImpl Impl
		{
			get { return _impl; }
		}

		#region private

		/// <summary>
		/// The utility object is built first because it holds the lock, and the other sub-objects
		/// lock through it.
		/// </summary>
		private void Initialize(LockType lockType, string accessKey)
		{
			_driverUtility = new FgenDriverUtility(this, lockType, accessKey);
			_driverOperation = new FgenDriverOperation(this);
			_driverIdentity = new FgenDriverIdentity(this);
			_arbitrary = new FgenArbitrary(this);
			_event = new FgenEvent(this);
			_output = new FgenOutput(this);
			_script = new FgenScript(this);
			_standardWaveform = new FgenStandardWaveform(this);
			_timing = new FgenTiming(this);
			_trigger = new FgenTrigger(this);
			_frequencyList = new FgenFrequencyList(this);
			// The property access service wraps the driver implementation directly, not this
			// session, so its calls skip the session lock.
			_advancedPropertyAccessService = new AdvancedPropertyAccessService(new FgenAdvancedPropertyAccessServiceImpl(_impl));
		}

		private void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing.
			if (!_isDisposed)
			{
				if (disposing)
				{
					if (_driverUtility != null)
					{
						// The utility object is released before the driver session is closed.
						_driverUtility.Dispose();
					}

					if (_impl != null)
					{
						_impl.Dispose();
					}
				}

				// Set even when disposing is false, so the session counts as disposed after every
				// path.
				_isDisposed = true;
			}
		}

		#endregion private

        #region ITClockSynchronizableDevice

        HandleRef ITClockSynchronizableDevice.Handle
        {
            get 
            {
                ThrowIfDisposed();

                // The HandleRef keeps this object alive while the raw handle is used in a native
                // call.
                return new HandleRef(this, _impl.Handle.DangerousGetHandle());
            }
        }

        #endregion ITClockSynchronizableDevice
    }
}
