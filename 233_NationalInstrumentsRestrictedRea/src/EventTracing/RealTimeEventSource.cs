/*
 * Emits tracing events under the provider name NI-RealTime, all at Informational level and under
 * the SaltPackageManager keyword. The events cover file copies, salt state application, function
 * results, application launches, session status changes and bash commands. A single lazily built
 * instance is reached through Log. Most operations have a Start and Stop event pair so their
 * beginning and end are traced separately. ReceivedFunctionResult checks IsEnabled, flattens a
 * FunctionResult into four strings and forwards them to a private event overload.
 */
using System.Diagnostics.Tracing;
using System.Globalization;
using EventSourceBase = NationalInstruments.Core.EventSourceBase;

namespace NationalInstruments.Restricted.RealTime.EventTracing
{
	/// <summary>
	/// Event sources for the LabVIEW Real-Time family of projects.
	/// </summary>
	[EventSource(Name = "NI-RealTime")]
	internal sealed class RealTimeEventSource : EventSourceBase
	{
		/// <summary>
		/// Constants for <see cref="EventKeywords"/>.
		/// </summary>
		// ReSharper disable once InconsistentNaming
		public static class Keywords
		{
			/// <summary>
			/// Keyword associated with SaltPackageManager instrumentation.
			/// </summary>
			public const EventKeywords SaltPackageManager = (EventKeywords)(1 << 0);
		}

		/// <summary>
		/// Construction waits until Log is first read; the default Lazy mode is thread-safe, so
		/// concurrent first reads get the same instance.
		/// </summary>
		private static readonly System.Lazy<RealTimeEventSource> _log = new System.Lazy<RealTimeEventSource>(() =>
		{
			return new RealTimeEventSource();
		});

		/// <summary>
		/// Gets an instance of RealTimeEventSource for tracing.
		/// </summary>
		public static RealTimeEventSource Log
		{
			get
			{
				return _log.Value;
			}
		}

		#region Private Constructor

		/// <summary>
		/// Container for event source implementation.
		/// </summary>
		RealTimeEventSource()
		{
		}

		#endregion Private Constructor

		#region SaltPackageManagerEventSource Implementation

		/// <summary>
		/// Supplies the first argument of event 5; for example, false gives "Failed".
		/// </summary>
		private static string GetSuccessString(bool result)
		{
			return result ? "Success" : "Failed";
		}

		/// <summary>
		/// A missing return code is written as the text "null". A value such as -1 is formatted
		/// with the invariant culture, so it reads "-1" on any machine locale.
		/// </summary>
		private static string GetReturnCode(int? returnCode)
		{
			return returnCode == null
				? "null"
				: returnCode.Value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The id in each Event attribute must match the number passed to WriteEvent, and the
		/// Message placeholders follow the argument order, so both sides must change together.
		/// </summary>
		[Event(1, Level = EventLevel.Informational, Message = "Copying \"{0}\" to \"{1}\".", Keywords = Keywords.SaltPackageManager)]
		public void CopyFileStart(string sourcePath, string destinationPath)
		{
			WriteEvent(1, sourcePath, destinationPath);
		}

		[Event(2, Level = EventLevel.Informational, Message = "Copied \"{0}\" to \"{1}\".", Keywords = Keywords.SaltPackageManager)]
		public void CopyFileStop(string sourcePath, string destinationPath)
		{
			WriteEvent(2, sourcePath, destinationPath);
		}

		[Event(3, Level = EventLevel.Informational, Message = "Applying State salt minion \"{0}\" with json state string \"{1}\".", Keywords = Keywords.SaltPackageManager)]
		public void ApplyStateStringStart(string minionId, string jsonStateString)
		{
			WriteEvent(3, minionId, jsonStateString);
		}

		[Event(4, Level = EventLevel.Informational, Message = "Applied State salt minion \"{0}\" with json state string \"{1}\".", Keywords = Keywords.SaltPackageManager)]
		public void ApplyStateStringStop(string minionId, string jsonStateString)
		{
			WriteEvent(4, minionId, jsonStateString);
		}

		/// <summary>
		/// NonEvent keeps this overload out of the event manifest, since FunctionResult is not a
		/// type an event method can take as an argument.
		/// </summary>
		[NonEvent]
		public void ReceivedFunctionResult(SystemsManagement.FunctionResult result)
		{
			// Checks the same level and keyword as event 5 before building any strings, so no
			// formatting work happens while tracing is off.
			if (IsEnabled(EventLevel.Informational, Keywords.SaltPackageManager))
			{
				// For a successful result with return code 0, the message becomes
				// "Success-<status>. Return code: "0". …".
				ReceivedFunctionResult(GetSuccessString(result.Success), result.StatusCode.ToString(), GetReturnCode(result.ReturnCode), result.SerializedReturnData);
			}
		}

		/// <summary>
		/// This method is private, so event 5 can only be raised through the public overload that
		/// builds these four strings.
		/// </summary>
		[Event(5, Level = EventLevel.Informational, Message = "{0}-{1}. Return code: \"{2}\". SerializedReturnData: \"{3}\".", Keywords = Keywords.SaltPackageManager)]
		private void ReceivedFunctionResult(string successString, string statusCode, string returnCode, string serializedReturnData)
		{
			WriteEvent(5, successString, statusCode, returnCode, serializedReturnData);
		}

		[Event(6, Level = EventLevel.Informational, Message = "Launching \"{0}\" on salt minion \"{1}\".", Keywords = Keywords.SaltPackageManager)]
		public void RunApplicationStart(string packageName, string minionId)
		{
			WriteEvent(6, packageName, minionId);
		}

		[Event(7, Level = EventLevel.Informational, Message = "Launched \"{0}\" on salt minion \"{1}\".", Keywords = Keywords.SaltPackageManager)]
		public void RunApplicationStop(string packageName, string minionId)
		{
			WriteEvent(7, packageName, minionId);
		}

		/// <summary>
		/// Both flags are logged so a trace shows the transition; a reconnect appears as false then
		/// true.
		/// </summary>
		[Event(8, Level = EventLevel.Informational, Message = "Received salt status change. Was Connected: \"{0}\", Is Connected: \"{1}\".", Keywords = Keywords.SaltPackageManager)]
		public void SaltSessionStatusChange(bool wasConnected, bool isConnected)
		{
			WriteEvent(8, wasConnected, isConnected);
		}

		[Event(9, Level = EventLevel.Informational, Message = "Executing bash command \"{0}\".", Keywords = Keywords.SaltPackageManager)]
		public void ApplyBashCommandStart(string command)
		{
			WriteEvent(9, command);
		}

		/// <summary>
		/// This event takes no command argument, so only its order in the trace ties the outcome to
		/// event 9.
		/// </summary>
		[Event(10, Level = EventLevel.Informational, Message = "Return code: \"{0}\", stdout: \"{1}\", stderr: \"{2}\".", Keywords = Keywords.SaltPackageManager)]
		public void ApplyBashCommandStop(int returnCode, string stdout, string stderr)
		{
			WriteEvent(10, returnCode, stdout, stderr);
		}

		#endregion SaltPackageManagerEventSource Implementation
	}
}
