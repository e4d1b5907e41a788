using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.ObjectModel
{
	/// <summary>
	/// The result one worker reports to an OperationState.
	/// </summary>
	public class OperationResult
	{
		public string WorkerName { get; internal set; }

		public mxSysErrorCode Code { get; internal set; }

		public string DetailedMessage { get; internal set; }
	}
}
