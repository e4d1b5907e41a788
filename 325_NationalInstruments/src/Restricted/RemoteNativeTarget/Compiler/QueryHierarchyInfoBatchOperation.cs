/*
 * Runs one hierarchy query as a batch operation. When connected, it sends a ReportHierarchyInfoOp
 * and waits for the mediator to raise HierarchyInfoReceived with the reply. The handler parses the
 * reply tail into a HierarchyInfo and completes the operation with it, or signals the error if
 * parsing fails. Setup and Cleanup add and remove the same handler on the shared mediator.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class QueryHierarchyInfoBatchOperation : BatchOperation<HierarchyInfo>
    {
        private readonly AttachHandlerMediator _mediator;
        private readonly ITargetCommunicationManager _communicationManager;

        public QueryHierarchyInfoBatchOperation(ILogicalSendChannel channel, AttachHandlerMediator mediator, ITargetCommunicationManager communicationManager) 
            : base(channel, "QueryHierarchyInfoBatchOperation")
        {
            Verifier.VerifyArgumentIsNotNull(mediator, "mediator");
            Verifier.VerifyArgumentIsNotNull(communicationManager, "communicationManager");
            _mediator = mediator;
            _communicationManager = communicationManager;
        }

        protected override void Setup()
        {
            base.Setup();
            _mediator.HierarchyInfoReceived += DeserializeHierarchyInfo;
        }

        protected override void Initiate()
        {
            if (_communicationManager.Status.IsConnected())
            {
                Channel.SendCommit(new ReportHierarchyInfoOp());
            }
            else
            {
                // When not connected, nothing is sent and the operation ends with a
                // disconnected-protocol exception.
                SignalError(new RemoteNativeTargetProtocolDisconnectedException("Why do we try to query hierarchy information while not connected?"));
            }
        }

        protected override void Cleanup()
        {
            // Removing the handler stops later replies from reaching this operation once it has
            // finished.
            _mediator.HierarchyInfoReceived -= DeserializeHierarchyInfo;
            base.Cleanup();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Rethrown on main thread.")]
        private void DeserializeHierarchyInfo(object sender, ReadableMessageHeaderEventArgs args)
        {
            try
            {
                var hierarchyInfo = new HierarchyInfo(args.HeaderReader.GetTailDeserializer());
                SignalCompletion(hierarchyInfo);
            }
            catch (Exception exception)
                when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // Only exceptions passing ExceptionHelper.ShouldExceptionBeCaught reach this point
                // and fail the operation; others propagate out of the mediator's event.
                SignalError(exception);
            }
        }
   }
}
