using System.Json;
using NationalInstruments.PanelCommon.Design;
using System;


namespace NationalInstruments.PanelCommon
{
	/// <summary>
	/// Defines the interface for an object that services running the websocketserver
	/// from the native host, providing a way to listen for update and event messages
	/// and read and write MockCommunicationItems.
	/// </summary>
	public interface IHtmlLocalUpdateService : IHtmlRuntimeUpdateService, IHtmlUpdateService
	{
		/// <summary>
		/// Starts the update service.
		/// </summary>
		void Start();

		/// <summary>
		/// Aborts the VI and running the update service.
		/// </summary>
		void AbortVI();

		/// <summary>
		/// Occurs when the update service has finished running.
		/// </summary>
		event EventHandler<LocalUpdateServiceFinishedRunningEventArgs> FinishedRunning;

		/// <summary>
		/// Occurs when the update service has an error to log.
		/// </summary>
		event EventHandler<LocalUpdateServiceLogErrorEventArgs> LogError;
	}
}
