/*
 * Runs a hierarchy query against a target synchronously. Each call starts a
 * QueryHierarchyInfoBatchOperation over the stored channel, mediator and communication manager,
 * then blocks until the operation finishes or the timeout passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Gets the hierarchy information associated with a specified target.
    /// </summary>
    internal class TargetHierarchyQuery
    {
        private readonly ILogicalSendChannel _channel;
        private readonly AttachHandlerMediator _mediator;
        private readonly ITargetCommunicationManager _communicationManager;

        public TargetHierarchyQuery(ILogicalSendChannel channel, AttachHandlerMediator mediator,
                                    ITargetCommunicationManager communicationManager)
        {
            _channel = channel;
            _mediator = mediator;
            _communicationManager = communicationManager;
        }

        /// <summary>
        /// A new operation is created on every call, so repeated calls share no state. A timeout of
        /// -1 makes Task.Wait wait indefinitely.
        /// </summary>
        public IEnumerable<RemoteItemInfo> ExecuteQuery(int timeoutMilliseconds)
        {
            try
            {
                QueryHierarchyInfoBatchOperation operation = new QueryHierarchyInfoBatchOperation(_channel, _mediator, _communicationManager);
                Task<HierarchyInfo> task = operation.ExecuteAsync();
                if (!task.Wait(timeoutMilliseconds))
                {
                    // The operation is cancelled before the TimeoutException is thrown. That
                    // exception is not an AggregateException, so it passes straight out of the
                    // catch below.
                    operation.Cancel();
                    throw new TimeoutException("Query hierarchy information timed out!");
                }
                return task.Result.Items;
            }
            catch (AggregateException ae)
            {
                // A faulted task surfaces its error from Wait or Result as an AggregateException.
                // Only the first inner exception is kept as the cause.
                throw new RemoteNativeTargetProtocolException("Query hierarchy information failed"
                    , ae.InnerExceptions.First());
            }
        }
    }
}
