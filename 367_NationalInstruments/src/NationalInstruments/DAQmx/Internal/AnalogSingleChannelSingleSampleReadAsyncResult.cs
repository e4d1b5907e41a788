/*
 * Reads one single-channel sample on a thread-pool thread. The constructor queues
 * SampleBasedReadWorkItem, which stores the value or passes the caught exception to AsyncOpDone.
 * End waits, rethrows any failure, and returns the stored double.
 */
namespace NationalInstruments.DAQmx.Internal
{
	internal class AnalogSingleChannelSingleSampleReadAsyncResult : DaqAsyncResult
	{
		internal AnalogSingleChannelSingleSampleReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, global::System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			this.m_reader = reader;
			global::System.Threading.ThreadPool.QueueUserWorkItem(new global::System.Threading.WaitCallback(this.SampleBasedReadWorkItem));
		}

		internal void SampleBasedReadWorkItem(object param0)
		{
			try
			{
				this.m_data = this.m_reader.ReadSingleSample();
				this.AsyncOpDone();
			}
			catch (global::System.Exception exception)
			{
				this.AsyncOpDone(exception);
			}
		}

		internal double End()
		{
			this.Wait();
			this.ThrowAsyncException();
			return this.m_data;
		}

		private double m_data;

		private AnalogSingleChannelReaderImpl m_reader;
	}
}
