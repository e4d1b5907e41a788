/*
 * Extends OperationState so that it also records whether any finished worker requires a reboot.
 */
using NationalInstruments.SystemApi;
using NationalInstruments.Config.ObjectModel;

namespace NationalInstruments.Config.NetworkConfig.Models
{
	/// <summary>
	/// Keeps track of the results of Operation Workers.
	/// </summary>
	public class SaveOperationState : OperationState
	{
		private bool _requiresReboot;
		public bool RequiresReboot
		{
			get
			{
				return _requiresReboot;
			}
		}

		public void OnWorkerComplete(string workerName, mxSysErrorCode result, bool requiresReboot, string detailedMessage)
		{
			// Because of |=, the first worker reporting true makes RequiresReboot stay true, so
			// true followed by false still gives true.
			_requiresReboot |= requiresReboot;
			// The base class then records the worker's name, result code and message as usual.
			base.OnWorkerComplete(workerName, result, detailedMessage);
		}
	}
}
