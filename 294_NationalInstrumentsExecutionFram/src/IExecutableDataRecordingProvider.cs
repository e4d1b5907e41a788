using NationalInstruments.Composition;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A running top-level executable that can record its panel's data to a log file.
	/// </summary>
	public interface IExecutableDataRecordingProvider
	{
		/// <summary>Whether a recording is in progress.</summary>
		bool IsRecording { get; }

		/// <summary>Whether the executable is running as the top level of its call hierarchy.</summary>
		bool IsRunInProgressAsTopLevel { get; }

		/// <summary>
		/// Starts recording the named controls to <paramref name="logFilePath"/>; <paramref name="onComplete"/> is called
		/// when the recording ends (at once, with a zero file name, when it can't start).
		/// </summary>
		void StartPanelRecording(ICompositionHost host, string logFilePath, PrecisionDateTime timestamp,
			string[] compiledControlNames, string[] controlNames, RecordCompleteCallback onComplete);

		/// <summary>Stops the recording in progress; its completion callback has run when this returns.</summary>
		void StopPanelRecording();
	}
}
