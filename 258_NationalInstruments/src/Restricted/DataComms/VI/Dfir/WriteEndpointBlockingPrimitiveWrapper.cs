/*
 * Scripts a blocking write-endpoint call that runs inside the loop of a blocking-node wrapper. A
 * refnum-to-session converter on the outer diagram feeds the session to parameter 0, and the
 * Variant data enters through a tunnel to parameter 1. Parameters 2 and 3 are wired to the
 * blocking node's occurrence and blocking terminals. Unlike the wait-for-state wrapper, there is
 * no static tag registration, and the exposed ref, error and timeout terminals belong directly to
 * the converter or the blocking node.
 */
using System.Linq;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class WriteEndpointBlockingPrimitiveWrapper
    {
        private WriteEndpointBlockingPrimitiveWrapper()
        {
        }
        /// <summary>
        /// refType becomes the data type of the converter's reference input, which is exposed
        /// unchanged as RefInTerminal.
        /// </summary>
        public static WriteEndpointBlockingPrimitiveWrapper Create(Diagram diagram, ValriTor refType)
        {
            var result = new WriteEndpointBlockingPrimitiveWrapper();

            var blockingNode = BlockingNodeWrapper.Create(diagram);

            var loopDiagram = blockingNode.Loop.Diagram;

            ValriTor nativeWriteEndpointBlocking;
            // The call is created on the loop's diagram so the blocking loop runs it.
            // nativeWriteEndpointBlocking supplies the parameter list that the ElementAt indexes
            // below refer to.
            var writeEndpointBlockingCall = DataCommsMethodCallHelper.WriteEndpointBlockingMethodCallForExecution(loopDiagram, out nativeWriteEndpointBlocking);        

            var wirePortConverter = RefnumToSessionPrimitive.Create(diagram);
            result.RefInTerminal = wirePortConverter.ReferenceInTerminal;
            result.RefInTerminal.DataType = refType;

            // The session crosses from the outer diagram straight into parameter 0 of the call
            // inside the loop.
            WiringHelpers.WireTogether(wirePortConverter.SessionOutTerminal, writeEndpointBlockingCall.GetTerminalInfo(nativeWriteEndpointBlocking.GetParameters().ElementAt(0)).First);

            // The data terminal is the outer side of an input tunnel typed Variant, which the
            // helper builds for parameter index 1.
            result.DataInTerminal = DataCommsMethodCallHelper.CreateTunnelForMethodCallTerminal(blockingNode.Loop, Direction.Input, PFTypes.Variant, nativeWriteEndpointBlocking, writeEndpointBlockingCall, 1);

            // Parameter 2 is wired both ways to the blocking node's occurrence-in and
            // occurrence-out terminals.
            WiringHelpers.WireTogether(blockingNode.MethodCallOccurrenceInTerm, writeEndpointBlockingCall.GetTerminalInfo(nativeWriteEndpointBlocking.GetParameters().ElementAt(2)).First);
            WiringHelpers.WireTogether(writeEndpointBlockingCall.GetTerminalInfo(nativeWriteEndpointBlocking.GetParameters().ElementAt(2)).Second, blockingNode.MethodCallOccurrenceOutTerm);
            // Parameter 3 takes a constant false as input and sends its output to
            // MethodCallBlockingOutTerm.
            WiringHelpers.WireTogether(Constant.Create(loopDiagram, false).OutputTerminal, writeEndpointBlockingCall.GetTerminalInfo(nativeWriteEndpointBlocking.GetParameters().ElementAt(3)).First);
            WiringHelpers.WireTogether(writeEndpointBlockingCall.GetTerminalInfo(nativeWriteEndpointBlocking.GetParameters().ElementAt(3)).Second, blockingNode.MethodCallBlockingOutTerm);

            result.TimeoutTerminal = blockingNode.TimeoutTerm;
            result.TimedOutTerminal = blockingNode.TimedOutTerm;

            // Error in and out are the blocking node's own terminals, so errors enter and leave
            // through the node, which hands them to the call inside the loop.
            result.ErrorInTerminal = blockingNode.ErrorInTerm;
            result.ErrorOutTerminal = blockingNode.ErrorOutTerm;

            WiringHelpers.WireTogether(blockingNode.MethodCallErrorInTerm, writeEndpointBlockingCall.ErrorInTerminal);
            WiringHelpers.WireTogether(writeEndpointBlockingCall.GetTerminalInfo(nativeWriteEndpointBlocking.GetReturnType()).First, blockingNode.MethodCallReturnTerm);
            WiringHelpers.WireTogether(writeEndpointBlockingCall.ErrorOutTerminal, blockingNode.MethodCallErrorOutTerm);

            return result;
        }

        public Terminal RefInTerminal { get; private set; }
        public Terminal ErrorInTerminal { get; private set; }
        public Terminal ErrorOutTerminal { get; private set; }
        public Terminal DataInTerminal { get; private set; }
        public Terminal TimeoutTerminal { get; private set; }
        public Terminal TimedOutTerminal { get; private set; }
    }
}
