/*
 * Typed arguments for an auto-configure async job, which is started with empty arguments.
 */
using NationalInstruments.Config;
using NationalInstruments.Config.DAQAsync;


namespace NationalInstruments.Config.cDAQSync
{
	public class cDAQSyncDiscoverJobEventArgs : DAQAsyncJobEventArgs
	{
		public cDAQSyncDiscoverJobEventArgs() : base(DAQAsyncJobType.cDAQSyncAutoConfigure) 
		{
			Arguments = string.Empty;
		}

		/// <summary>
		/// Results is set only when the job manager reports completion, so read this from a
		/// Complete handler.
		/// </summary>
		public ConnectionList DiscoveredConnections { get { return ConnectionList.GetConnectionListForKey(Results, DAQResultSet.DAQKey.ConnectionArray);  } }
	}
}
