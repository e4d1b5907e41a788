using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NationalInstruments.Config.cDAQSync;
using NationalInstruments.Config.MAX;

namespace NationalInstruments.Config.DAQAsync
{
	public class DAQAsyncJobManager
	{
		private const string kNullGUID = "{00000000-0000-0000-0000-000000000000}";
		/// <summary>
		/// Maps each host job key to its pending job until the completion arrives.
		/// </summary>
		private Dictionary<object, DAQAsyncJobEventArgs> taskDict = new Dictionary<object, DAQAsyncJobEventArgs>();

		/// <summary>
		/// Singleton so that there is only one of these instantiated
		/// </summary>
		private DAQAsyncJobManager() { }

		private static DAQAsyncJobManager _singleton = new DAQAsyncJobManager();
		/// <summary>
		/// Gets the only ASyncJobManager
		/// </summary>
		public static DAQAsyncJobManager Instance
		{
			get
			{
				return _singleton;
			}
		}

		/// <summary>
		/// Called from page script. Every failure is swallowed, including an unknown job key, so
		/// the page never sees an exception.
		/// </summary>
		[ComVisible(true)]
		public void ProviderAsyncJobComplete(string returns)
		{
			try
			{
				//seperate the sent back result array
				DAQResultSet resultSet = DAQResultSet.getDAQResultSetFromString(returns);

				// The key is kept as a string object so it matches the dictionary key stored by
				// StartJob.
				object arrKey = resultSet.getStringForKey(DAQResultSet.DAQKey.tXAPAsyncJobKey);


				//retrieve the DAQAsyncJobEventArgs from the key that is sent back from tXAPAsyncJobKey
				DAQAsyncJobEventArgs arg = taskDict[arrKey];
				// Results is set before Complete fires so handlers can read it.
				arg.Results = resultSet;

				//Invoke Complete
				try
				{
					arg.ProviderOnComplete();
				}
				finally
				{
					//remove the job after completing.
					taskDict.Remove(arrKey);
				}
			}
			catch (Exception)
			{
			}
		}

		public void StartJob(DAQAsyncJobEventArgs args)
		{
			// The host returns the job key, or the null GUID on failure.
			args.Key = ExternalHostApp.Current.External.Invoke("BeginAsyncJob", args.JobType, args.Arguments);
			if (args.Key as string == kNullGUID)
			{
				throw new InvalidOperationException(string.Format("Failed to begin job:\nKey: {0}\nJob Type: {1}\n", args.Key, args.JobType));
			}
			// A failed start is never added, so no completion is expected for it. A duplicate key
			// throws.
			taskDict.Add(args.Key, args);
		}

		public void CancelJob(DAQAsyncJobEventArgs args)
		{
			// The job stays in taskDict until a completion for it arrives.
			ExternalHostApp.Current.External.Invoke("CancelAsyncJob", args.Key as string);
		}
	}

}
