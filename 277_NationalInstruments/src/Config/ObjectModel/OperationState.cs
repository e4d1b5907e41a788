/*
 * Counts running workers: each start raises the count, and each completion lowers it and records a
 * result. The completion that brings the count to zero raises AllWorkersComplete with the
 * collected results and Tag. Starts must be registered before their completions, or the count can
 * reach zero early.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.ObjectModel
{
	public class OperationState
	{
		uint               _count;
		List<OperationResult> _results;
		object             _tag;

		public OperationState()
		{
			_count   = 0;
			_results = new List<OperationResult>();
		}

		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public void OnWorkerStarted()
		{
			// The results list also serves as the lock for the count.
			lock (_results)
			{
				++_count;
			}
		}

		public void OnWorkerComplete(mxSysErrorCode result)
		{
			OnWorkerComplete(null, result, null);
		}

		public void OnWorkerComplete(string workerName, mxSysErrorCode result, string detailedMessage)
		{
			lock (_results)
			{
				--_count;
				_results.Add(new OperationResult() {
					WorkerName      = workerName,
					Code            = result,
					DetailedMessage = detailedMessage
				});

				if (_count == 0) { OnAllWorkersComplete(); }
			}
		}

		public event EventHandler<OperationCompleteEventArgs> AllWorkersComplete;
		protected void OnAllWorkersComplete()
		{
			if (AllWorkersComplete != null)
			{
				AllWorkersComplete(this,
					new OperationCompleteEventArgs(_results, Tag));
			}
		}
	} // end class OperationState
}
