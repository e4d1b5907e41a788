/*
 * Reads one sample across several lines as a bool array on a thread-pool thread. The result lands
 * either in an array the caller passes or in one the reader returns. The constructor fixes which
 * path runs by setting m_MemoryOptimizedRead, and it passes the caller's array to the worker as
 * the work item's state object. End waits for the worker, rethrows any failure and returns m_data.
 */
namespace NationalInstruments.DAQmx.Internal
{
	using System.Runtime.InteropServices;
	using System.Threading;

	internal class DigitalSingleChannelSingleSampleMultiLineReadAsyncResult : DaqAsyncResult
	{
		internal DigitalSingleChannelSingleSampleMultiLineReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalSingleChannelReaderImpl reader, System.AsyncCallback callback, object state, bool[] data) : base(synchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			m_MemoryOptimizedRead = true;
			// The array travels as the state argument rather than through a field, and the worker
			// recovers it from param.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SampleBasedReadWorkItem), data);
		}

		internal DigitalSingleChannelSingleSampleMultiLineReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalSingleChannelReaderImpl reader, System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			m_MemoryOptimizedRead = false;
			// Passes null state, since on this path the reader allocates the array.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SampleBasedReadWorkItem), null);
		}

		internal void SampleBasedReadWorkItem(object param)
		{
			try
			{
				if (m_MemoryOptimizedRead)
				{
					// Casts with as, so a state object that is not a bool[] yields null here
					// rather than an exception.
					bool[] data = param as bool[];
					// Stored before the read, so End returns the caller's own array object.
					m_data = data;
					m_reader.ReadSingleSampleMultiLine(data);
				}
				else
				{
					m_data = m_reader.ReadSingleSampleMultiLine();
				}
				AsyncOpDone();
			}
			catch (System.Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal bool[] End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
		private bool[] m_data;

		private DigitalSingleChannelReaderImpl m_reader;

		private bool m_MemoryOptimizedRead;
	}
}
