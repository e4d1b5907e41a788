namespace NationalInstruments.Net
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Globalization;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	using NationalInstruments;
	using NationalInstruments.Net;
	using NationalInstruments.Net.Internal;
	using NationalInstruments.Net.Internal.Design;
	using NationalInstruments.Restricted;

	/// <summary>
	/// Represents a connection to a data source or target.
	/// </summary>
	[
	Description("Represents a connection to a data source or target."),
	Designer(typeof(DataSocketDesigner)),
	DefaultEvent("DataUpdated"),
	DefaultProperty("Url"),
	LicenseProvider(typeof(DataSocketLicenseProvider))
	]
	public class DataSocket : ComponentBase, ISupportInitialize
	{
		#region Construction

		// CAUTION: Do not initialize constructed objects here, or you
		// will blow away the results of the constructor for Open
		// DataSocket (which opens another constructor on the native object
		// to influence initialization before we begin to use it).

		/// <summary>
		/// Initializes a new instance of the DataSocket class.
		/// </summary>
		[
		SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)
		]
		public DataSocket()
		{
			// Throws LicenseException before any native object exists when no valid license is
			// found. The returned License is not kept, so it is disposed at once.
			LicenseManager.Validate(typeof(DataSocket), this).Dispose();

			// Create the native object.
			Initialize(DataSocket.CreateNativeObject());
		}

		/// <summary>
		/// Initializes a new instance of the DataSocket class.
		/// </summary>
		/// <param name="container">
		/// An IContainer that represents the container of this
		/// DataSocket.
		/// </param>
		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public DataSocket(IContainer container) : this()
		{
			// this() has already created and initialized the native object. A null container is
			// allowed and simply skips registration.
			if (container != null)
			{
				// Automatically add the component to the container.
				container.Add(this);
			}
		}

		/// <summary>
		/// Initializes a new instance of the DataSocket class around an
		/// existing native object.
		/// </summary>
		/// <param name="axDataSocket">
		/// The native DataSocket object to use.
		/// </param>
		internal DataSocket(Win32.IAxDataSocket axDataSocket)
		{
			Initialize(axDataSocket);
		}

		#endregion

		#region External API
	
		/// <summary>
		/// Returns a string representation of the DataSocket.
		/// </summary>
		/// <returns>
		/// A String that represent the connection configuration and state.
		/// </returns>
		public override string ToString()
		{
			ValidateNotDisposed();
			// Throws once disposed, because Url and ConnectionStatus are read from the native
			// object. A status value that is not a declared member formats as an empty string,
			// because Enum.GetName returns null.
			return string.Format(
				CultureInfo.CurrentCulture,
				"{0}: Url={1},ConnectionStatus={2}",
				GetType().Name,
				Url,
				Enum.GetName(typeof(ConnectionStatus), this.ConnectionStatus));
		}
	
		/// <summary>
		/// Signals the DataSocket that initialization is starting.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			// Only checks for disposal. All configuration is applied directly to the native object
			// as each property is set.
			ValidateNotDisposed();
		}
	
		/// <summary>
		/// Signals the DataSocket that initialization is complete.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			ValidateNotDisposed();
			// Connect only starts an asynchronous connection, so EndInit returns before the
			// connection is made. Nothing connects in the designer.
			if (!DesignMode && automaticallyConnectOnInit)
			{
				Connect();
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the DataSocket class and
		/// optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; false to
		/// releases only unmanaged resources.
		///</param>
		protected override void Dispose(bool disposing)
		{
			// Locks on the instance, as the event accessors do, so a handler cannot be attached
			// while the helper and native object are being torn down. The event helper is disposed
			// before the COM object is released, so no native event is routed to a released
			// object. base.Dispose runs outside the lock.
			lock(this)
			{
				// The COM reference is released only on an explicit Dispose, not from a finalizer
				// path.
				if (disposing)
				{
					// Free managed resources
					if (updateHandling != null)
					{
						updateHandling.Dispose();
						updateHandling = null;
					}

					if (nativeAxDataSocket != null)
					{
						// Release the COM object to prevent memory leaks.
						Marshal.ReleaseComObject(nativeAxDataSocket);
						// Clearing the field makes ValidateNotDisposed fail from now on, even if
						// IsDisposed has not yet been set by the base class.
						nativeAxDataSocket = null;
					}
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the access mode for the connection.
		/// </summary>
		/// <returns>
		/// An AccessMode that represents the access mode for the connection.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The property was set to a value that is not a member
		/// of <see cref="AccessMode"/>.
		/// </exception>
		[
		Category("Behavior"),
		DefaultValue(AccessMode.ReadAutoUpdate),
		Description("The access mode for the connection.")
		]
		public AccessMode AccessMode
		{
			get
			{
				ValidateNotDisposed();
				return this.nativeAxDataSocket.AccessMode;
			}

			set
			{
				ValidateNotDisposed();
				// Enum.IsDefined only matches declared members, so any other cast integer is
				// rejected before it reaches the native object.
				if (!Enum.IsDefined(typeof(AccessMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument(
						"value", (int)value, typeof(AccessMode));
				}
				this.nativeAxDataSocket.AccessMode = value;
			}
		}

		/// <summary>
		/// Gets the actual URL for the connection.
		/// </summary>
		/// <returns>
		/// A String that represents the actual URL for the connection.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string ActualUrl
		{
			get
			{
				ValidateNotDisposed();
				string url = this.nativeAxDataSocket.ActualURL;
				// Normalizes a null from the native object to an empty string, so callers never
				// see null.
				return url != null ? url : string.Empty;
			}
		}

		/// <summary>
		/// Gets or sets whether to automatically connect to a data source
		/// or target when the form loads.
		/// </summary>
		/// <returns>
		/// The automatically connect value.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		///</exception>
		[
		Category("Design"),
		Description("Automatically connect to a data source or target when the form loads."),
		EditorBrowsable(EditorBrowsableState.Never),
		DefaultValue(true)
		]
		public bool AutoConnect
		{
			get
			{
				ValidateNotDisposed();
				return this.automaticallyConnectOnInit;
			}

			set
			{
				ValidateNotDisposed();
				// Only affects the next EndInit. Changing this after initialization neither
				// connects nor disconnects.
				this.automaticallyConnectOnInit = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of bytes that is allowed in the
		/// data buffer.
		/// </summary>
		/// <returns>
		/// The maximum number of bytes allowed.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The maximum number of bytes in the data buffer is less than zero.
		/// </exception>
		[
		Category("Behavior"),
		Description("The maximum number of bytes that is allowed in the data buffer. "),
		DefaultValue(104857600)
		]
		public int ClientBufferMaxBytes
		{
			get
			{
				ValidateNotDisposed();
				return this.nativeAxDataSocket.ClientBufferMaxBytes;
			}

			set
			{
				ValidateNotDisposed();
				// Zero is accepted; only negative values are rejected. The default of 104857600
				// bytes is 100 × 1048576, that is, 100 MiB.
				if (value < 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				this.nativeAxDataSocket.ClientBufferMaxBytes = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of packets that is allowed in the
		/// data buffer.
		/// </summary>
		/// <returns>
		/// A value that represents the maximum number of packets that is
		/// allowed in the data buffer.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// Number of packets is less than zero.
		/// </exception>
		[
		Category("Behavior"),
		Description("The maximum number of packets that is allowed in the data buffer."),
		DefaultValue(1)
		]
		public int ClientBufferMaxPackets
		{
			get
			{
				ValidateNotDisposed();
				return this.nativeAxDataSocket.ClientBufferMaxPackets;
			}

			set
			{
				ValidateNotDisposed();
				// Zero is accepted; only negative values are rejected. The default is a single
				// packet.
				if (value < 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				this.nativeAxDataSocket.ClientBufferMaxPackets = value;
			}
		}

		/// <summary>
		/// Gets the buffer fill level, in bytes, when data is read in
		/// EntireAvailable mode.
		/// </summary>
		/// <returns>
		/// A value the represents the buffer fill level, in bytes, when data
		/// is read in EntireAvailable mode.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public double ClientBufferUtilizationBytes
		{
			get
			{
				ValidateNotDisposed();
				return this.nativeAxDataSocket.ClientBufferUtilizationBytes;
			}
		}

		/// <summary>
		/// Gets the buffer fill level, in packets, when data is read in
		/// EntireAvailable mode.
		/// </summary>
		/// <returns>
		/// A value that represents the buffer fill level, in packets, when
		/// data is read in EntireAvailable mode.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public double ClientBufferUtilizationPackets
		{
			get
			{
					ValidateNotDisposed();
					return this.nativeAxDataSocket.ClientBufferUtilizationPackets;
			}
		}

		/// <summary>
		/// Gets the status of the connection.
		/// </summary>
		/// <returns>
		/// A ConnectionStatus that represents the status of the connection.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ConnectionStatus ConnectionStatus
		{
			get
			{
				ValidateNotDisposed();
				return this.nativeAxDataSocket.Status;
			}
		}

		/// <summary>
		/// Gets the data that the DataSocket read from the server or wrote to
		/// a target.
		/// </summary>
		/// <returns>
		/// A Data object that represents the data that the DataSocket read
		/// from the server or wrote to a target.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public DataSocketData Data
		{
			get
			{
				ValidateNotDisposed();
				// Returns a new wrapper on every read, so two reads give two distinct objects.
				return new DataSocketData(this.nativeAxDataSocket.Data);
			}
		}

		/// <summary>
		/// Gets a value representing the connection status.
		/// </summary>
		/// <returns>
		/// A Boolean that represents whether connection is active
		///	to a data source or target.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool IsConnected
		{
			get
			{
				ValidateNotDisposed();
				// Active and Idle both count as connected. Every other status, including any value
				// not listed, counts as not connected.
				switch (this.ConnectionStatus)
				{
					case ConnectionStatus.ConnectionActive:
					case ConnectionStatus.ConnectionIdle:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Gets a value representing whether value or attributes in the data
		/// from the server were updated.
		/// </summary>
		/// <returns>
		/// A Boolean that represents whether value or attributes in the data
		/// from the server were updated.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool IsDataUpdated
		{
			get
			{
				ValidateNotDisposed();
				return this.nativeAxDataSocket.DataUpdated;
			}
		}

		/// <summary>
		///  Gets a value representing whether the connection status updated.
		/// </summary>
		/// <returns>
		/// A Boolean that represents whether the connection status updated.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool IsConnectionStatusUpdated
		{
			get
			{
				ValidateNotDisposed();
				return this.nativeAxDataSocket.StatusUpdated;
			}
		}

		/// <summary>
		/// Gets the error code for the last DataSocket error that occurred.
		/// </summary>
		/// <returns>
		/// An Integer error code that represents the last DataSocket error
		/// that occurred.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int LastError
		{
			get
			{
				ValidateNotDisposed();
				return this.nativeAxDataSocket.LastError;
			}
		}

		/// <summary>
		/// Gets the message for the last DataSocket error that occurred.
		/// </summary>
		/// <returns>
		/// A String that represents the message of the last DataSocket error
		/// that occurred.
		///</returns>
		///<exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string LastMessage
		{
			get
			{
				ValidateNotDisposed();
				string message = this.nativeAxDataSocket.LastMessage;
				// A null message from the native object comes back as an empty string.
				return message != null ? message : string.Empty;
			}
		}

		/// <summary>
		/// Gets or sets a value representing the mode that specifies how
		/// DataSocket reads data.
		/// </summary>
		/// <returns>
		/// A ReadMode Object that represents the mode that specifies how
		/// DataSocket reads data.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The property was set to a value that is not a member
		/// of <see cref="ReadMode"/>.
		/// </exception>
		[
		Category("Behavior"),
		DefaultValue(ReadMode.Asynchronous),
		Description("The mode that specifies how DataSocket reads data.")
		]
		public ReadMode ReadMode
		{
			get
			{
				ValidateNotDisposed();
				return this.nativeAxDataSocket.ReadMode;
			}

			set
			{
				ValidateNotDisposed();
				if (!Enum.IsDefined(typeof(ReadMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument(
						"value", (int)value, typeof(ReadMode));
				}
				this.nativeAxDataSocket.ReadMode = value;
			}
		}

		/// <summary>
		/// Gets or sets a value representing the URL for the connection.
		/// </summary>
		/// <returns>
		/// A String that represent the URL for the connection.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The property was set to null.
		///</exception>
		[
		Category("Behavior"),
		DefaultValue(""),
		Description("The location of a data source or target."),
		Editor(typeof(DataSocketUrlEditor), typeof(UITypeEditor))
		]
		public string Url
		{
			get
			{
				ValidateNotDisposed();
				string url = this.nativeAxDataSocket.Url;
				// Same normalization as ActualUrl. This matches DefaultValue(""), so an unset URL
				// is not serialized by the designer.
				return url != null ? url : string.Empty;
			}

			set
			{
				ValidateNotDisposed();
				// An empty string is accepted; only null is rejected.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				this.nativeAxDataSocket.Url = value;
			}
		}
		#endregion

		#region Events
	
		/// <summary>
		/// Occurs when the status of the connection changes.
		/// </summary>
		[
		Category("Behavior"),
		Description("Occurs when the status of the connection changes.")
		]
		public event ConnectionStatusUpdatedEventHandler ConnectionStatusUpdated
		{
			add
			{
				ValidateNotDisposed();
				// Attaches the native listener before adding the handler. Removing the last
				// handler does not detach it; it lives until Dispose.
				lock(this)
				{
					// Create helper and listen for event during first registration.
					this.AttachNativeHandlers();

					// Let the base class handle the event multi-cast.
					base.Events.AddHandler(EventConnectionStatusUpdated, value);
				}
			}

			remove
			{
				ValidateNotDisposed();
				// Only removes the managed handler. The native listener attached on first add
				// stays in place.
				lock(this)
				{
					// Let the base class handle the event multi-cast.
					base.Events.RemoveHandler(EventConnectionStatusUpdated, value);
				}
			}
		}

		/// <summary>
		/// Occurs when the value or attributes of the data are updated.
		/// </summary>
		[
		Category("Behavior"),
		Description("Occurs when the value or attributes of the data are updated. ")
		]
		public event DataUpdatedEventHandler DataUpdated
		{
			add
			{
				ValidateNotDisposed();
				lock(this)
				{
					// Create helper and listen for event during first registration.
					this.AttachNativeHandlers();

					// Let the base class handle the event multi-cast.
					base.Events.AddHandler(EventDataUpdated, value);
				}
			}

			remove
			{
				ValidateNotDisposed();
				lock(this)
				{
					// Let the base class handle the event multi-cast.
					base.Events.RemoveHandler(EventDataUpdated, value);
				}
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Starts an asynchronous connection between the DataSocket and the
		/// current DataSocket server.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		public void Connect()
		{
			ValidateNotDisposed();
			this.nativeAxDataSocket.Connect();
		}
	
		/// <summary>
		/// Starts an asynchronous connection between the DataSocket and the
		/// current DataSocket server.
		/// </summary>
		/// <param name="url">
		/// The URL of the data source or target to which to connect.
		///</param>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="url"/> parameter was null.
		/// </exception>
		public void Connect(string url)
		{
			ValidateNotDisposed();
			if (url == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("url");
			}
			// Uses the current AccessMode property, which is read back from the native object,
			// rather than a cached value.
			this.nativeAxDataSocket.ConnectTo(url, this.AccessMode); 
		}

		/// <summary>
		/// Starts an asynchronous connection between the DataSocket and the
		/// current DataSocket server.
		/// </summary>
		/// <param name="url">
		/// The URL of the data source or target to which to connect.
		///</param>
		/// <param name="accessMode">
		/// The AccessMode of the connection.
		/// </param>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="url"/> parameter was null.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="accessMode"/> parameter does not specify a value
		/// that is a member of <see cref="AccessMode"/>.
		/// </exception>
		public void Connect(string url, AccessMode accessMode)
		{
			ValidateNotDisposed();
			if (url == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("url");
			}
			if (!Enum.IsDefined(typeof(AccessMode), accessMode))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument(
					"accessMode", (int)accessMode, typeof(AccessMode));
			}
			this.nativeAxDataSocket.ConnectTo(url, accessMode); 
		}

		/// <summary>
		/// Makes a synchronous connection between the DataSocket and the
		/// current DataSocket server.
		/// </summary>
		/// <param name="timeout">
		/// A Integer that represents the time to wait for a response in
		/// milliseconds.
		/// </param>
		/// <returns>
		/// Returns true if the connection was successfully made; otherwise,
		/// false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncConnect(int timeout)
		{
			ValidateNotDisposed();
			ValidateTimeout(timeout);
			return this.nativeAxDataSocket.SyncConnect(timeout);
		}

		/// <summary>
		/// Makes a synchronous connection between the DataSocket and the
		/// current DataSocket server.
		/// </summary>
		/// <param name="timeout">
		/// A Time Span that represents the time to wait for a response.
		/// </param>
		/// <returns>
		/// Returns true if the connection was successfully made; otherwise,
		/// false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncConnect(TimeSpan timeout)
		{
			// Checks the span before converting. The int overload then checks for disposal, so a
			// negative span on a disposed object reports the timeout, not the disposal.
			// Convert.ToInt32 rounds to the nearest even number: 2.5 ms becomes 2 and 3.5 ms
			// becomes 4. Spans over int.MaxValue ms, about 24.8 days, throw OverflowException.
			ValidateTimeout(timeout);
			return this.SyncConnect(Convert.ToInt32(timeout.TotalMilliseconds));
		}

		/// <summary>
		/// Makes a synchronous connection between the DataSocket and a new
		/// data source or target.
		/// </summary>
		/// <param name="url">
		/// The URL of the data source or target to which to connect.
		///</param>
		/// <param name="timeout">
		/// A Integer that represents the time to wait for a response in
		/// milliseconds.
		/// </param>
		/// <returns>
		/// Returns true if the connection was successfully made; otherwise,
		/// false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="url"/> parameter was null.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncConnect(string url, int timeout)
		{
			ValidateNotDisposed();
			if (url == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("url");
			} 
			ValidateTimeout(timeout);
			// Takes the access mode from the AccessMode property, as Connect(url) does.
			return this.nativeAxDataSocket.SyncConnectTo(
				url, this.AccessMode, timeout);
		}

		/// <summary>
		/// Makes a synchronous connection between the DataSocket and a new
		/// data source or target.
		/// </summary>
		/// <param name="url">
		/// The URL of the data source or target to which to connect.
		///</param>
		/// <param name="timeout">
		/// A Time Span that represents the time to wait for a response.
		/// </param>
		/// <returns>
		/// Returns true if the connection was successfully made; otherwise,
		/// false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="url"/> parameter was null.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncConnect(string url, TimeSpan timeout)
		{
			// Same conversion as the other TimeSpan overloads. The url null check happens in the
			// int overload, after the timeout check.
			ValidateTimeout(timeout);
			return this.SyncConnect(url, Convert.ToInt32(timeout.TotalMilliseconds));
		}

		/// <summary>
		/// Makes a synchronous connection between the DataSocket and a new
		/// data source or target.
		/// </summary>
		/// <param name="url">
		/// The URL of the data source or target to which to connect.
		///</param>
		/// <param name="accessMode">
		/// The AccessMode of the connection.
		/// </param>
		/// <param name="timeout">
		/// A Integer that represents the time to wait for a response in
		/// milliseconds.
		/// </param>
		/// <returns>
		/// Returns true if the connection was successfully made; otherwise,
		/// false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="url"/> parameter was null.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="accessMode"/> parameter does not specify a value
		/// that is a member of <see cref="AccessMode"/>, or the
		/// <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncConnect(string url, AccessMode accessMode,
			int timeout)
		{
			// Checks run in this order: disposal, url, accessMode, then timeout. The first failure
			// decides which exception the caller sees.
			ValidateNotDisposed();
			if (url == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("url");
			}
			if (!Enum.IsDefined(typeof(AccessMode), accessMode))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument(
					"accessMode", (int)accessMode, typeof(AccessMode));
			}
			ValidateTimeout(timeout);
			return this.nativeAxDataSocket.SyncConnectTo(
				url, accessMode, timeout);
		}

		/// <summary>
		/// Makes a synchronous connection between the DataSocket and a new
		/// data source or target.
		/// </summary>
		/// <param name="url">
		/// The URL of the data source or target to which to connect.
		///</param>
		/// <param name="accessMode">
		/// The AccessMode of the connection.
		/// </param>
		/// <param name="timeout">
		/// A Time Span that represents the time to wait for a response.
		/// </param>
		/// <returns>
		/// Returns true if the connection was successfully made; otherwise,
		/// false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="url"/> parameter was null.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="accessMode"/> parameter does not specify a value
		/// that is a member of <see cref="AccessMode"/>, or the
		/// <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncConnect(string url, AccessMode accessMode,
			TimeSpan timeout)
		{
			// Same conversion as the other TimeSpan overloads. The url and accessMode checks run
			// in the int overload, after the timeout check.
			ValidateTimeout(timeout);
			return this.SyncConnect(url, accessMode, Convert.ToInt32(timeout.TotalMilliseconds));
		}

		/// <summary>
		/// Starts an asynchronous disconnection between the DataSocket and
		/// the current DataSocket server.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		public void Disconnect()
		{
			ValidateNotDisposed();
			this.nativeAxDataSocket.Disconnect();
		}

		/// <summary>
		/// Makes a synchronous disconnection between the DataSocket and the
		/// current DataSocket server.
		/// </summary>
		/// <param name="timeout">
		/// A Integer that represents the time Time Span to wait for a response
		/// in milliseconds.
		/// </param>
		/// <returns>
		/// true if the DataSocket disconnected from the current DataSocket
		/// server; otherwise, false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncDisconnect(int timeout)
		{
			ValidateNotDisposed();
			ValidateTimeout(timeout);
			return this.nativeAxDataSocket.SyncDisconnect(timeout);
		}

		/// <summary>
		/// Makes a synchronous disconnection between the DataSocket and the
		/// current DataSocket server.
		/// </summary>
		/// <param name="timeout">
		/// A Time Span that represents the time to wait for a response.
		/// </param>
		/// <returns>
		/// true if the DataSocket disconnected from the current DataSocket
		/// server; otherwise, false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncDisconnect(TimeSpan timeout)
		{
			ValidateTimeout(timeout);
			return this.SyncDisconnect(Convert.ToInt32(timeout.TotalMilliseconds));
		}

		/// <summary>
		/// Makes a synchronous write to a target.
		/// </summary>
		/// <param name="data">
		/// The data to write.
		/// </param>
		/// <param name="timeout">
		/// An Integer that represents the amount of time to wait in
		/// milliseconds.
		/// </param>
		/// <returns>
		/// true if the write is successful; otherwise, false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncWrite(object data, int timeout)
		{
			ValidateNotDisposed();
			ValidateTimeout(timeout);
			return this.nativeAxDataSocket.SyncWrite(DataSocketData.ValueProxy.GetReturnValue(data), timeout);
		}

		/// <summary>
		/// Makes a synchronous write to a target.
		/// </summary>
		/// <param name="data">
		/// The data to write.
		/// </param>
		/// <param name="timeout">
		/// A Time Span that represents the amount of time to wait.
		/// </param>
		/// <returns>
		/// true if the write is successful; otherwise, false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncWrite(object data, TimeSpan timeout)
		{
			ValidateTimeout(timeout);
			return this.SyncWrite(data, Convert.ToInt32(timeout.TotalMilliseconds));
		}

		/// <summary>
		/// Makes a synchronous read and receives the most recent data from a
		/// data source into a buffer.
		/// </summary>
		/// <param name="timeout">
		/// An Integer that represent the amount of time to wait for a response
		/// in milliseconds.
		/// </param>
		/// <returns>
		/// true if the read was successful; otherwise, false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncRead(int timeout)
		{
			ValidateNotDisposed();
			ValidateTimeout(timeout);
			return this.nativeAxDataSocket.SyncRead(timeout);
		}

		/// <summary>
		/// Makes a synchronous read and receives the most recent data from a
		/// data source into a buffer.
		/// </summary>
		/// <param name="timeout">
		/// A Time Span that represents the amount of time to wait.
		/// </param>
		/// <returns>
		/// true if the read was successful; otherwise, false.
		///</returns>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="timeout"/> value was less than zero.
		/// </exception>
		public bool SyncRead(TimeSpan timeout)
		{
			ValidateTimeout(timeout);
			return this.SyncRead(Convert.ToInt32(timeout.TotalMilliseconds));
		}

		/// <summary>
		/// Attempts to manually update the DataSocket to get the most current
		/// data from a data source.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// <para>
		/// The <see cref="DataSocket"/> is not connected.
		/// </para>
		/// <para>
		/// -or-
		/// </para>
		/// <para>
		/// The object has been disposed.
		/// </para>
		/// </exception>
		public void Update()
		{
			try
			{
				// Stays inside the try, but the disposed exception is not a COMException, so it
				// passes through the catch unchanged.
				ValidateNotDisposed();
				this.nativeAxDataSocket.Update();
			}
			catch(COMException ex)
			{
				// Only this HRESULT is treated as "not connected". Every other COM error is
				// rethrown with its original stack.
				if (ex.ErrorCode == Update_InvalidOperationException)
				{
					throw ExceptionBuilder.DataSocketNotConnected();
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Displays the DataSocket Server URL Dialog to build a URL for a
		/// DataSocket connection.
		/// </summary>
		public void SelectUrl()
		{
			// Passes empty strings rather than null, because the full overload rejects null for
			// every string argument.
			SelectUrl(string.Empty, string.Empty, SelectOptions.Default, string.Empty);
		}

		/// <summary>
		/// Displays the DataSocket Server URL Dialog to build a URL for a
		/// DataSocket connection.
		/// </summary>
		/// <param name="startUrl">
		/// The URL in the top text box when the DataSocket Server URL dialog
		/// opens.
		/// </param>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="startUrl"/> parameter was null.
		/// </exception>
		public void SelectUrl(string startUrl)
		{
			SelectUrl(startUrl, string.Empty, SelectOptions.Default, string.Empty);
		}

		/// <summary>
		/// Displays the DataSocket Server URL Dialog to build a URL for a
		/// DataSocket connection.
		/// </summary>
		/// <param name="startUrl">
		/// The URL in the top text box when the DataSocket Server URL dialog
		/// opens.
		/// </param>
		/// <param name="title">
		/// The title of the DataSocket Server URL dialog.
		/// </param>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="startUrl"/> parameter was null.
		/// <para>
		/// -or-
		/// </para>
		/// <para>
		/// The <paramref name="title"/> was null.
		/// </para>
		/// </exception>
		public void SelectUrl(string startUrl, string title)
		{
			SelectUrl(startUrl, title, SelectOptions.Default, string.Empty);
		}

		/// <summary>
		/// Displays the DataSocket Server URL Dialog to build a URL for a
		/// DataSocket connection.
		/// </summary>
		/// <param name="startUrl">
		/// The URL in the top text box when the DataSocket Server URL dialog
		/// opens.
		/// </param>
		/// <param name="title">
		/// The title of the DataSocket Server URL dialog.
		/// </param>
		/// <param name="options">
		/// The options to configure the DataSocket Server URL dialog.
		/// </param>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="startUrl"/> parameter was null.
		/// <para>
		/// -or-
		/// </para>
		/// <para>
		/// The <paramref name="title"/> was null.
		/// </para>
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="options"/> parameter does not specify a valid
		/// value for <see cref="SelectOptions"/>.
		/// </exception>
		public void SelectUrl(string startUrl, string title, SelectOptions options)
		{
			SelectUrl(startUrl, title, options, string.Empty);
		}

		/// <summary>
		/// Displays the DataSocket Server URL Dialog to build a URL for a
		/// DataSocket connection.
		/// </summary>
		/// <param name="startUrl">
		/// The URL in the top text box when the DataSocket Server URL dialog
		/// opens.
		/// </param>
		/// <param name="title">
		/// The title of the DataSocket Server URL dialog.
		/// </param>
		/// <param name="options">
		/// The options to configure the DataSocket Server URL dialog.
		/// </param>
		/// <param name="filter">
		/// The extension filter to use.
		/// </param>
		/// <exception cref="System.InvalidOperationException">
		/// The object has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// The <paramref name="startUrl"/> parameter was null.
		/// <para>
		/// -or-
		/// </para>
		/// <para>
		/// The <paramref name="title"/> was null.
		/// </para>
		/// <para>
		/// -or-
		/// </para>
		/// <para>
		/// The <paramref name="filter"/> was null.
		/// </para>
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The <paramref name="options"/> parameter does not specify a value
		/// that is a member of the <see cref="SelectOptions"/> enumeration.
		/// </exception>
		public void SelectUrl(string startUrl, string title, SelectOptions options, string filter)
		{
			// Checks run in this order: disposal, startUrl, title, options, then filter. Empty
			// strings are accepted for all three strings.
			ValidateNotDisposed();
			if (startUrl == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("startUrl");
			}
			if (title == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("title");
			}
			// Enum.IsDefined matches only declared members, so a bitwise combination of
			// SelectOptions that is not itself declared is rejected.
			if (!Enum.IsDefined(typeof(SelectOptions), options))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument(
					"options", (int)options, typeof(SelectOptions));
			}
			if (filter == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("filter");
			}
			this.nativeAxDataSocket.SelectURL(startUrl, title, options, filter);
		}

		/// <summary>
		/// Raises the <see cref="DataUpdated"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="DataUpdatedEventArgs"/> that contains this event
		/// data.
		/// </param>
		/// <exception cref="System.ArgumentException">
		/// The <paramref name="e"/> parameter is not an instance of the
		/// <see cref="DataUpdatedEventArgs"/> class.
		/// </exception>
		protected virtual void OnDataUpdated(DataUpdatedEventArgs e)
		{
			ValidateNotDisposed();
			// Throws once disposed, so a native event routed after Dispose is not forwarded.
			// Overrides must call the base method for subscribers to be notified.
			base.RaiseEvent(EventDataUpdated, e);
		}

		/// <summary>
		/// Raises the <see cref="ConnectionStatusUpdated"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="ConnectionStatusUpdatedEventArgs"/> that contains this
		/// event data.
		/// </param>
		/// <exception cref="System.ArgumentException">
		/// The <paramref name="e"/> parameter is not an instance of the
		/// <see cref="ConnectionStatusUpdatedEventArgs"/> class.
		/// </exception>
		protected virtual void OnConnectionStatusUpdated(ConnectionStatusUpdatedEventArgs e)
		{
			ValidateNotDisposed();
			// Same rule as OnDataUpdated: it throws once disposed, and overrides must call base to
			// notify subscribers.
			base.RaiseEvent(EventConnectionStatusUpdated, e);
		}
		#endregion

		#region Event Handling
		
		/// <summary>
		/// Routes any DataUpdated events raised by the underlying native
		/// component to the managed DataUpdated event.
		/// </summary>
		/// <param name="sender">
		/// The object where the event handler is attached.
		/// </param>
		/// <param name="e">
		/// A <see cref="DataUpdatedEventArgs"/> that contains the event
		/// data.
		/// </param>
		private void OnNativeDataUpdated(Object sender, DataUpdatedEventArgs e)
		{
			// The native sender is dropped. Subscribers receive this component through the managed
			// event.
			this.OnDataUpdated(e);
		}

		/// <summary>
		/// Routes any StatusUpdated events raised by the underlying native
		/// component to the managed ConnectionStatusUpdated event.
		/// </summary>
		/// <param name="sender">
		/// The object where the event handler is attached.
		/// </param>
		/// <param name="e">
		/// A <see cref="ConnectionStatusUpdatedEventArgs"/> that contains the
		/// event data.
		/// </param>
		private void OnNativeConnectionStatusUpdated(
			Object sender,
			ConnectionStatusUpdatedEventArgs e)
		{
			// The native sender is dropped here as well. The status change is re-raised as this
			// component's event.
			this.OnConnectionStatusUpdated(e);
		}
		#endregion
		
		#region Internal Methods
        /// <summary>
        /// Skips license validation and container registration, which only the public constructors
        /// perform.
        /// </summary>
        internal static DataSocket CreateOpened()
        {
            return new DataSocket(DataSocket.CreateNativeObject());
        }

		/// <summary>
		/// Builds the native object through a licensing class factory so the license key can be
		/// passed to CreateInstanceLic. A missing factory, a null instance, a COMException or a
		/// FileNotFoundException all surface as "not installed". An instance without the expected
		/// interface is reported as an interface retrieval failure instead.
		/// </summary>
		internal static Win32.IAxDataSocket CreateNativeObject()
		{
			Win32.IAxDataSocket axDataSocket = null;
			Win32.IClassFactory2 factory = null;
			try
			{
				// Create the ActiveX object
				Guid AxDataSocket = typeof(Win32.AxDataSocket).GUID;
				Guid AxClassFactory = typeof(Win32.IClassFactory2).GUID;
				// Asks only for an in-process server. If the class is not registered, this fails
				// here rather than during a later call.
				factory = Win32.CoGetClassObject(ref AxDataSocket,
					ClassContextInprocServer, IntPtr.Zero,
					ref AxClassFactory);         
			if (factory == null)
				throw ExceptionBuilder.DataSocketNotInstalled();
			Guid AxIDataSocket = typeof(Win32.IAxDataSocket).GUID;
			object instance = null;
			// Passes the license key so that the instance is created under a runtime license.
			factory.CreateInstanceLic(null, null, ref AxIDataSocket,
								  LicenseKey, out instance);
			if (instance == null)
				throw ExceptionBuilder.DataSocketNotInstalled();
			// Uses "as" so that a wrong interface gives the specific exception below instead of an
			// InvalidCastException.
			axDataSocket = (instance as Win32.IAxDataSocket);
              
			if (axDataSocket == null)
				throw ExceptionBuilder.DataSocketInterfaceRetrievalFailed();
			}
			catch (COMException comEx)
			{
				throw ExceptionBuilder.DataSocketNotInstalled(comEx);
			}
			catch (FileNotFoundException fileNotFoundEx)
			{
				throw ExceptionBuilder.DataSocketNotInstalled(fileNotFoundEx);
			}
			finally
			{
				// Release the factory or a memory leak will occur.
				if (factory != null)
					Marshal.ReleaseComObject(factory);
			}
			// Reached only when every failure path above has thrown, so a null here would mean a
			// missing check.
			System.Diagnostics.Debug.Assert((axDataSocket!= null));
			return axDataSocket;
		}

		/// <summary>
		/// Stores the native object before setting AccessMode, because the AccessMode setter calls
		/// ValidateNotDisposed, which throws while nativeAxDataSocket is still null. Both
		/// constructors run this, so the native object's access mode is always reset to
		/// ReadAutoUpdate, even one passed in from outside.
		/// </summary>
		private void Initialize(Win32.IAxDataSocket axDataSocket)
		{
			System.Diagnostics.Debug.Assert(axDataSocket != null);

			this.nativeAxDataSocket = axDataSocket;

			// Default the access mode to ReadAutoUpdate and AutoConnect to true.
			this.automaticallyConnectOnInit = true;
			// Goes through the public setter, not the native field, so the value is range-checked
			// like any caller's value.
			this.AccessMode = AccessMode.ReadAutoUpdate;
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Creates the helper only on the first subscription to either event, so both events share
		/// one native listener. Later calls do nothing.
		/// </summary>
		private void AttachNativeHandlers()
		{
			if (updateHandling == null)
			{
				updateHandling = new Update(this.nativeAxDataSocket);
				updateHandling.DataUpdated +=
					new DataUpdatedEventHandler(this.OnNativeDataUpdated);
				updateHandling.ConnectionStatusUpdated +=
					new ConnectionStatusUpdatedEventHandler(
					this.OnNativeConnectionStatusUpdated);
			}
		}

		private void ValidateNotDisposed()
		{
			// Both conditions are needed: IsDisposed comes from the base class, while the null
			// field is set by Dispose(true) here.
			if (this.IsDisposed || this.nativeAxDataSocket == null)
			{
				throw ExceptionBuilderBase.ObjectDisposed(this);
			}
		}
		/// <summary>
		/// Zero is allowed. How the native object treats a zero wait is up to it.
		/// </summary>
		private static void ValidateTimeout(int timeout)
		{
			if (timeout < 0)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("timeout");
			}
		}
		/// <summary>
		/// Rejects any negative span, even one like -0.4 ms that would round to zero.
		/// </summary>
		private static void ValidateTimeout(TimeSpan timeout)
		{
			if (timeout.TotalMilliseconds < 0)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("timeout");
			}
		}
		#endregion

		#region Data
		/// <summary>
		/// These are identity keys into the per-instance event list. They are shared by every
		/// instance, but each instance stores its own handlers under them.
		/// </summary>
		private static readonly object EventConnectionStatusUpdated = new object();
		private static readonly object EventDataUpdated = new object();

		/// <summary>
		/// This has no initializer here; Initialize sets it after the native object is in place, as
		/// the CAUTION note requires.
		/// </summary>
		private bool automaticallyConnectOnInit; // true: Automatically connects on EndInit;
		                                         // otherwise, false. Default=true.
		private Update updateHandling;			// Handles the events raised by the native
		// object
		private Win32.IAxDataSocket nativeAxDataSocket;		// Native reference to DataSocket

		// Constants
		private const int Update_InvalidOperationException = unchecked((int)0x80004005); // E_FAIL
		private const string LicenseKey = "YOUR_LICENSE_KEY";
		private const uint ClassContextInprocServer = 1; // CLSCTX_INPROC_SERVER
		#endregion
	}
}
