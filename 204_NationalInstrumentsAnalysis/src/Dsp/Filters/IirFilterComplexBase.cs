using System;
using NationalInstruments;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;
namespace NationalInstruments.Analysis.Dsp.Filters
{
	/// <summary>
	/// Base class of the IIR filters that operate on complex data.
	/// </summary>
	[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
	public class IirFilterComplexBase : MarshalByRefObject, IFilterComplex, IDisposable
	{
		// **************************************************************
		// *          Do not modify this generated Code                 *
		// **************************************************************
		// Class fields
		// **************************************************************
		private double m_samplingFrequency;
		/// <summary>
		/// The order and sampling frequency are only stored here. Changing them through the setters
		/// does not rebuild the native filter; the derived Reset methods do that.
		/// </summary>
		private int m_filterOrder;
		/// <summary>
		/// Derived classes set this through IirFilterHandle. Dispose releases whatever it
		/// references, so it must always point at the current context.
		/// </summary>
		private NativeSignalHandle m_firHandle;
		private NativeHandle m_firStateHandle;
		private bool m_disposedValue;
		/// <summary>
		/// Guards m_disposedValue so Dispose and EnsureNotDisposed see one consistent flag across
		/// threads.
		/// </summary>
		private Object m_SyncLock = new object();
		// **************************************************************
		// Class Constructors and Destructors 
		// **************************************************************
		// Constructor
		/// <summary>
		/// Initializes the filter with the given filter order and sampling frequency.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public IirFilterComplexBase(int filterOrder, double samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			// Only the settings are stored. The native handles are created by the derived
			// constructor, after this one returns.
			m_samplingFrequency = samplingFrequency;
			m_filterOrder = filterOrder;
		}

		// Destructor
		~IirFilterComplexBase()
		{
			// Do not re-create Dispose clean-up code here.
			// Optionally place cleanup code in Dispose(bool disposing) below.
			Dispose(false/*disposing*/);
		}
		// **************************************************************
		// Class public, protected and internal properties 
		// **************************************************************
		/// <summary>
		/// Access to the FilterOrder.
		/// </summary>		
		public int FilterOrder
		{
			// Every accessor checks for disposal first, so any use after Dispose throws
			// ObjectDisposed instead of reaching a released handle.
			get { EnsureNotDisposed();
			return m_filterOrder; } 
			set { EnsureNotDisposed();
			m_filterOrder = value; } 
		}

		/// <summary>
		/// Access to the SamplingFrequency.
		/// </summary>		
		public double SamplingFrequency
		{
			get { EnsureNotDisposed();
			return m_samplingFrequency; } 
			set { EnsureNotDisposed();
			m_samplingFrequency = value; } 
		}

		internal NativeSignalHandle IirFilterHandle
		{
			get {EnsureNotDisposed(); return m_firHandle; }
			set {EnsureNotDisposed(); m_firHandle = value; }
		}

		internal NativeHandle IirFilterStateHandle
		{
			get {EnsureNotDisposed(); return m_firStateHandle; }
			set {EnsureNotDisposed(); m_firStateHandle = value; }
		}
		// **************************************************************
		// Class public methods
		// **************************************************************
		
		/// <summary>
		/// Resets the state of the filter to zero
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public void Reset()
		{ EnsureNotDisposed();
			NianlysNative.FreeContext((IntPtr)IirFilterHandle);
		}

		/// <summary>
		/// Filters the data
		/// </summary>
		///<param name="inputData">
		///Data to be filtered.
		///</param>
		///<returns>
		///Filtered data.
		///</returns>		
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public ComplexDouble[] FilterData(ComplexDouble[] inputData)
		{ EnsureNotDisposed();
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			// The output always has the same length as the input.
			ComplexDouble[] filteredData = new ComplexDouble[inputData.Length];
			// The state handle carries filter state from one call to the next, so consecutive
			// blocks are filtered as one continuous signal.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc466(inputData, new IntPtr(inputData.Length), (IntPtr)IirFilterHandle, (IntPtr)IirFilterStateHandle, filteredData));
			return filteredData;
		}
		// **************************************************************
		// Member IDisposable
		// **************************************************************
		public void Dispose()
		{
			// Do not change this code.  Put cleanup code in Dispose(bool disposing) below.
			Dispose(true/*disposing*/);
			// Cleanup has already run, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}


		protected virtual void Dispose(bool disposing)
		{
			lock (m_SyncLock)
			{
				// Handles are released only on the first explicit Dispose. A finalizer call
				// (disposing false) only sets the flag, because other managed objects may already
				// have been finalized by then.
				if (!this.m_disposedValue)
				{
					if (disposing)
					{
						// Explicit call to dispose - clean up managed resources.
						m_firHandle.Dispose();
					}
				}

				// always mark the object as disposed
				m_disposedValue = true;
			}
		}
		/// <summary>
		/// Checks to see if this object has been disposed and throws the
		/// appropriate exception if so.
		/// </summary>
		internal void EnsureNotDisposed()
		{
			lock (m_SyncLock)
			{
				// This check runs under the same lock as Dispose, so it cannot read a half-updated
				// flag.
				if (m_disposedValue)
					throw ExceptionBuilderBase.ObjectDisposed(this);
			}
		}
		// **************************************************************
		// Class public methods, typically overrides for .NET functions
		// **************************************************************
		
		/// <summary>
		/// Returns a String that represents the current Object.
		/// </summary>
		/// <returns>
		/// String representing the value and type.
		/// </returns>		
		public override string ToString()
		{
			// Invariant culture keeps the decimal point fixed, for example
			// "SamplingFrequency=1000.5" on every locale. Because it reads the properties, this
			// throws after Dispose.
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: FilterOrder={1},SamplingFrequency={2}", new Object[]{GetType().Name, FilterOrder, SamplingFrequency});
		}
	}
}
