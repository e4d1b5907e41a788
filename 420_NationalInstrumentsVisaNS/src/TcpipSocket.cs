using System;

namespace NationalInstruments.VisaNS
{
	/// <summary>
	/// Provides properties, methods, and events common to a TCPIP socket VISA session
	/// </summary>
	public class TcpipSocket : MessageBasedSession
	{
		/// <summary>
		/// Same role as in TcpipSession, but names the socket resource type, so a resource string
		/// ending in ALRIREN fails the check when checkResourceType is true.
		/// </summary>
		const String ResourceIdentifierName = "TCPIP SOCKET";
		
		/// <summary>
		/// Creates a new <see cref="TcpipSocket"/> and opens it with the specified resource name and default values.
		/// </summary>
		/// <param name="resourceName">A resource name that specifies a connection to a VISA resource.
		/// The values allowed are defined as: 
		/// {'TCPIP' [board] '::' host address '::' port address '::SOCKET'} for IP addresses or 
		/// {'TCPIP' [board] '::' host alias '::' port address '::SOCKET'} for host aliases. 
		/// </param>
		public TcpipSocket(String resourceName) : this(resourceName, Session.DefaultAccessMode, Session.DefaultOpenTimeout, true)
		{
		}
		
		/// <summary>
		/// Creates a new <see cref="TcpipSocket"/> and opens it with the specified resource name, specified access mode,
		/// specified timeout, and optional resource type checking.
		/// </summary>
		/// <param name="resourceName">A resource name that specifies a connection to a VISA resource.
		/// The values allowed are defined as: 
		/// {'TCPIP' [board] '::' host address '::' port address '::SOCKET'} for IP addresses or 
		/// {'TCPIP' [board] '::' host alias '::' port address '::SOCKET'} for host aliases. 
		/// </param>
		/// <param name="accessMode">The mode by which to access the VISA resource.
		/// The only valid modes are NoLock and exclusive Lock.  If access is restricted
		/// (a previous attempt to open session failed because a lock was obtained) then
		/// open will fail.
		/// </param>
		/// <param name="openTimeout">The amount of time in milliseconds which we should wait when
		/// opening a session.  If the lock cannot be obtained and the specified time
		/// expires, open fails.  </param>
		/// <param name="checkResourceType">A bool that, if true, performs a check to determine if the Session is the type of Session you are attempting to start.  For example, when the TcpipSocket constructor is called, it ensures that the specified resource string actually defines a TCPIP Socket Session.</param>
		public TcpipSocket(String resourceName, AccessModes accessMode, int openTimeout, bool checkResourceType) : base(
			resourceName,
			accessMode,
			openTimeout,
			checkResourceType ? TcpipSocket.ResourceIdentifierName : null)
		{
		}
		
		/// <summary>
		/// Gets or sets a value that specifies if a TCP/IP keep-alive message should be sent.
		/// </summary>
		public bool KeepAlive
		{
			// Read and write go straight to the session attribute, with no cached copy, so the
			// getter reports what the session currently holds.
			get { return GetAttributeBoolean(AttributeType.TcpipKeepAlive); }
			set { SetAttributeBoolean(AttributeType.TcpipKeepAlive, value); }
		}
		
		/// <summary>
		/// Gets or sets a value that specifies if the TCP/IP driver should send data immediately.
		/// </summary>
		public bool NoDelay
		{
			// Maps to the TCP no-delay socket option; true asks the driver to send small writes at
			// once instead of holding them to coalesce.
			get { return GetAttributeBoolean(AttributeType.TcpipNoDelay); }
			set { SetAttributeBoolean(AttributeType.TcpipNoDelay, value); }
		}
		
		/// <summary>
		/// Gets the port address of the VISA service being used.
		/// </summary>
		public short Port
		{
			// Read as a signed 16-bit value, so ports above 32767 come back negative; for example
			// port 50000 reads as -15536. Mask with 0xFFFF to get the unsigned port.
			get { return GetAttributeInt16(AttributeType.TcpipPort); }
		}
		
		/// <summary>
		/// Gets the address of the instrument, if one it defined.
		/// </summary>
		public String Address
		{
			get
			{
				// Checked before Common is used, so access after disposal throws instead of
				// reading a released object.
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
			// The mask may OR several buffer types; discard true drops buffered data, false
			// flushes it.
			CheckDisposedAndThrow();
			this.Common.Flush(mask, discard);
		}
		
		/// <summary>
		/// Sets the size of the formatted I/O buffers.
		/// </summary>
		/// <param name="size">The size of the buffer to set</param>
		public void SetBufferSize(BufferTypes mask, int size)
		{
			// Size goes to Common unchanged for each buffer named in the mask; no range check is
			// made here.
			CheckDisposedAndThrow();
			this.Common.SetBufferSize(mask, size);			
		}	
	}
}
