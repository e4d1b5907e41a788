using System;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Provides information about the function that sent a notification.
	/// </summary>
	public class DiagramNotificationEventArgs : EventArgs
	{
		/// <summary>
		/// Initialized a new instance of <see cref="DiagramNotificationEventArgs"/>
		/// </summary>
		/// <param name="sourceFunction">The diagram that caused the callback.</param>
		/// <param name="sourceId">The source of id.</param>
		public DiagramNotificationEventArgs(ITopLevelExecutable sourceFunction, string sourceId)
		{
			// Both values are stored as given, with no null checks.
			SourceFunction = sourceFunction;
			SourceId = sourceId;
		}

		/// <summary>
		/// Gets the diagram that triggered the callback.
		/// </summary>
		public ITopLevelExecutable SourceFunction { get; private set; }

		/// <summary>
		/// Gets the source of the notification.
		/// </summary>
		public string SourceId { get; private set; }
	}
}
