/*
 * Reads a digital waveform on a thread-pool thread, sized either by a sample count or by a time
 * span. Each constructor queues its matching worker, so only one of m_numberOfSamples and
 * m_duration is set. The worker stores the waveform or passes the exception to AsyncOpDone. End
 * waits, rethrows any failure and returns the waveform.
 */
namespace NationalInstruments.DAQmx.Internal
{
	using System.Runtime.InteropServices;
	using System.Threading;

	internal class DigitalSingleChannelWaveformReadAsyncResult : DaqAsyncResult
	{
		internal DigitalSingleChannelWaveformReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalSingleChannelReaderImpl reader, System.TimeSpan duration, System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			m_duration = duration;
			m_isMemoryOptimized = false;
			// This TimeSpan overload queues the duration-based worker, leaving m_numberOfSamples
			// at 0.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DurationBasedReadWorkItem));
		}

		internal DigitalSingleChannelWaveformReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalSingleChannelReaderImpl reader, int numberOfSamples, System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			m_numberOfSamples = numberOfSamples;
			m_isMemoryOptimized = false;
			// This count overload queues the sample-based worker, leaving m_duration at its
			// default.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SampleBasedReadWorkItem));
		}

		internal void SampleBasedReadWorkItem(object param0)
		{
			try
			{
				// The read and the AsyncOpDone call run only while m_isMemoryOptimized is false,
				// which both constructors set.
				if(!m_isMemoryOptimized)
				{
					m_data = m_reader.ReadWaveform(m_numberOfSamples);
					AsyncOpDone();
				}
			}
			catch (System.Exception e)
			{
				AsyncOpDone(e);
			}
		}
		internal void DurationBasedReadWorkItem(object param0)
		{
			try
			{
				// Assigned only on success. A throwing read leaves m_data null and routes the
				// exception to AsyncOpDone.
				m_data = m_reader.ReadWaveform(m_duration);
				AsyncOpDone();
			}
			catch (System.Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal DigitalWaveform End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
		private DigitalWaveform m_data;
		private System.TimeSpan m_duration;
		private int m_numberOfSamples;

		private DigitalSingleChannelReaderImpl m_reader;
		private bool m_isMemoryOptimized;
	}
}
