/*
 * Bridges COM connection-point events from an event source into .NET delegates for four events:
 * SignalOccurrence, IMAQWarning, IMAQError and AcquiredImage. Each add method lazily finds the
 * connection point on first use, creates a fresh sink helper holding the one delegate, advises it,
 * and keeps the helper so it can be found again. Each remove method scans the helper list for a
 * matching delegate, unadvises that helper by its cookie, and releases the connection point once
 * the last helper is gone. All add and remove calls lock on this instance, which serializes access
 * to the shared helper list and connection point.
 */
using System.Reflection; 

[assembly:AssemblyVersionAttribute("8.6.0.0")]
[assembly:System.Runtime.InteropServices.ImportedFromTypeLibAttribute("AxCWIMAQControlsLib")]
namespace NationalInstruments.CWIMAQControls
{

	/// <summary>
	/// EventProvider for _DCWIMAQEvents_Event 
	/// </summary>
	internal sealed partial class _DCWIMAQEvents_EventProvider : _DCWIMAQEvents_Event, System.IDisposable 
	{
		/// <summary>
		/// Looks up the event connection point on the container and starts an empty helper list;
		/// called only while the caller holds the lock and the connection point is null.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint cp = null;
			// Interface id of the event source, held in a local because FindConnectionPoint takes
			// it by reference.
			System.Guid tmp_guid = new System.Guid (new byte[] { 0x92, 0xEE, 0x55, 0x86, 0x64, 0xD8, 0xD0, 0x11, 0xB5, 0x21, 0x00, 0xA0, 0x24, 0xD6, 0x38, 0x28 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out cp);
			m_ConnectionPoint = cp;
			m_aEventSinkHelpers = new System.Collections.ArrayList ();
		}
		 
		/// <summary>
		/// Each subscription gets its own advised sink, so adding the same delegate twice yields
		/// two sinks and two callbacks.
		/// </summary>
		public void  add_SignalOccurrence (_DCWIMAQEvents_SignalOccurrenceEventHandler A_1)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// The cookie returned by Advise is stored on the helper because Unadvise needs it
				// later to detach this exact sink.
				_DCWIMAQEvents_SinkHelper sinkhelper = new _DCWIMAQEvents_SinkHelper ();
				int cookie;
				m_ConnectionPoint.Advise (sinkhelper, out cookie);
				  sinkhelper.m_dwCookie = cookie;
				  sinkhelper.m_SignalOccurrenceDelegate = A_1;
				  m_aEventSinkHelpers.Add (sinkhelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		 
		/// <summary>
		/// Removes at most one sink per call: the first helper whose SignalOccurrence delegate
		/// equals A_1, so a delegate added twice needs two removals.
		/// </summary>
		public void  remove_SignalOccurrence (_DCWIMAQEvents_SignalOccurrenceEventHandler A_1)
		{
			System.Threading.Monitor.Enter (this);
			try
			{
				  // Null before any add or after the last sink was removed, so there is nothing to
				  // detach.
				  if (m_aEventSinkHelpers == null)
				  {
					return;
				  }
				  int count = m_aEventSinkHelpers.Count;
				  for (int i = 0; i < count; i++)
				  {
					_DCWIMAQEvents_SinkHelper sinkhelper;
					sinkhelper = (_DCWIMAQEvents_SinkHelper) m_aEventSinkHelpers [i];
					// The null check skips helpers created for the other three events, whose
					// SignalOccurrence field is unset.
					if (sinkhelper.m_SignalOccurrenceDelegate != null && sinkhelper.m_SignalOccurrenceDelegate.Equals(A_1))
					{
						m_aEventSinkHelpers.RemoveAt (i);
						m_ConnectionPoint.Unadvise (sinkhelper.m_dwCookie);
						// count was taken before RemoveAt, so 1 means the list is now empty;
						// releasing and nulling both fields makes the next add run Init again.
						if (count == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint); 
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						// Stopping here keeps the loop from indexing past the shortened list,
						// since count is not updated after RemoveAt.
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit (this);
			}
		}

		/// <summary>
		/// Same steps as add_SignalOccurrence, filling only the IMAQWarning delegate on the new
		/// helper.
		/// </summary>
		public void  add_IMAQWarning (_DCWIMAQEvents_IMAQWarningEventHandler A_1)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DCWIMAQEvents_SinkHelper sinkhelper = new _DCWIMAQEvents_SinkHelper ();
				int cookie;
				m_ConnectionPoint.Advise (sinkhelper, out cookie);
				  sinkhelper.m_dwCookie = cookie;
				  sinkhelper.m_IMAQWarningDelegate = A_1;
				  m_aEventSinkHelpers.Add (sinkhelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		 
		/// <summary>
		/// Same matching and teardown as remove_SignalOccurrence, keyed on the IMAQWarning
		/// delegate.
		/// </summary>
		public void  remove_IMAQWarning (_DCWIMAQEvents_IMAQWarningEventHandler A_1)
		{
			System.Threading.Monitor.Enter (this);
			try
			{
				  if (m_aEventSinkHelpers == null)
				  {
					return;
				  }
				  int count = m_aEventSinkHelpers.Count;
				  for (int i = 0; i < count; i++)
				  {
					_DCWIMAQEvents_SinkHelper sinkhelper;
					sinkhelper = (_DCWIMAQEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (sinkhelper.m_IMAQWarningDelegate != null && sinkhelper.m_IMAQWarningDelegate.Equals(A_1))
					{
						m_aEventSinkHelpers.RemoveAt (i);
						m_ConnectionPoint.Unadvise (sinkhelper.m_dwCookie);
						if (count == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint); 
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit (this);
			}
		}

		/// <summary>
		/// Same steps as add_SignalOccurrence, filling only the IMAQError delegate.
		/// </summary>
		public void  add_IMAQError (_DCWIMAQEvents_IMAQErrorEventHandler A_1)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DCWIMAQEvents_SinkHelper sinkhelper = new _DCWIMAQEvents_SinkHelper ();
				int cookie;
				m_ConnectionPoint.Advise (sinkhelper, out cookie);
				  sinkhelper.m_dwCookie = cookie;
				  sinkhelper.m_IMAQErrorDelegate = A_1;
				  m_aEventSinkHelpers.Add (sinkhelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		 
		/// <summary>
		/// Same matching and teardown as remove_SignalOccurrence, keyed on the IMAQError delegate.
		/// </summary>
		public void  remove_IMAQError (_DCWIMAQEvents_IMAQErrorEventHandler A_1)
		{
			System.Threading.Monitor.Enter (this);
			try
			{
				  if (m_aEventSinkHelpers == null)
				  {
					return;
				  }
				  int count = m_aEventSinkHelpers.Count;
				  for (int i = 0; i < count; i++)
				  {
					_DCWIMAQEvents_SinkHelper sinkhelper;
					sinkhelper = (_DCWIMAQEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (sinkhelper.m_IMAQErrorDelegate != null && sinkhelper.m_IMAQErrorDelegate.Equals(A_1))
					{
						m_aEventSinkHelpers.RemoveAt (i);
						m_ConnectionPoint.Unadvise (sinkhelper.m_dwCookie);
						if (count == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint); 
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit (this);
			}
		}

		/// <summary>
		/// Same steps as add_SignalOccurrence, filling only the AcquiredImage delegate.
		/// </summary>
		public void  add_AcquiredImage (_DCWIMAQEvents_AcquiredImageEventHandler A_1)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DCWIMAQEvents_SinkHelper sinkhelper = new _DCWIMAQEvents_SinkHelper ();
				int cookie;
				m_ConnectionPoint.Advise (sinkhelper, out cookie);
				  sinkhelper.m_dwCookie = cookie;
				  sinkhelper.m_AcquiredImageDelegate = A_1;
				  m_aEventSinkHelpers.Add (sinkhelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		 
		/// <summary>
		/// Same matching and teardown as remove_SignalOccurrence, keyed on the AcquiredImage
		/// delegate.
		/// </summary>
		public void  remove_AcquiredImage (_DCWIMAQEvents_AcquiredImageEventHandler A_1)
		{
			System.Threading.Monitor.Enter (this);
			try
			{
				  if (m_aEventSinkHelpers == null)
				  {
					return;
				  }
				  int count = m_aEventSinkHelpers.Count;
				  for (int i = 0; i < count; i++)
				  {
					_DCWIMAQEvents_SinkHelper sinkhelper;
					sinkhelper = (_DCWIMAQEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (sinkhelper.m_AcquiredImageDelegate != null && sinkhelper.m_AcquiredImageDelegate.Equals(A_1))
					{
						m_aEventSinkHelpers.RemoveAt (i);
						m_ConnectionPoint.Unadvise (sinkhelper.m_dwCookie);
						if (count == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint); 
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit (this);
			}
		}

		/// <summary>
		/// The cast fails at construction if A_1 is not a connection point container; the
		/// connection point itself is looked up only when the first handler is added.
		/// </summary>
		public _DCWIMAQEvents_EventProvider (System.Object A_1)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) A_1;
		}
		
		
		/// <summary>
		/// Runs the finalizer method through reflection, then tells the GC not to finalize this
		/// object again.
		/// </summary>
		public void  Dispose ()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
			System.GC.SuppressFinalize (this);
		}
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One helper per active subscription across all four events; null whenever no connection
		/// point is held.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not yet initialized or fully released; each add method tests it to decide
		/// whether to call Init.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint = null;
	}
}
