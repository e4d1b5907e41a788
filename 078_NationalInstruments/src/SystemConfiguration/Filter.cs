namespace NationalInstruments.SystemConfiguration
{
	using System;
	using System.ComponentModel;
	using System.Security.Permissions;
	using NationalInstruments.Restricted.SystemConfiguration;

	/// <summary>
	/// A mechanism for querying System Configuration data.
	/// </summary>
	public sealed class Filter : IDisposable
	{
		/// <summary>
		/// Kept so native errors can be resolved against the owning session after construction.
		/// </summary>
		private readonly SessionHandle _sessionHandle;
		private FilterHandle _handle;
		private bool _isDisposed;

		/// <summary>
		/// Initializes a new instance of the <see cref="Filter"/> class.
		/// </summary>
		/// <param name="session">The session to use when applying the filter.</param>
		public Filter(SystemConfiguration session)
		{
			// The native filter is created before any field is set; if creation throws, no object
			// is returned.
			session.ThrowExceptionIfDisposed();

			ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgCreateFilter(session.SessionHandle, out _handle), session.SessionHandle);

			_sessionHandle = session.SessionHandle;
			// Mode is kept only in managed state and defaults to requiring all values to match.
			this.Mode = FilterMode.MatchValuesAll;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Filter"/> class.
		/// </summary>
		/// <param name="session">The session to use when applying the filter.</param>
		/// <param name="filterMode">Indicates how to match the property values specified on the <see cref="Filter"/>.</param>
		public Filter(SystemConfiguration session, FilterMode filterMode)
		{
			session.ThrowExceptionIfDisposed();

			ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgCreateFilter(session.SessionHandle, out _handle), session.SessionHandle);

			_sessionHandle = session.SessionHandle;
			this.Mode = filterMode;
		}

		/// <summary>
		/// Gets the raw handle to this <see cref="Filter"/>.
		/// </summary>
		internal FilterHandle Handle
		{
			get
			{
				return _handle;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance uses an 'and all' or 'or any' style of filtering.
		/// </summary>
		public FilterMode Mode
		{
			// Setting Mode does not check for disposal or call into the native filter.
			get;
			set;
		}


		/// <summary>
		/// Disposes the specified disposing.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs under the global lock so disposal cannot interleave with other native calls on the
		/// same lock.
		/// </summary>
		private void Dispose(bool disposing)
		{
			lock (SystemConfigurationThreading.GlobalLockObject)
			{
				// Repeated calls are harmless; only the first closes the handle.
				if (_isDisposed)
				{
					return;
				}

				if (_handle != null)
				{
					// The handle is closed on either path; it is disposed and cleared only when
					// disposing is true.
					_handle.Close();

					if (disposing)
					{
						_handle.Dispose();
						_handle = null;
					}
				}

				_isDisposed = true;
			}
		}

		/// <summary>
		/// Called by every SetProperty overload so no native call uses a closed handle.
		/// </summary>
		private void ThrowExceptionIfDisposed()
		{
			if (_isDisposed)
			{
				throw ExceptionBuilder.ObjectDisposed(this);
			}
		}

		/// <summary>
		/// Indicates whether a component must be a device.
		/// </summary>
		public bool IsDevice
		{
			// Filter properties are write-only; each set sends one value to the native filter
			// right away, and a failure throws.
			set
			{
				SetProperty(16781312, value);
			}
		}

		/// <summary>
		/// Indicates whether a component must be a chassis.
		/// </summary>
		public bool IsChassis
		{
			set
			{
				SetProperty(16941056, value);
			}
		}

		/// <summary>
		/// Indicates whether a component must implements a particular service. 
		/// </summary>
		public ServiceType ServiceType
		{
			set
			{
				// Enum values are sent as unsigned integers; a negative value makes
				// Convert.ToUInt32 throw OverflowException.
				SetProperty(17014784, Convert.ToUInt32(value));
			}
		}

		/// <summary>
		/// Indicates whether a component must connect via a particular bus type.
		/// </summary>
		public BusType ConnectsToBusType
		{
			set
			{
				SetProperty(16785408, Convert.ToUInt32(value));
			}
		}

		/// <summary>
		/// Indicates whether a component must connect via a particular link. 
		/// </summary>
		public string ConnectsToLinkName
		{
			set
			{
				SetProperty(16818176, value);
			}
		}

		/// <summary>
		/// Indicates whether a provider must provide a particular bus type.
		/// </summary>
		public BusType ProvidesBusType
		{
			set
			{
				SetProperty(16932864, Convert.ToUInt32(value));
			}
		}

		/// <summary>
		/// Indicates whether a component must have a particular vendor ID.
		/// </summary>
		public int VendorId
		{
			set
			{
				// A negative vendor ID throws OverflowException in Convert.ToUInt32 before any
				// native call.
				SetProperty(16789504, Convert.ToUInt32(value));
			}
		}

		/// <summary>
		/// Indicates whether a component must have a particular product ID. 
		/// </summary>
		public int ProductId
		{
			set
			{
				// As with VendorId, a negative value throws before it reaches the native filter.
				SetProperty(16797696, Convert.ToUInt32(value));
			}
		}

		/// <summary>
		/// Indicates whether a hardware component must have a particular serial number.
		/// </summary>
		public string SerialNumber
		{
			set
			{
				SetProperty(16805888, value);
			}
		}

		/// <summary>
		/// Indicates whether a hardware component is a first party or third party product.
		/// </summary>
		public bool IsNIProduct
		{
			set
			{
				SetProperty(16809984, value);
			}
		}

		/// <summary>
		/// Indicates whether a hardware component is simulated by the local system. 
		/// </summary>
		public bool IsSimulated
		{
			set
			{
				SetProperty(16814080, value);
			}
		}

		/// <summary>
		/// Indicates whether a hardware component must have a particular slot number inside another component. 
		/// </summary>
		public int SlotNumber
		{
			set
			{
				// Sent as a signed integer, unlike VendorId and ProductId.
				SetProperty(16822272, value);
			}
		}

		/// <summary>
		/// Indicates whether a hardware component must have a device driver loaded onto this system in order
		/// to access the device's functionality.
		/// </summary>
		public HasDriverType HasDriver
		{
			set
			{
				// These enums are sent as signed integers, unlike ServiceType and the bus types.
				SetProperty(16920576, Convert.ToInt32(value));
			}
		}

		/// <summary>
		/// Indicates whether a hardware component must be not present and supports device hot-add.<br/><br/>
		/// <br/><br/>
		/// Hardware components are only considered "missing" if these conditions are satisfied.
		/// </summary>
		public IsPresentType IsPresent
		{
			set
			{
				SetProperty(16924672, Convert.ToInt32(value));
			}
		}

		/// <summary>
		/// Indicates whether a hardware component must support calibration. 
		/// </summary>
		public bool SupportsCalibration
		{
			set
			{
				SetProperty(16908288, value);
			}
		}

		/// <summary>
		/// Indicates whether a hardware component must support firmware update. 
		/// </summary>
		public bool SupportsFirmwareUpdate
		{
			set
			{
				SetProperty(17080320, value);
			}
		}

		/// <summary>
		/// Indicates whether a resource's expert must provide a particular link.
		/// </summary>
		public string ProvidesLinkName
		{
			set
			{
				SetProperty(16936960, value);
			}
		}


		/// <summary>
		/// Indicates a particular programmatic name for a hardware resource's expert.
		/// </summary>
		public string ExpertProgrammaticName
		{
			set
			{
				// This code matches ExpertResourceInfo.ExpertProgrammaticName, so a filter
				// compares against that same value.
				SetProperty(16900096, value);
			}
		}

		/// <summary>
		/// Indicates a particular resource name.
		/// </summary>
		public string ResourceName
		{
			set
			{
				SetProperty(16896000, value);
			}
		}

		/// <summary>
		/// Indicates a particular user alias.
		/// </summary>
		public string UserAlias
		{
			set
			{
				SetProperty(16904192, value);
			}
		}

		/// <summary>
		/// Each overload tags the value with its PropertyType so the native side reads it with the
		/// right type; the overload picked depends on the argument's C# type.
		/// </summary>
		internal void SetProperty(int property, string value)
		{
			ThrowExceptionIfDisposed();
			int result = NativeMethods.NISysCfgSetFilterPropertyWithType(this._handle, property, PropertyType.String, value);
			ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
		}

		internal void SetProperty(int property, int value)
		{
			ThrowExceptionIfDisposed();
			int result = NativeMethods.NISysCfgSetFilterPropertyWithType(this._handle, property, PropertyType.Int, value);
			ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
		}

		internal void SetProperty(int property, uint value)
		{
			ThrowExceptionIfDisposed();
			int result = NativeMethods.NISysCfgSetFilterPropertyWithType(this._handle, property, PropertyType.UInt, value);
			ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
		}

		internal void SetProperty(int property, bool value)
		{
			ThrowExceptionIfDisposed();
			int result = NativeMethods.NISysCfgSetFilterPropertyWithType(this._handle, property, PropertyType.Bool, value);
			ExceptionBuilder.CheckErrorAndThrow(result, _sessionHandle);
		}

		/// <summary>
		/// Sets the specified property on this <see cref="Filter"/>.
		/// </summary>
		/// <param name="property">The new property to filter against.</param>
		/// <param name="value">The new value to filter against.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetProperty(FilterProperty property, object value)
		{
			// The FilterProperty's registered type chooses the conversion and overload, not the
			// runtime type of value.
			property.SetValue(this, value);
		}
	}
}
