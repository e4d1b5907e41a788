/*
 * Sends a clean-up-test-set operation over the channel and finishes the batch when the mediator
 * raises CleanedUpTestSet. The completion handler is attached in Setup and detached in Cleanup
 * before the base cleanup runs. A protocol exception thrown while sending is reported through
 * SignalError instead of propagating out of Initiate.
 */
using System;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class TargetCleanUpBatchOperation : SimpleBatchOperation
    {
        private readonly RemoteNativeTargetDeployerMediator _mediator;
        private readonly IInteractiveSessionStateService _sessionService;

        public TargetCleanUpBatchOperation(ILogicalSendChannel channel, RemoteNativeTargetDeployerMediator mediator, IInteractiveSessionStateService sessionService)
            : base(channel, "TargetCleanUpBatchOperation")
        {
            // Both dependencies are required, so a null argument is rejected here rather than
            // failing later in Setup or Initiate.
            Verifier.VerifyArgumentIsNotNull(mediator, "mediator");
            Verifier.VerifyArgumentIsNotNull(sessionService, "sessionService");

            _mediator = mediator;
            _sessionService = sessionService;
        }
        
        protected override void Setup()
        {
            base.Setup();
            _mediator.CleanedUpTestSet += HandleCompletion;
        }

        protected override void Initiate()
        {
            _sessionService.CurrentInteractiveSessionState.IsConnected();
            
            try
            {
                Channel.SendCommit(new CleanUpTestSetOp());
            }
            catch (RemoteNativeTargetProtocolException ex)
            {
                SignalError(ex);
            }
        }

        protected override void Cleanup()
        {
            _mediator.CleanedUpTestSet -= HandleCompletion;
            base.Cleanup();
        }
        
        /// <summary>
        /// Adapts the mediator event to the base SignalCompletion(object, EventArgs), which
        /// completes the batch with true.
        /// </summary>
        private void HandleCompletion(object sender, EventArgs args)
        {
            SignalCompletion(sender, args);
        }
    }
}
