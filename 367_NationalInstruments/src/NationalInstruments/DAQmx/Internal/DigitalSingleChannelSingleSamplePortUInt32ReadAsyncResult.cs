/*
 * Reads one 32-bit unsigned port sample on a thread-pool thread. The worker stores the value or
 * passes the exception to AsyncOpDone. End waits, rethrows any failure and returns the value.
 */
namespace NationalInstruments.DAQmx.Internal
{
	using System.Runtime.InteropServices;
	using System.Threading;

	internal class DigitalSingleChannelSingleSamplePortUInt32ReadAsyncResult : DaqAsyncResult
	{
		internal DigitalSingleChannelSingleSamplePortUInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalSingleChannelReaderImpl reader, System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			// Queued only after m_reader is assigned, because the worker uses it.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SampleBasedReadWorkItem));
		}

		internal void SampleBasedReadWorkItem(object param0)
		{
			try
			{
				// Only a completed read sets m_data. On failure it keeps its default of 0.
				m_data = m_reader.ReadSingleSamplePortUInt32();
				AsyncOpDone();
			}
			catch (System.Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal uint End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
		private uint m_data;

		private DigitalSingleChannelReaderImpl m_reader;
	}
}
