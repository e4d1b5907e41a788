namespace NationalInstruments.Net
{
	using System ;
	using System.Security.Permissions ;
	using System.ComponentModel ;

	using NationalInstruments.Net.Internal ;
	using NationalInstruments.Net.Internal.Design ;

	/// <include file="Includes.xml" path="Docs/class[@name='DataSocketBinding']/*" />
	[ TypeConverter ( typeof ( NationalInstruments.Net.Internal.Design.DataSocketBindingConverter ) ) ]
	[ DefaultProperty ( "Name" ) ]
	public class DataSocketBinding : MarshalByRefObject, IDisposable
	{
		// Fields
		//---------------------------------------------------------------------

		private DataSocket dataSocket ;
		private string name ;
		private EventHandlerList eventHandlerList ;
		private bool isDisposed ;

		private static readonly object EVT_DATAUPDATED = new object ( ) ;
		private static readonly object EVT_STATUSUPDATED = new object ( ) ;

		//---------------------------------------------------------------------
		// Constructors
		//---------------------------------------------------------------------

		/// <include file="Includes.xml" path="Docs/constructor[@name='DataSocketBinding-constructor']/*" />
		public DataSocketBinding ( )
		{
			dataSocket = new DataSocket ( ) ;
			name = this.GetType ( ).Name ;

			eventHandlerList = new EventHandlerList ( ) ;
			isDisposed = false ;

			// register first before adding user handlers
			dataSocket.DataUpdated			+= dataSocket_DataUpdated ;
			dataSocket.ConnectionStatusUpdated	+= dataSocket_ConnectionStatusUpdated ;
		}

		//---------------------------------------------------------------------
		// Overrides
		//---------------------------------------------------------------------

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-ToString']/*" />
		public override string ToString ()
		{
			return string.Format ( System.Globalization.CultureInfo.CurrentCulture, "{0}: Name={1},Url={2}", this.GetType ( ).Name, name, this.Url ) ;
		}

		//---------------------------------------------------------------------
		// Public Events
		//---------------------------------------------------------------------

#pragma warning disable 1591 // 1591 - Warning as Error: Missing XML comment for publicly visible type or member 'Type_or_Member'
		internal event BindingDataUpdatedEventHandler BindingDataUpdated 
		{
			add
			{
				lock ( this ) 
				{ 
					Events.AddHandler ( EVT_DATAUPDATED, value ) ; 
				}
			}
			remove
			{
				lock ( this ) 
				{ 
					if ( null != Events )
						Events.RemoveHandler ( EVT_DATAUPDATED, value ) ; 
				}
			}
		}

		internal event BindingStatusUpdatedEventHandler BindingStatusUpdated 
		{
			add
			{
				lock ( this ) 
				{ 
					Events.AddHandler ( EVT_STATUSUPDATED, value ) ; 
				}
			}
			remove
			{
				lock ( this ) 
				{ 
					if ( null != Events )
						Events.RemoveHandler ( EVT_STATUSUPDATED, value ) ; 
				}
			}
	}
#pragma warning restore 1591 // 1591 - Warning as Error: Missing XML comment for publicly visible type or member 'Type_or_Member'

		//---------------------------------------------------------------------
		// Private Events
		//---------------------------------------------------------------------

		private void dataSocket_DataUpdated ( object sender, DataUpdatedEventArgs args )
		{
			BindingDataUpdatedEventHandler handler = Events [ EVT_DATAUPDATED ] as BindingDataUpdatedEventHandler ;
			if ( null != handler )
			{
				BindingDataUpdatedEventArgs a = new BindingDataUpdatedEventArgs ( this ) ;
				handler ( this, a ) ;
			}
		}

		private void dataSocket_ConnectionStatusUpdated ( object sender, ConnectionStatusUpdatedEventArgs args )
		{
			BindingStatusUpdatedEventHandler handler = Events [ EVT_STATUSUPDATED ] as BindingStatusUpdatedEventHandler ;
			if ( null != handler )
			{
				BindingStatusUpdatedEventArgs a = null ;
				if ( null == args )
				{
					a = new BindingStatusUpdatedEventArgs ( this, ConnectionStatus.Unconnected, 0, string.Empty ) ;
				}
				else
				{
					a = new BindingStatusUpdatedEventArgs ( this, args.Status, args.ErrorCode, args.Message ) ;
				}
				handler ( this, a ) ;
			}
		}

		//---------------------------------------------------------------------
		// Public Properties
		//---------------------------------------------------------------------

		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-AccessMode']/*" />
		[ Category ( "Behavior" ) ]
		[ Description ( "The access mode for the connection." ) ]
		[ DefaultValue ( AccessMode.ReadAutoUpdate ) ]
		public AccessMode AccessMode
		{
			get
			{
				return ( dataSocket.AccessMode ) ; 
			}
#if !NO_CONTROLLER_OPEN
			set
			{
				dataSocket.AccessMode = value ;
			}
#endif
		}

		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-ActualUrl']/*" />
		[ Browsable ( false ) ]
		public string ActualUrl
		{
			get
			{
				return dataSocket.ActualUrl ;
			}
		}
		
		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-ClientBufferMaxBytes']/*" />
		[ Description ( "The maximum number of bytes that is allowed in the data buffer." ) ]
		[ Category ( "Behavior" ) ]
		[ DefaultValue ( 104857600 ) ]
		public int ClientBufferMaxBytes
		{
			get
			{
				return dataSocket.ClientBufferMaxBytes ;
			}
#if !NO_CONTROLLER_OPEN
			set
			{
				dataSocket.ClientBufferMaxBytes = value ;
			}
#endif
		}
		
		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-ClientBufferMaxPackets']/*" />
		[ Category ( "Behavior" ) ]
		[ Description ( "The maximum number of packets that is allowed in the data buffer." ) ]
		[ DefaultValue ( 1 ) ]
		public int ClientBufferMaxPackets
		{
			get
			{
				return dataSocket.ClientBufferMaxPackets ;
			}
#if !NO_CONTROLLER_OPEN
			set
			{
				dataSocket.ClientBufferMaxPackets = value ;
			}
#endif
		}
		
		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-ClientBufferUtilizationBytes']/*" />
		[ Browsable ( false ) ]
		public double ClientBufferUtilizationBytes
		{
			get
			{
				return dataSocket.ClientBufferUtilizationBytes  ;
			}
		}
		
		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-ClientBufferUtilizationPackets']/*" />
		[ Browsable ( false ) ]
		public double ClientBufferUtilizationPackets
		{
			get
			{
				return dataSocket.ClientBufferUtilizationPackets  ;
			}
		}
		
		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-ConnectionStatus']/*" />
		[ Browsable ( false ) ]
		public ConnectionStatus ConnectionStatus
		{
			get
			{
				return dataSocket.ConnectionStatus ;
			}
		}
		
		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-IsConnected']/*" />
		[ Browsable ( false ) ]
		public bool IsConnected
		{
			get
			{
				return dataSocket.IsConnected ;
			}
		}

		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-LastError']/*" />
		[ Browsable ( false ) ]
		public int LastError
		{
			get
			{
				return dataSocket.LastError  ;
			}
		}

		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-LastMessage']/*" />
		[ Browsable ( false ) ]
		public string LastMessage
		{
			get
			{
				return dataSocket.LastMessage ;
			}
		}

		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-Name']/*" />
		[ Description ( "The name of the binding." ) ]
		[ Category ( "Behavior" ) ]
		public string Name
		{
			get
			{
				ThrowExceptionIfDisposed ( ) ;
				return ( name ) ;
			}
			set
			{
				ThrowExceptionIfDisposed ( ) ;

				if ( null == value )
					throw ExceptionBuilder.ArgumentNull ( "value" ) ;

				value = value.Trim ( ) ;
				if ( 0 == value.Length )
					throw ExceptionBuilder.BindingNamesCannotBeEmpty ( "value" ) ;

				name = value ;
			}
		}

		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-ReadMode']/*" />
		[ Category ( "Behavior" ) ]
		[ Description ( "The mode that specifies how the DataSocket binding reads data." ) ]
		[ DefaultValue ( ReadMode.Asynchronous ) ]
		public ReadMode ReadMode
		{
			get
			{
				return ( dataSocket.ReadMode ) ;
			}
#if !NO_CONTROLLER_OPEN
			set
			{
				dataSocket.ReadMode = value ;
			}
#endif
		}

		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-Url']/*" />
		[ DefaultValue ( "" ) ]
		[ Category ( "Behavior" ) ]
		[ Description ( "The location of the data source or target to which the DataSocket binding is connecting." ) ]
		[ Editor ( typeof ( NationalInstruments.Net.Internal.Design.DataSocketUrlEditor ), typeof ( System.Drawing.Design.UITypeEditor ) ) ]
		public string Url
		{
			get
			{
				return dataSocket.Url ;
			}
			set
			{
				dataSocket.Url = value ;
			}
		}

		//---------------------------------------------------------------------
		// Public methods
		//---------------------------------------------------------------------

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-Connect']/*" />
		public void Connect ( ) 
		{
			dataSocket.Connect ( ) ;
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-Connect-String']/*" />
		public void Connect ( string url ) 
		{
			dataSocket.Connect ( url ) ;
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-Connect-String-AccessMode']/*" />
		public void Connect ( string url, AccessMode accessMode ) 
		{
			dataSocket.Connect ( url, accessMode ) ;
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncConnect-Int32']/*" />
		public bool SyncConnect ( int timeout )
		{
			return dataSocket.SyncConnect ( timeout ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncConnect-TimeSpan']/*" />
		public bool SyncConnect ( TimeSpan timeout )
		{
			return dataSocket.SyncConnect ( timeout ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncConnect-String-Int32']/*" />
		public bool SyncConnect ( string url, int timeout ) 
		{
			return dataSocket.SyncConnect ( url, timeout ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncConnect-String-TimeSpan']/*" />
		public bool SyncConnect ( string url, TimeSpan timeout ) 
		{
			return dataSocket.SyncConnect ( url, timeout ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncConnect-String-AccessMode-Int32']/*" />
		public bool SyncConnect ( string url, AccessMode accessMode, int timeout ) 
		{
			return dataSocket.SyncConnect ( url, accessMode, timeout ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncConnect-String-AccessMode-TimeSpan']/*" />
		public bool SyncConnect ( string url, AccessMode accessMode, TimeSpan timeout ) 
		{
			return dataSocket.SyncConnect ( url, accessMode, timeout ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-Disconnect']/*" />
		public void Disconnect ( )
		{
			dataSocket.Disconnect ( ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncDisconnect-Int32']/*" />
		public bool SyncDisconnect ( int timeout )
		{
			return dataSocket.SyncDisconnect ( timeout ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncDisconnect-TimeSpan']/*" />
		public bool SyncDisconnect ( TimeSpan timeout )
		{
			return dataSocket.SyncDisconnect ( timeout ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncWrite-Object-Int32']/*" />
		public bool SyncWrite ( object data, int timeout ) 
		{
			return dataSocket.SyncWrite ( data, timeout ) ;
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncWrite-Object-TimeSpan']/*" />
		public bool SyncWrite ( object data, TimeSpan timeout ) 
		{
			return dataSocket.SyncWrite ( data, timeout ) ;
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncRead-Int32']/*" />
		public bool SyncRead ( int timeout ) 
		{
			return dataSocket.SyncRead ( timeout ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SyncRead-TimeSpan']/*" />
		public bool SyncRead ( TimeSpan timeout ) 
		{
			return dataSocket.SyncRead ( timeout ) ;
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-Update']/*" />
		public void Update ( ) 
		{
			dataSocket.Update ( ) ;
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SelectUrl']/*" />
		public void SelectUrl ( ) 
		{
			dataSocket.SelectUrl ( ) ;
		}
	
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SelectUrl-String']/*" />
		public void SelectUrl ( string startUrl ) 
		{
			dataSocket.SelectUrl ( startUrl ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SelectUrl-String-String']/*" />
		public void SelectUrl ( string startUrl, string title ) 
		{
			dataSocket.SelectUrl ( startUrl, title ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SelectUrl-String-String-SelectOptions']/*" />
		public void SelectUrl ( string startUrl, string title, SelectOptions options ) 
		{
			dataSocket.SelectUrl ( startUrl, title, options ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-SelectUrl-String-String-SelectOptions-Filter']/*" />
		public void SelectUrl ( string startUrl, string title, SelectOptions options, string filter ) 
		{
			dataSocket.SelectUrl ( startUrl, title, options, filter ) ;
		}
	
		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketBinding-Data']/*" />
		[ Browsable ( false ) ]
		public DataSocketData Data
		{
			get 
			{
				return dataSocket.Data ;
			}
		}

		//---------------------------------------------------------------------
		// IDisposable
		//---------------------------------------------------------------------

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-Dispose']/*" />
		public void Dispose ( )
		{
			Dispose ( true ) ;
			GC.SuppressFinalize ( this ) ;
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-Dispose-Boolean']/*" />
		protected virtual void Dispose ( bool disposing )
		{
			lock ( this )
			{
				if ( disposing )
				{
					this.isDisposed = true ;

					if ( null != dataSocket )
						dataSocket.Dispose ( ) ;

					if ( null != eventHandlerList )
					{
						eventHandlerList.Dispose ( ) ;
						eventHandlerList = null ;
					}
				}
			}
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-Finalize']/*" />
		~DataSocketBinding ( )
		{
			Dispose ( false ) ;
		}

		//-------------------------------------------------
		// Private Properties
		//-------------------------------------------------
		private System.ComponentModel.EventHandlerList Events
		{
			get
			{
				return ( eventHandlerList ) ;
			}
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-ThrowExceptionIfDisposed']/*" />
		private void ThrowExceptionIfDisposed ( )
		{
			if ( true == isDisposed )
				throw ExceptionBuilder.ObjectDisposed ( this ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketBinding-ShouldSerializeName']/*" />
		private bool ShouldSerializeName ( )
		{
			return ( true ) ;
		}
	}
}
