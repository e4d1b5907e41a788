/*
 * Reads single-channel samples asynchronously into a buffer the caller supplies. The constructor
 * keeps the reader, the count and the policy, and hands the buffer to the thread pool as the work
 * item's state. SampleBasedReadWorkItem reads into that buffer and reports completion or the
 * exception through AsyncOpDone. End waits, rethrows any stored failure, and returns the array
 * together with the count actually read.
 */
namespace NationalInstruments.DAQmx.Internal
{
	internal class AnalogSingleChannelMemoryOptimizedMultiSampleReadAsyncResult : DaqAsyncResult
	{
		internal AnalogSingleChannelMemoryOptimizedMultiSampleReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, int numberOfSamples, global::System.AsyncCallback callback, object state, double[] data, global::NationalInstruments.DAQmx.ReallocationPolicy policy) : base(synchronizeCallbacks, task, callback, state)
		{
			this.m_reader = reader;
			this.m_numberOfSamples = numberOfSamples;
			this.m_policy = policy;
			global::System.Threading.ThreadPool.QueueUserWorkItem(new global::System.Threading.WaitCallback(this.SampleBasedReadWorkItem), data);
		}

		internal void SampleBasedReadWorkItem(object param0)
		{
			try
			{
				this.m_data = (param0 as double[]);
				// m_data receives the array through the ref parameter, so under ToGrow it can
				// become a new, larger array; the method's return value is not kept.
				this.m_reader.ReadMultiSample(this.m_numberOfSamples, ref this.m_data, this.m_policy, ref this.m_actualNumberOfSamplesRead);
				this.AsyncOpDone();
			}
			catch (global::System.Exception exception)
			{
				this.AsyncOpDone(exception);
			}
		}

		internal double[] End(ref int actualNumberOfSamplesRead)
		{
			this.Wait();
			this.ThrowAsyncException();
			actualNumberOfSamplesRead = this.m_actualNumberOfSamplesRead;
			return this.m_data;
		}

		private double[] m_data;

		private AnalogSingleChannelReaderImpl m_reader;

		private int m_numberOfSamples;

		private global::NationalInstruments.DAQmx.ReallocationPolicy m_policy;

		private int m_actualNumberOfSamplesRead;
	}
}
