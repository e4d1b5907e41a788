/*
 * Reads the state of one line as a single bool on a thread-pool thread. The constructor queues the
 * worker after setting the reader. The worker stores the value or hands the exception to
 * AsyncOpDone. End waits, rethrows any failure and returns the value.
 */
namespace NationalInstruments.DAQmx.Internal
{
	using System.Runtime.InteropServices;
	using System.Threading;

	internal class DigitalSingleChannelSingleSampleSingleLineReadAsyncResult : DaqAsyncResult
	{
		internal DigitalSingleChannelSingleSampleSingleLineReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalSingleChannelReaderImpl reader, System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SampleBasedReadWorkItem));
		}

		internal void SampleBasedReadWorkItem(object param0)
		{
			try
			{
				// Set only if the read returns. A failed read leaves m_data false, the same as a
				// low line, so the value is only meaningful after End has rethrown any failure.
				m_data = m_reader.ReadSingleSampleSingleLine();
				AsyncOpDone();
			}
			catch (System.Exception e)
			{
				AsyncOpDone(e);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
		private bool m_data;

		private DigitalSingleChannelReaderImpl m_reader;
	}
}
