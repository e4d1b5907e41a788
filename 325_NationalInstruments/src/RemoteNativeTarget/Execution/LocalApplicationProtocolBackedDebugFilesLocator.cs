using NationalInstruments.Compiler;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// A component debug file locator that queries the protocol dispatcher for *local* application debug files
    /// </summary>
    internal class LocalApplicationProtocolBackedDebugFilesLocator : ComponentDebugFilesLocator
    {
        private readonly ITargetDispatcher _dispatcher;
        private ComponentDebugFileLocatorMediator _mediator;
        private IResolvableSendChannel _sendChannel;

        public LocalApplicationProtocolBackedDebugFilesLocator(ITargetDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        /// <summary>
        /// Retrieves all component debug file paths for the connected LabVIEW.
        /// </summary>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <returns>All component debug file paths.</returns>
        public override async Task<IEnumerable<string>> GetComponentDebugFilePathsAsync(CompileCancellationToken cancellationToken)
        {
            // The channel and mediator are created lazily once and shared by later calls; this is
            // not guarded against concurrent first calls.
            if (_sendChannel == null)
            {
                _mediator = new ComponentDebugFileLocatorMediator();
                _sendChannel = _dispatcher.CreateGlobalChannel(ComponentDebugFileInterface.ServiceId, _mediator);
            }

            await _sendChannel.EnsureResolvedAsync();
            // Cancellation is only honoured after the channel has resolved; the resolve itself is
            // not cancelled.
            cancellationToken.ThrowIfCanceled();

            var batchOperation = new ComponentDebugFileLocatorBatchOperation(_sendChannel, _mediator);
            return await batchOperation.ExecuteAsync();
        }
    }
}
