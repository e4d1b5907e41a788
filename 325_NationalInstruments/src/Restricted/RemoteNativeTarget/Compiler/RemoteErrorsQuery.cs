using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
	/// <summary>
	/// BatchOperation Query for remote errors.
	/// </summary>
	internal class RemoteErrorsQuery : BatchOperation<IList<string>>
	{
		/// <summary>
		/// Chosen once at construction by the factory used; decides whether a failed send ends the
		/// query with an empty list or with the error.
		/// </summary>
		private readonly bool _swallowProtocolExceptions;

		/// <summary>
		/// Initializes the errors query.
		/// </summary>
		/// <param name="sendChannel">Client channel</param>
		/// <param name="mediator">Mediator object to signal error events</param>
		public static BatchOperation<IList<string>> CreateQuery(ILogicalSendChannel sendChannel, IRemoteErrorsMediator mediator)
		{
			return new RemoteErrorsQuery(sendChannel, mediator, false);
		}

		/// <summary>
		/// Initializes an errors query that suppresses protocol exceptions.
		/// </summary>
		/// <param name="sendChannel">The send channel over which to send the query.</param>
		/// <param name="mediator">Mediator object to signal error events</param>
		public static BatchOperation<IList<string>> CreateNoThrowQuery(ILogicalSendChannel sendChannel,IRemoteErrorsMediator mediator)
		{
			return new RemoteErrorsQuery(sendChannel, mediator, true);
		}

		/// <summary>
		/// Hooks-up the mediator and store the value of the swallow exception flag.
		/// </summary>
		/// <param name="channel">The channel for executing the query.</param>
		/// <param name="builderMediator">The mediator object which stores the query state.</param>
		/// <param name="swallowProtocolExceptions">Whether protocol exceptions should be supressed.</param>
		private RemoteErrorsQuery(ILogicalSendChannel channel, IRemoteErrorsMediator builderMediator, bool swallowProtocolExceptions)
			: base(channel, "RemoteErrorsQuery")
		{
			Verifier.VerifyArgumentIsNotNull(builderMediator, "builderMediator");
			_swallowProtocolExceptions = swallowProtocolExceptions;
			// The result arrives through the mediator event rather than from the send, so the
			// handler must be hooked up before Initiate can run. The handler is never removed
			// here.
			builderMediator.ErrorListReceived += HandleErrorsReceived;
		}

		/// <summary>
		/// Sends errors query.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not allowed to leak")]
		protected override void Initiate()
		{
			try
			{
				// Only the send happens here; completion comes later from HandleErrorsReceived
				// when the target answers.
				Channel.SendCommit(new GetElvErrorsMethod());
			}
			catch (global::NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.RemoteNativeTargetProtocolException e)
			{
				// In no-throw mode a protocol failure completes with an empty error list, so
				// callers cannot tell "no errors" from "could not ask".
				if (_swallowProtocolExceptions)
				{
					SignalCompletion(new string[0]);
				}
				else
				{
					SignalError(e);
				}
			}
		}

		/// <summary>
		/// Handles errors recieved event.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="args">ErrorsReceived event arguments.</param>
		private void HandleErrorsReceived(object sender, ErrorListEventArgs args)
		{
			// Completes with whatever list the target reported, which may be empty.
			SignalCompletion(args.Errors);
		}
	}
}
