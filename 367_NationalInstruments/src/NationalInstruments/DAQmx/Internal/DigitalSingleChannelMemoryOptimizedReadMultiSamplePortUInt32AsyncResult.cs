/*
 * Performs a multi-sample 32-bit unsigned port read on a thread-pool thread, into an array the
 * caller provides and under a reallocation policy. The worker fills m_data and
 * m_actualNumberOfSamplesRead through ref arguments and then calls AsyncOpDone, passing any
 * exception. End waits for the worker, rethrows any failure and returns the array along with the
 * count.
 */
namespace NationalInstruments.DAQmx.Internal
{
	using System.Runtime.InteropServices;
	using System.Threading;

	internal class DigitalSingleChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult : DaqAsyncResult
	{
		internal DigitalSingleChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, DigitalSingleChannelReaderImpl reader, int numberOfSamples, System.AsyncCallback callback, object state, uint[] data, ReallocationPolicy policy) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_data = data;
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			m_policy = policy;
			// Queued last so the worker sees every field already assigned.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SampleBasedReadWorkItem));
		}

		internal void SampleBasedReadWorkItem(object param0)
		{
			try
			{
				// With the ref arguments the reader can reallocate the array.
				// m_actualNumberOfSamplesRead starts at 0 until the reader writes it.
				m_reader.ReadMultiSamplePortUInt32(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch(System.Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal uint[] End(ref int actualNumberOfSamplesRead)
		{
			Wait();
			ThrowAsyncException();
			actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
			return m_data;
		}
		private uint[] m_data;

		private int m_numberOfSamples;

		private DigitalSingleChannelReaderImpl m_reader;

		private ReallocationPolicy m_policy;

		private int m_actualNumberOfSamplesRead;
	}
}
