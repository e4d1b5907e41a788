/*
 * Reads a given number of 16-bit signed samples on a thread-pool thread and keeps the array the
 * reader returns. The constructor stores its inputs before queuing the worker. The worker records
 * the result or passes the failure to AsyncOpDone. End waits, rethrows any failure and then
 * returns the array.
 */
namespace NationalInstruments.DAQmx.Internal
{
	using System.Runtime.InteropServices;
	using System.Threading;

	internal class DigitalSingleChannelMultiSamplePortInt16ReadAsyncResult : DaqAsyncResult
	{
		internal DigitalSingleChannelMultiSamplePortInt16ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalSingleChannelReaderImpl reader, int numberOfSamples, System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SampleBasedReadWorkItem));
		}

		internal void SampleBasedReadWorkItem(object param0)
		{
			try
			{
				// Assigned only on success. A throwing read leaves m_data null and routes the
				// exception to AsyncOpDone.
				m_data = m_reader.ReadMultiSamplePortInt16(m_numberOfSamples);
				AsyncOpDone();
			}
			catch (System.Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal short[] End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
		private short[] m_data;
		private int m_numberOfSamples;

		private DigitalSingleChannelReaderImpl m_reader;
	}
}
