/*
 * Asks the target for its component debug file paths and completes with the list it returns. Setup
 * hooks the mediator's ComponentDebugFilePathsReceived event, Initiate sends
 * RequestComponentDebugFilePaths, and the handler passes the received list to SignalCompletion.
 * Cleanup unhooks the event.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class ComponentDebugFileLocatorBatchOperation : BatchOperation<IReadOnlyList<string>>
    {
        /// <summary>
        /// Kept alongside the channel given to the base; the request is sent through this field.
        /// </summary>
        private readonly ILogicalSendChannel _sendChannel;
        private readonly ComponentDebugFileLocatorMediator _mediator;
        
        public ComponentDebugFileLocatorBatchOperation(ILogicalSendChannel sendChannel, ComponentDebugFileLocatorMediator mediator) : base(sendChannel, nameof(ComponentDebugFileLocatorBatchOperation))
        {
            _sendChannel = sendChannel;
            _mediator = mediator;
        }

        protected override void Setup()
        {
            base.Setup();
            _mediator.ComponentDebugFilePathsReceived += HandleComponentDebugFilePathsReceived;
        }

        protected override void Initiate()
        {
            _sendChannel.SendCommit(new RequestComponentDebugFilePaths());
        }

        protected override void Cleanup()
        {
            _mediator.ComponentDebugFilePathsReceived -= HandleComponentDebugFilePathsReceived;
            base.Cleanup();
        }

        private void HandleComponentDebugFilePathsReceived(object sender, IReadOnlyList<string> debugFilePaths)
        {
            // Any list raised while subscribed becomes the result, unchanged.
            SignalCompletion(debugFilePaths);
        }
    }
}
