using System;
using System.Linq;


namespace NationalInstruments.Config.DAQAsync
{
	/// <summary>
	/// Arguments passed in the async completion events
	/// </summary>
	public class DAQAsyncJobEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the job type of the the async job
		/// </summary>
		public DAQAsyncJobType JobType { get; private set; }
		/// <summary>
		/// Passed to the host as the job's argument string when the job starts.
		/// </summary>
		public string Arguments { get; set; }
		/// <summary>
		/// Gets the results from the job.
		/// </summary>
		public NationalInstruments.Config.cDAQSync.DAQResultSet Results { get; set; }

		/// <summary>
		/// Event fired when this job is complete.
		/// </summary>
		public event EventHandler<DAQAsyncJobEventArgs> Complete;
		/// <summary>
		/// Assigned by StartJob from the host's reply and used to match the completion back to this
		/// object.
		/// </summary>
		public object Key { get; set; }
		/// <summary>
		/// JobType is fixed at construction so subclasses can pin the job kind.
		/// </summary>
		public DAQAsyncJobEventArgs(DAQAsyncJobType jobType)
			: base()
		{
			JobType = jobType;
		}

		/// <summary>
		/// Method only called inside silverlight to alert the subscriber when the job is complete
		/// </summary>
		internal void ProviderOnComplete()
		{
			// Does nothing if nothing subscribed to Complete before the job
			// finished.
			var handler = Complete;
			if (handler != null)
				handler(this, this);
		}
	}
}
