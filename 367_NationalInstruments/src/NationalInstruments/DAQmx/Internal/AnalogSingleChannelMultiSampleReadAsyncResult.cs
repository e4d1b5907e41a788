/*
 * Reads a count of single-channel samples on a thread-pool thread into an array that the reader
 * allocates. The constructor queues SampleBasedReadWorkItem, which stores the reader's result in
 * m_data or hands any exception to AsyncOpDone. End waits, rethrows a stored failure, and then
 * returns m_data.
 */
namespace NationalInstruments.DAQmx.Internal
{
	internal class AnalogSingleChannelMultiSampleReadAsyncResult : DaqAsyncResult
	{
		internal AnalogSingleChannelMultiSampleReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, int numberOfSamples, global::System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			this.m_reader = reader;
			this.m_numberOfSamples = numberOfSamples;
			global::System.Threading.ThreadPool.QueueUserWorkItem(new global::System.Threading.WaitCallback(this.SampleBasedReadWorkItem));
		}

		internal void SampleBasedReadWorkItem(object param0)
		{
			try
			{
				this.m_data = this.m_reader.ReadMultiSample(this.m_numberOfSamples);
				this.AsyncOpDone();
			}
			catch (global::System.Exception exception)
			{
				this.AsyncOpDone(exception);
			}
		}

		internal double[] End()
		{
			this.Wait();
			this.ThrowAsyncException();
			return this.m_data;
		}

		private double[] m_data;

		private AnalogSingleChannelReaderImpl m_reader;

		private int m_numberOfSamples;
	}
}
