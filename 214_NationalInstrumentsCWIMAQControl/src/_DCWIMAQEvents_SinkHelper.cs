/*
 * Forwards each call on the _DCWIMAQEvents interface to the matching public delegate field, or
 * does nothing when that field is null. Fields start cleared, so no event is forwarded until code
 * assigns a handler.
 */
namespace NationalInstruments.CWIMAQControls
{
	/// <summary>
	/// With ClassInterfaceType.None, no class interface is generated for COM, so COM callers see
	/// only the _DCWIMAQEvents interface.
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _DCWIMAQEvents_SinkHelper : _DCWIMAQEvents
	{
		public _DCWIMAQEvents_SignalOccurrenceEventHandler m_SignalOccurrenceDelegate;

		public _DCWIMAQEvents_IMAQWarningEventHandler m_IMAQWarningDelegate;

		public _DCWIMAQEvents_IMAQErrorEventHandler m_IMAQErrorDelegate;

		public _DCWIMAQEvents_AcquiredImageEventHandler m_AcquiredImageDelegate;

		public int m_dwCookie;

		public void SignalOccurrence(int A_1, int A_2, ref object A_3, int A_4, int A_5, string A_6)
		{
			if (m_SignalOccurrenceDelegate != null)
			{
				// A_3 is passed by ref, so a value the handler assigns reaches the caller of
				// SignalOccurrence.
				m_SignalOccurrenceDelegate(A_1, A_2, ref A_3, A_4, A_5, A_6);
			}
		}

		public void IMAQWarning(int A_1, int A_2, string A_3)
		{
			if (m_IMAQWarningDelegate != null)
			{
				m_IMAQWarningDelegate(A_1, A_2, A_3);
			}
		}

		public void IMAQError(int A_1, int A_2, string A_3)
		{
			if (m_IMAQErrorDelegate != null)
			{
				m_IMAQErrorDelegate(A_1, A_2, A_3);
			}
		}

		public void AcquiredImage(ref object A_1)
		{
			if (m_AcquiredImageDelegate != null)
			{
				m_AcquiredImageDelegate(ref A_1);
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly can create the helper.
		/// </summary>
		internal _DCWIMAQEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SignalOccurrenceDelegate = null;
			m_IMAQWarningDelegate = null;
			m_IMAQErrorDelegate = null;
			m_AcquiredImageDelegate = null;
		}
	}
}
