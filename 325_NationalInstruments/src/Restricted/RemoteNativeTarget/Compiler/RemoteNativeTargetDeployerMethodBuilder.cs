/*
 * Turns incoming deployer replies into deferred actions. Unflatten selects by opcode and returns a
 * closure that forwards the reply to the deployer mediator when invoked. Download acknowledgements
 * pass the header's error code; cleaned-up-test-set notices pass nothing.
 */
using System;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class RemoteNativeTargetDeployerMethodBuilder : IOpCodeBasedMethodBuilder
    {
        private readonly RemoteNativeTargetDeployerMediator _deployerMediator;

        public RemoteNativeTargetDeployerMethodBuilder(
            RemoteNativeTargetDeployerMediator deployerMediator)
        {
            Verifier.VerifyArgumentIsNotNull(deployerMediator, "deployerMediator");
            _deployerMediator = deployerMediator;
        }

        public Action Unflatten(Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.IReadableMessageHeader headerReader)
        {
            switch (headerReader.OpCode)
            {
                case OpCode.DownLoadAck:
                    // The closure reads headerReader.ErrorCode when the action runs, not when
                    // Unflatten returns, so the header must still be readable at that time.
                    return () => _deployerMediator.OnDownLoadAck(headerReader.ErrorCode);
                case OpCode.CleanedUpTestSet:
                    return () => _deployerMediator.OnCleanedUpTestSet();
            }
            // Any other opcode throws ArgumentException naming this class and the opcode.
            throw new ArgumentException(string.Format("unexpected opcode in {0}: {1}",
                nameof(RemoteNativeTargetDeployerMethodBuilder), headerReader.OpCode));
        }

        public Action Unflatten(Restricted.RemoteNativeTarget.ConnectionManager.IMessageDeserializer message)
        {
            throw new NotImplementedException();
        }
    }
}
