/*
 * Exposes remote error queries for an envoy over a global protocol channel. Whichever way it is
 * built, by attachment to an envoy or through the internal constructor given a dispatcher, it
 * creates one ProtocolRemoteErrorsBuilderMediator and a channel registered for the error
 * acknowledgement opcode. Queries are built by RemoteErrorsQuery from that channel and mediator,
 * and error codes are turned into text through the error database with a localized fallback.
 */
using System;
using NationalInstruments.ExecutionFramework;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using System.Globalization;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
	internal class ProtocolRemoteErrorsService : EnvoyService, IRemoteErrorsService
	{
		/// <summary>
		/// Holds the single opcode the mediator's Unflatten accepts.
		/// </summary>
		internal static readonly IEnumerable<OpCode> ErrorsReceiveOpCodes =
			new[] { OpCode.GetElvErrorsAck };

		private ProtocolRemoteErrorsBuilderMediator _mediator;
		private ILogicalSendChannel _channel;

        public ProtocolRemoteErrorsService()
        { }

        protected override void OnAttached(Envoy associatedEnvoy)
        {
	        base.OnAttached(associatedEnvoy);
			// First throws if the envoy offers no channel management service; otherwise the first
			// one found supplies the dispatcher.
			var dispatcher = associatedEnvoy.QueryService<IProtocolChannelManagementService>().First().ProtocolDispatcher;
			CreateChannelAndMediator(dispatcher);
        }

	    /// <summary>
	    /// this constructor allows this EnvoyService to be created without it being attached to an envoy first
	    /// </summary>
	    /// <param name="dispatcher"></param>
		internal ProtocolRemoteErrorsService(
		    IProtocolDispatcher dispatcher)
		{
			CreateChannelAndMediator(dispatcher);
		}

	    private void CreateChannelAndMediator(IProtocolDispatcher dispatcher)
	    {
		    _mediator = new ProtocolRemoteErrorsBuilderMediator(LookupErrorCode);
			_channel = dispatcher.CreateGlobalLogicalChannelForOpCodes(ErrorsReceiveOpCodes, _mediator);
	    }

        public Task<IList<string>> QueryErrorAsync()
        {
            return CreateErrorQuery().ExecuteAsync();
        }

        private BatchOperation<IList<string>> CreateErrorQuery()
        {
            // The public path demands an attached envoy, while CreateNoThrowQuery skips this
            // check, so a service built from a bare dispatcher can still build queries through it.
            if (AssociatedEnvoy == null)
            {
                throw new InvalidOperationException("Cannot create error query while not attached.");
            }
            return CreateNoThrowQuery();
        }

        internal BatchOperation<IList<string>> CreateNoThrowQuery()
        {
            return RemoteErrorsQuery.CreateNoThrowQuery(_channel, _mediator );
        }

        private static string LookupErrorCode(int code)
        {
            // The fallback puts the code into the localized unknown-code template and is passed
            // with the code to the database lookup.
            var fallback = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.UnknownErrorCodeTemplate, code);
            return ErrorDatabase.GetDescriptionOrDefault(code, fallback);
        }
    }


	internal class ErrorListEventArgs : EventArgs
	{
		readonly IList<string> _errors;

		public ErrorListEventArgs(IList<string> errors)
		{
            // A null list is rejected, so subscribers always get a list, possibly empty.
            Verifier.VerifyArgumentIsNotNull(errors, "errors");

			_errors = errors;
		}

		public IList<string> Errors { get { return _errors; } }
	}
}
