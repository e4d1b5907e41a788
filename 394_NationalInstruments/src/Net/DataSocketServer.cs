/*
 * Manages one out-of-process COM server instance. _Start creates it once with CoCreateInstanceEx
 * and marks the component open, and Start, Show and Hide all pass through _Start, so any of them
 * starts the server if needed. Shutdown closes and releases the COM object and clears the
 * reference, so a later Start creates a fresh one. Auto-start happens in the (bool, bool)
 * constructor or, for container-created instances, in EndInit at run time; auto-shutdown happens
 * in Dispose.
 */
namespace NationalInstruments.Net
{
	using System ;
	using System.Security.Permissions ;
	using System.ComponentModel ;
	using System.Runtime.InteropServices ;

	using NationalInstruments.Net.Internal ;
	using NationalInstruments.Net.Internal.Design ;

	/// <include file="Includes.xml" path="Docs/class[@name='DataSocketServer']/*" />
	[ LicenseProvider ( typeof ( NationalInstruments.Net.Internal.DataSocketLicenseProvider ) ) ]
	[ Designer ( typeof ( NationalInstruments.Net.Internal.Design.DataSocketServerDesigner ) ) ]
	[ Description ( "Encapsulates the interface to the National Instruments DataSocket Server." ) ]
	[ DefaultProperty ( "AutoStart" ) ]
	public class DataSocketServer : ComponentBase, ISupportInitialize
	{
		/// <summary>
		/// These defaults feed the IContainer constructor and the DefaultValue attributes on
		/// AutoStart and AutoShutdown, so changing one changes both.
		/// </summary>
		private const bool DefaultAutoStart = true ;
		private const bool DefaultAutoShutdown = true ;

		//---------------------------------------------------------------------
		// Fields
		//---------------------------------------------------------------------

		private Win32.IAxDataSocketServer server ;
		/// <summary>
		/// True only between a successful _Start and the next Shutdown.
		/// </summary>
		private bool isOpen ;

		private bool autoStart ;
		private bool autoShutdown ;

		//---------------------------------------------------------------------
		// Constructors and Finalizers
		//---------------------------------------------------------------------

		/// <include file="Includes.xml" path="Docs/constructor[@name='DataSocketServer-constructor']/*" />
		public DataSocketServer ( ) : this ( false, true )
		{
		}

		/// <include file="Includes.xml" path="Docs/constructor[@name='DataSocketServer-IContainer']/*" />
		[ SecurityPermission ( SecurityAction.Demand, UnmanagedCode = true ) ]
		[ EditorBrowsable ( EditorBrowsableState.Never ) ]
		public DataSocketServer ( IContainer container )
		{
			// Validate throws if no license is granted; the returned license is disposed at once
			// because only the check is needed.
			LicenseManager.Validate ( typeof ( DataSocketServer ), this ).Dispose ( ) ;

			if ( container != null )
				container.Add ( this ) ;

			// This path never starts the server itself; with the designer flow, starting waits for
			// EndInit so that property values set after construction are applied first.
			server = null ;
			isOpen = false ;

			autoStart = DefaultAutoStart ;
			autoShutdown = DefaultAutoShutdown ;
		}

		/// <include file="Includes.xml" path="Docs/constructor[@name='DataSocketServer-Boolean']/*" />
		public DataSocketServer ( bool autoStart ) : this ( autoStart, true )
		{
		}

		/// <include file="Includes.xml" path="Docs/constructor[@name='DataSocketServer-Boolean...']/*" />
		[ SecurityPermission ( SecurityAction.Demand, UnmanagedCode = true ) ]
		public DataSocketServer ( bool autoStart, bool autoShutdown )
		{
			LicenseManager.Validate ( typeof ( DataSocketServer ), this ).Dispose ( ) ;

			server = null ;
			isOpen = false ;
			this.autoStart = autoStart ;
			this.autoShutdown = autoShutdown ;
		
			// The parameterless constructor chains here with autoStart false, so it never starts
			// the server. With true, Start creates the server and Hide then hides its window.
			if ( this.autoStart )
			{
				Start ( ) ;
				Hide ( ) ;
			}
		}

		//---------------------------------------------------------------------
		// Overrides
		//---------------------------------------------------------------------

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketServer-ToString']/*" />
		public override string ToString ( )
		{
			ThrowExceptionIfDisposed ( ) ;
			return string.Format ( System.Globalization.CultureInfo.CurrentCulture, "{0}: IsOpen={1}", this.GetType ( ).Name, isOpen ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketServer-Dispose-Boolean']/*" />
		protected override void Dispose ( bool disposing )
		{
			// After Shutdown the reference is already null. When autoShutdown is false, the
			// reference is simply dropped without Close or ReleaseComObject, so the server process
			// keeps running.
			lock ( this )
			{
				if ( null != server )
				{
					if ( autoShutdown )
						Shutdown ( ) ;
					
					server = null ;
				}
			}
			base.Dispose ( disposing ) ;
		}

		//---------------------------------------------------------------------
		// ISupportInitialize methods
		//---------------------------------------------------------------------

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketServer-BeginInit']/*" />
		void ISupportInitialize.BeginInit ( )
		{
			ThrowExceptionIfDisposed ( ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketServer-EndInit']/*" />
		void ISupportInitialize.EndInit ( )
		{
			ThrowExceptionIfDisposed ( ) ;

			if ( autoStart )
			{
				// This starts the server only at run time, meaning there is no site or the site is
				// not in design mode, so opening a form in the designer never launches it.
				if ( null == Site || ( null != Site && false == Site.DesignMode ) )
				{
					Start ( ) ;
					Hide ( ) ;
				}
			}
		}

		//---------------------------------------------------------------------
		// Public Properties
		//---------------------------------------------------------------------
		
		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketServer-AutoStart']/*" />
		[ DefaultValue ( DefaultAutoStart ) ]
		[ EditorBrowsable ( EditorBrowsableState.Never ) ]
		[ Category ( "Design" ) ]
		[ Description ( "Automatically starts the DataSocket Server when the form loads." ) ]
		public bool AutoStart 
		{
			get
			{
				ThrowExceptionIfDisposed ( ) ;
				return ( autoStart ) ;
			}
			set
			{
				ThrowExceptionIfDisposed ( ) ;
				autoStart = value ;
			}
		}

		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketServer-AutoShutdown']/*" />
		[ DefaultValue ( DefaultAutoShutdown ) ]
		[ EditorBrowsable ( EditorBrowsableState.Never ) ]
		[ Category ( "Design" ) ]
		[ Description ( "Automatically shuts down the DataSocket Server when the object is disposed." ) ]
		public bool AutoShutdown
		{
			get
			{
				ThrowExceptionIfDisposed ( ) ;
				return ( autoShutdown ) ;
			}
			set
			{
				ThrowExceptionIfDisposed ( ) ;
				autoShutdown = value ;
			}
		}

		/// <include file="Includes.xml" path="Docs/property[@name='DataSocketServer-IsOpen']/*" />
		[ Browsable ( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public bool IsOpen
		{
			get
			{
				ThrowExceptionIfDisposed ( ) ;
				return ( isOpen ) ;
			}
		}

		//---------------------------------------------------------------------
		// Public methods
		//---------------------------------------------------------------------

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketServer-Start']/*" />
		public void Start ( )
		{
			ThrowExceptionIfDisposed ( ) ;
			_Start ( ) ;
		}

		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketServer-Show']/*" />
		public void Show ( )
		{
			ThrowExceptionIfDisposed ( ) ;
			// _Start runs first so that server is non-null before Show is called on it.
			_Start ( ) ;
			server.Show ( ) ; 
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketServer-Hide']/*" />
		public void Hide ( )
		{
			ThrowExceptionIfDisposed ( ) ;
			_Start ( ) ;
			server.Hide ( ) ; 
		}
		
		/// <include file="Includes.xml" path="Docs/method[@name='DataSocketServer-Shutdown']/*" />
		public void Shutdown ( )
		{
			ThrowExceptionIfDisposed ( ) ;

			// Calling this when the server was never started, or was already shut down, does
			// nothing.
			if ( null != server && isOpen )
			{
				server.Close ( ) ;
				// Releasing the wrapper drops this process's reference to the COM object; setting
				// server to null below lets _Start create a new instance later.
				Marshal.ReleaseComObject ( server ) ;
				isOpen = false ;

				server = null ;
			}
		}

		//---------------------------------------------------------------------
		// Private
		//---------------------------------------------------------------------

		private void _Start ( )
		{
			// A second call while a server exists does nothing, which is why Show and Hide can
			// call this freely.
			if ( null != server )
				return ;

			// A null server name makes CoCreateInstanceEx target the local machine; the other
			// fields must be zero.
			Win32.COSERVERINFO serverInfo ;
			serverInfo.pwszName		= null ;
			serverInfo.pAuthInfo	= IntPtr.Zero ;
			serverInfo.dwReserved1	= 0 ;
			serverInfo.dwReserved2	= 0 ;

			// One MULTI_QI entry asks for IUnknown; CoCreateInstanceEx writes the resulting
			// interface into pItf.
			Win32.MULTI_QI [ ] qi = new Win32.MULTI_QI[1] ;
			qi[0].hr = 0 ;
			qi[0].pIID = IntPtr.Zero ;
			qi[0].pItf = null ;

			GCHandle hIID = new GCHandle ( ) ;
			
			try
			{
				// The IID is pinned because native code reads it through the raw pIID address; the
				// finally block frees the handle on both success and failure.
				hIID = GCHandle.Alloc ( Win32.IID_IUnknown, GCHandleType.Pinned ) ;
				qi[0].pIID = hIID.AddrOfPinnedObject ( ) ;

				Guid clsid = typeof ( Win32.AxDataSocketServer ).GUID ;
				Win32.CoCreateInstanceEx ( ref clsid, null, 4 /* CLSCTX_LOCAL_SERVER */, ref serverInfo, 1, qi ) ;
			}
			catch ( COMException e )
			{
				throw ExceptionBuilder.DataSocketNotInstalled ( e ) ;
			}
			finally
			{
				if ( hIID.IsAllocated )
					hIID.Free ( ) ;
			}

			// If the object does not expose IAxDataSocketServer, the cast yields null and a
			// different exception is thrown, leaving isOpen false.
			server = qi[0].pItf as Win32.IAxDataSocketServer ;
			if ( null == server )
				throw ExceptionBuilder.DataSocketServerNotInstalled ( ) ;

			isOpen = true ;
		}
	}
}
