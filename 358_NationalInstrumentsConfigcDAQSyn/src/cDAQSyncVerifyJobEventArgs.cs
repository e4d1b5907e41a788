using NationalInstruments.Config;
using NationalInstruments.Config.DAQAsync;


namespace NationalInstruments.Config.cDAQSync
{
	//
	// Custom subclass of DAQAsyncJobEventArgs for cDAQSync Verification to allow a more strict typing and for
	// some sugar-syntax when trying to access results.
	//
	public class cDAQSyncVerifyJobEventArgs : DAQAsyncJobEventArgs
	{
		/// <summary>
		/// Verification sends an empty argument string to the host.
		/// </summary>
		public cDAQSyncVerifyJobEventArgs() : base(DAQAsyncJobType.cDAQSyncVerify)
		{
			Arguments = "";
		}

		public ConnectionList DisconnectedConnections
		{
			get 
			{
				// Results is null until the job completes, so read this only from the Complete
				// handler.
				return ConnectionList.GetConnectionListForKey(Results, DAQResultSet.DAQKey.DisconnectedConnectionArray);
			}
		}
	}
}
