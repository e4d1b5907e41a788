/*
 * Reads one 16-bit unsigned port sample on a thread-pool thread. The worker keeps the value or
 * hands the exception to AsyncOpDone. End waits, rethrows any failure and returns the value.
 */
namespace NationalInstruments.DAQmx.Internal
{
	using System.Runtime.InteropServices;
	using System.Threading;

	internal class DigitalSingleChannelSingleSamplePortUInt16ReadAsyncResult : DaqAsyncResult
	{
		internal DigitalSingleChannelSingleSamplePortUInt16ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalSingleChannelReaderImpl reader, System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			// Queued last so the worker sees m_reader already set.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SampleBasedReadWorkItem));
		}

		internal void SampleBasedReadWorkItem(object param0)
		{
			try
			{
				// Assigned only on success. A failed read leaves m_data at 0.
				m_data = m_reader.ReadSingleSamplePortUInt16();
				AsyncOpDone();
			}
			catch (System.Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal ushort End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
		private ushort m_data;

		private DigitalSingleChannelReaderImpl m_reader;
	}
}
