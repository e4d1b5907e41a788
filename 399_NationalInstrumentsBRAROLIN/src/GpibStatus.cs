using System;
using System.Security.Permissions;

using NationalInstruments.Restricted;
using NationalInstruments.BRAROLIN.Internal;
using System.Globalization;

namespace NationalInstruments.BRAROLIN
{
	/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/class/*'/>
	public class GpibStatus : MarshalByRefObject, IDisposable
	{
		#region Fields

		private bool _disposed = false;
		/// <summary>
		/// This is a private lock object, so outside code that locks the instance cannot block the
		/// disposed check.
		/// </summary>
		private object _disposedSyncRoot = new object();

		private static readonly string ToStringText = "{0}: ProcessStatus={1}, ThreadStatus={2}";

		#endregion Fields

		#region Constructors

		//
		// NOTE!!!!
		//
		// We intentionally query our statuses ourselves on every call so they are
		// guaranteed up-to-date.  They can never be out-of-date in this class.
		//
		// THIS CLASS MAY ONLY BE CREATED WHEN THE CALLING ASSEMBLY HAS UNMANAGED CODE
		// PERMISSION.  The constructor may be called via Reflection which will not
		// enforce this restriction!
        /// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/ctor/*'/>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public GpibStatus()
		{
		}

		#endregion Constructors

		#region Destructors

		// Any changes made to this code should be reflected in change to the GpibStatus.Dispose method
		/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/Finalize/*'/>
		~GpibStatus()
		{
			this.Dispose(false);
		}

		#endregion Destructors

		#region Public Properties

		/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/ThreadCount/*'/>
		public int ThreadCount
		{
			get
			{
				this.CheckDisposedAndThrow();
				// The value is fetched from GpibDll on every read and never cached, so two reads
				// can differ.
				return GpibDll.ThreadIbcnt();
			}
		}

		/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/ThreadStatus/*'/>
		public GpibStatusFlags ThreadStatus
		{
			get
			{
				this.CheckDisposedAndThrow();
				return GpibDll.ThreadIbsta();
			}
		}

		/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/ThreadError/*'/>
		public GpibError ThreadError
		{
			get
			{
				this.CheckDisposedAndThrow();
				return GpibDll.ThreadIberr();
			}
		}

		/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/ProcessCount/*'/>
		public int ProcessCount
		{
			get
			{
				this.CheckDisposedAndThrow();
				return GpibDll.GetGlobalCount();
			}
		}

		/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/ProcessStatus/*'/>
		public GpibStatusFlags ProcessStatus
		{
			get
			{
				this.CheckDisposedAndThrow();
				return GpibDll.GetGlobalStatus();
			}
		}

		/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/ProcessError/*'/>
		public GpibError ProcessError
		{
			get
			{
				this.CheckDisposedAndThrow();
				return GpibDll.GetGlobalError();
			}
		}

		#endregion Public Properties

		#region Internal Methods

		/// <include file='Doc/GpibStatus.xml' path='docs/CheckDisposedAndThrow/*'/>
		internal void CheckDisposedAndThrow()
		{
			// The lock only orders this check against Dispose. A Dispose that lands after the
			// check does not stop the driver query the caller goes on to make.
			lock (this._disposedSyncRoot)
			{
				if (this._disposed)
				{
					throw ExceptionBuilderBase.ObjectDisposed(this);
				}
			}
		}

		#endregion Internal Methods

		#region Public Methods

		// Any changes made to this code should be reflected in changes to the GpibStatus.Finalize method
		/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/Dispose/*'/>
		public void Dispose()
		{
			this.Dispose(true);
			// After an explicit Dispose there is nothing left for the finalizer to do.
			GC.SuppressFinalize(this);
		}

		internal void Dispose(bool disposing)
		{
			// Dispose may run more than once, and from the finalizer. Every call only sets the
			// flag, so the disposing argument changes nothing here.
			lock (this._disposedSyncRoot)
			{
				if (this._disposed == false)
				{
					this._disposed = true;
				}
			}
		}

		/// <include file='Doc/GpibStatus.xml' path='docs/GpibStatus/ToString/*'/>
		public override string ToString()
		{
			// Both statuses are read through the properties, so after Dispose this throws too. The
			// invariant culture keeps the text the same in every locale.
			return string.Format(
				CultureInfo.InvariantCulture,
				GpibStatus.ToStringText,
				this.GetType().Name,
				this.ProcessStatus,
				this.ThreadStatus);
		}

		#endregion Public Methods
	}
}
