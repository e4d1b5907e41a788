/*
 * Runs a generic multi-channel waveform write on a thread-pool thread. The constructor stores the
 * arguments and queues WorkItem, which calls the writer's WriteWaveformGeneric and then reports
 * completion, or the caught exception, through AsyncOpDone. End calls Wait and then
 * ThrowAsyncException, so a failure on the worker surfaces in the thread that calls End.
 */
namespace NationalInstruments.DAQmx.Internal
{
	internal class AnalogMultiChannelWaveformGenericWriteAsyncResult<TData> : DaqAsyncWriteResult
	{
		internal AnalogMultiChannelWaveformGenericWriteAsyncResult(bool synchronizeCallbacks, Task task, AnalogMultiChannelWriterImpl writer, bool autoStart, AnalogWaveform<TData>[] data, global::System.AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
		{
			this.m_autoStart = autoStart;
			this.m_data = data;
			this.m_writer = writer;
			// The work item is queued only after every field is set, because WorkItem reads those
			// fields on another thread.
			global::System.Threading.ThreadPool.QueueUserWorkItem(new global::System.Threading.WaitCallback(this.WorkItem));
		}

		internal void WorkItem(object param0)
		{
			try
			{
				this.m_writer.WriteWaveformGeneric<TData>(this.m_autoStart, this.m_data);
				this.AsyncOpDone();
			}
			catch (global::System.Exception exception)
			{
				this.AsyncOpDone(exception);
			}
		}

		internal override int End()
		{
			this.Wait();
			this.ThrowAsyncException();
			return this.m_writeResult;
		}

		private bool m_autoStart;

		private AnalogWaveform<TData>[] m_data;

		private AnalogMultiChannelWriterImpl m_writer;

		private int m_writeResult;
	}
}
