namespace NationalInstruments.Config.DAQAsync
{
	/// <summary>
	/// enum for async job types, need to match the JobType enum in DAQAsyncJobType.h
	/// </summary>
	public enum DAQAsyncJobType
	{
		/// <summary>
		/// These values cross to the host as job types and must keep their numeric values.
		/// </summary>
		kTestAsyncJob = -1,            //just a test being run by c++ code
		cDAQSyncAutoConfigure = 1,	   //'Fake Connect' jobs used by cDAQSync
		cDAQSyncVerify = 2			   //'Verify Connect' jobs used by cDAQSync.
	}
}
