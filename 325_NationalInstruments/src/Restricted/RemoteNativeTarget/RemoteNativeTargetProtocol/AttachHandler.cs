/*
 * Sends attach-related commands to the target over one global logical channel registered for the
 * HierarchyInfo opcode. The constructor creates a mediator and hands it to the method builder, and
 * each hierarchy query also gets it, so incoming decoding and the query work against the same
 * object. GetTargetHierarchyAsync runs a fresh QueryHierarchyInfoBatchOperation and returns its
 * items. Attach and DeployTargetConfigurationInfo each send one op with SendCommit and rethrow
 * protocol failures as ExecutionException.
 */
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class AttachHandler : IAttachHandler
    {
        private readonly ILogicalSendChannel _sendChannel;
        private readonly IScheduledActivityManager _activityManager;
        private readonly AttachHandlerMediator _attachHandlerMediator;
        private readonly AttachHandlerMethodBuilder _methodBuilder;
        private readonly IProtocolDispatcher _dispatcher;
        private readonly ITargetCommunicationManager _communicationManager;

        public AttachHandler(IProtocolDispatcher dispatcher, IScheduledActivityManager activityManager, ITargetCommunicationManager communicationManager)
        {
            _dispatcher = dispatcher;
            _communicationManager = communicationManager;
            _attachHandlerMediator = new AttachHandlerMediator();
            _methodBuilder = new AttachHandlerMethodBuilder(_attachHandlerMediator);
            // Must come after _methodBuilder is built, because the builder passed here decodes the
            // messages arriving on this channel; only the HierarchyInfo opcode is routed to it.
            _sendChannel = dispatcher.CreateGlobalLogicalChannelForOpCodes(OpCode.HierarchyInfo.ToEnumerable(), _methodBuilder);
            _activityManager = activityManager;
        }

        public async Task<IEnumerable<RemoteItemInfo>> GetTargetHierarchyAsync()
        {
            // A new operation is made on each call, and any exception it raises reaches the caller
            // unwrapped, unlike in Attach and DeployTargetConfigurationInfo.
            var op = new QueryHierarchyInfoBatchOperation(_sendChannel, _attachHandlerMediator, _communicationManager);
            var result = await op.ExecuteAsync();
            
            return result.Items;
        }

        public void Attach(IRuntimeEntityIdentity buildIdentity)
        {
            // The target is named by the converted RuntimeName; EditorName is used only in the
            // error text below.
            var op = new AttachOp(buildIdentity.RuntimeName.ToCompilableDefinitionName());
            try
            {
                _sendChannel.SendCommit(op);
            }
            catch (RemoteNativeTargetProtocolException e)
            {
                // Only RemoteNativeTargetProtocolException is wrapped; any other exception from
                // SendCommit passes through as is.
                throw new ExecutionException(string.Format(CultureInfo.InvariantCulture, "Attaching to {0} failed", buildIdentity.EditorName), e);
            }
        }

        public void DeployTargetConfigurationInfo()
        {
            // The configuration sent always comes from HardcodedTargetRuntimeConfiguration; no
            // caller input affects it.
            var op = new SendConfigurationInfoOp(new HardcodedTargetRuntimeConfiguration());
            try
            {
                _sendChannel.SendCommit(op);
            }
            catch (RemoteNativeTargetProtocolException e)
            {
                throw new ExecutionException("SendCfgInfo to target failed.", e);
            }
        }
    }
}
