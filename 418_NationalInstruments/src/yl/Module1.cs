using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.Threading;
using yl;

namespace yl
{
	/// <summary>
	/// Thrown when module initialization fails; Nested is the text used when a second exception
	/// occurs while the first is being handled.
	/// </summary>
	[Serializable]
	internal class ModuleLoadException:Exception
	{
		/// <summary>
		/// Needed so the exception can be rebuilt after crossing an AppDomain or serialization
		/// boundary.
		/// </summary>
		protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context): 
			base(info,context){}
		public ModuleLoadException(string message, Exception innerException):
			base(message, innerException){}
				
		public ModuleLoadException(string message) : 
			base(message){}

		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
	}

	/// <summary>
	/// Carries both the primary failure (InnerException) and a second one raised while handling it
	/// (NestedException).
	/// </summary>
	[Serializable]
	internal class ModuleLoadExceptionHandlerException:ModuleLoadException
	{
		protected ModuleLoadExceptionHandlerException ( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):
			base(info, context)
		{
			// The key "NestedException" must match the one written in GetObjectData, or
			// deserialization throws.
			m_NestedException = (Exception)( info.GetValue("NestedException" , typeof(Exception)));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException):
			base(message, innerException)
		{
			m_NestedException = nestedException;
		}

		public Exception NestedException
		{
			get{ return m_NestedException; }
			set{ m_NestedException = value; }
		}

		public override string ToString()
		{
			// Empty strings stand in for a missing inner or nested exception, so the format never
			// receives null.
			string innerString = InnerException==null ? string.Empty : InnerException.ToString();
			string nestedString = this.NestedException == null ? string.Empty : this.NestedException.ToString();

			// The output lists the type and message, then the primary exception, then the nested
			// one, each between start and end marker lines.
			return string.Format(ModuleLoadExceptionHandlerException.formatString, GetType(), this.Message == null ? string.Empty : this.Message, innerString==null ? string.Empty : innerString, nestedString==null ? string.Empty : nestedString);
		}

		/// <summary>
		/// The nested exception is not stored by the base class, so it is added here after the base
		/// data.
		/// </summary>
		[SecurityCritical]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue( "NestedException", this.NestedException , typeof(Exception));
		}

		private const string formatString ="\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
		private Exception m_NestedException;
	}


	/// <summary>
	/// A stack of event handlers that are called when the AppDomain unloads or the process exits.
	/// </summary>
	class ReversalStack : Stack
	{
		/// <summary>
		/// The object used for synchronization on our singleton instance.
		/// </summary>
		private static object syncObject = new object();
		/// <summary>
		/// The singleton instance for this class.
		/// </summary>
		internal static ReversalStack Instance = new ReversalStack();

		/// <summary>
		/// Pushes an event handler onto the stack in a synchronized way to prevent
		/// contention with the AppDomain event handlers.
		/// </summary>
		[SecuritySafeCritical]
		internal void Push(EventHandler newHandler)
		{
			// flag turns true only once the lock is really taken, so the finally block never
			// releases a lock it does not hold.
			bool flag = false;
			// Marks the following try/finally as a constrained region, so the finally block is
			// prepared before the try runs.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				Monitor.Enter(ReversalStack.syncObject, ref flag);
				// Prepares the handler ahead of time, so calling it during unload or exit needs no
				// JIT compilation.
				RuntimeHelpers.PrepareDelegate(newHandler);
				base.Push(newHandler);
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(ReversalStack.syncObject);
				}
			}
		}

		/// <summary>
		/// An explicit static constructor removes beforefieldinit, so Instance is created on first
		/// use of the type and not earlier.
		/// </summary>
		[SecurityCritical]
		static ReversalStack() { }

		/// <summary>
		/// hooks the appDomain Unload and process exit events to the handler here.
		/// </summary>
		[SecuritySafeCritical]
		private ReversalStack()
		{
			// One delegate serves both events, so the stack runs on AppDomain unload as well as on
			// process exit.
			EventHandler handler = new EventHandler(this.OnDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;

		}

		/// <summary>
		/// Calls every handler on the stack when an appdomain is unloaded.
		/// </summary>
		[SecurityCritical]
		[PrePrepareMethod]
		private void OnDomainUnload(object sender, EventArgs e)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				// The same lock as Push, so no handler can be added while the stack is being
				// walked.
				Monitor.Enter(ReversalStack.syncObject, ref flag);
				// Stack enumerates from the top, so handlers run in the reverse of the order they
				// were pushed.
				foreach (EventHandler handler in this)
				{
					handler(sender, e);
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(ReversalStack.syncObject);
				}
			}
		}
	}
}
