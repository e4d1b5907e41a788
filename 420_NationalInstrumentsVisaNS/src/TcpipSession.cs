using System;

namespace NationalInstruments.VisaNS
{
	/// <summary>
	/// Provides properties, methods, and events common to a TCPIP instrument VISA session
	/// </summary>
	public class TcpipSession : MessageBasedSession
	{
		/// <summary>
		/// Passed to the base constructor only when checkResourceType is true, so the opened
		/// resource is checked against the TCPIP ALRIREN type; with null, no type check is asked for.
		/// </summary>
		const String ResourceIdentifierName = "TCPIP ALRIREN";
		
		/// <summary>
		/// Creates a new <see cref="TcpipSession"/> and opens it with the specified resource name and default values.
		/// </summary>
		/// <param name="resourceName">A resource name that specifies a connection to a VISA resource.
		/// The values allowed are defined as: 
		/// {'TCPIP' [board] '::' host address [optional interface] '::ALRIREN'} for IP addresses or 
		/// {'TCPIP' [board] '::' host alias [optional interface] '::ALRIREN'} for host aliases. 
		/// </param>
		public TcpipSession(String resourceName) : this(resourceName, Session.DefaultAccessMode, Session.DefaultOpenTimeout, true)
		{
		}
		
		/// <summary>
		/// Creates a new <see cref="TcpipSession"/> and opens it with the specified resource name, specified access mode,
		/// specified timeout, and optional resource type checking.
		/// </summary>
		/// <param name="resourceName">A resource name that specifies a connection to a VISA resource.
		/// The values allowed are defined as: 
		/// {'TCPIP' [board] '::' host address [optional interface] '::ALRIREN'} for IP addresses or 
		/// {'TCPIP' [board] '::' host alias [optional interface] '::ALRIREN'} for host aliases. 
		/// </param>
		/// <param name="accessMode">The mode by which to access the VISA resource.
		/// The only valid modes are NoLock and exclusive Lock.  If access is restricted
		/// (a previous attempt to open session failed because a lock was obtained) then
		/// open will fail.
		/// </param>
		/// <param name="openTimeout">The amount of time in milliseconds which we should wait when
		/// opening a session.  If the lock cannot be obtained and the specified time
		/// expires, open fails.  </param>
		/// <param name="checkResourceType">A bool that, if true, performs a check to determine if the Session is the type of Session you are attempting to start.  For example, when the TcpipSession constructor is called, it ensures that the specified resource string actually defines a TCPIP Instrument Session.</param>
		public TcpipSession(String resourceName, AccessModes accessMode, int openTimeout, bool checkResourceType) : base(
			resourceName,
			accessMode,
			openTimeout,
			checkResourceType ? TcpipSession.ResourceIdentifierName : null)
		{
		}
        
		/// <summary>
		/// Gets a string describing the device identification.
		/// </summary>
		/// <remarks>
		/// For example, this might a the device's name.  May return null.
		/// </remarks>
		public String DeviceName
		{
			// Unlike the members below, this getter calls no CheckDisposedAndThrow here; any
			// disposed check rests on GetAttributeString. The value may be null.
			get { return GetAttributeString(AttributeType.TcpipDeviceName); }
		}
		
		/// <summary>
		/// Gets the address of the instrument, if one it defined.
		/// </summary>
		public String Address
		{
			get
			{
				// Checked before touching Common so a disposed session throws rather than reading
				// through a released object.
				CheckDisposedAndThrow();
				return this.Common.Address;
			}
		}
		
		/// <summary>
		/// Gets the hostname of the instrument, if one it defined.
		/// </summary>
		public String HostName
		{
			get
			{
				// Same disposed check as Address, done before Common is read.
				CheckDisposedAndThrow();
				return this.Common.HostName;
			}
		}
		
		/// <summary>
		/// Discards or flushes contents of the read or write buffers (or both).
		/// </summary>
		/// <param name="mask">Specifies the action to be taken with regard to the buffer. Values
		/// can be combined with a bitwise OR.</param>
		/// <param name="discard">If true, indicates that the buffers should be discarded. If false, the 
		/// buffers should be flushed.</param>
		public void Flush(BufferTypes mask, bool discard)
		{
			// The mask is a bitwise OR of buffer types, so one call can act on the read and write
			// buffers together; discard picks dropping the data over flushing it.
			CheckDisposedAndThrow();
			this.Common.Flush(mask, discard);
		}
		
		/// <summary>
		/// Sets the size of the formatted I/O buffers.
		/// </summary>
		/// <param name="size">The size of the buffer to set</param>
		public void SetBufferSize(BufferTypes mask, int size)
		{
			// The mask picks which formatted I/O buffers take the new size; size is handed on
			// unchanged, with no range check here.
			CheckDisposedAndThrow();
			this.Common.SetBufferSize(mask, size);			
		}	
	}
}
