/*
 * Scripts a wait-for-state call that runs inside the loop of a blocking-node wrapper, with
 * refnum-to-session conversion and static tag registration placed on the outer diagram. The refnum
 * fans out to both the converter and the registration wrapper. The session then passes through
 * registration into parameter 0 of the call. Errors flow from the converter through registration
 * into the blocking node and then into the call. The state value enters through an input tunnel to
 * parameter 1, and parameter 3's output leaves through an output tunnel. Timeout, timed-out and
 * error-out terminals are passed through from the blocking node.
 */
using System.Linq;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class WaitForStatePrimitiveWrapper
    {
        private WaitForStatePrimitiveWrapper()
        {
        }
        /// <summary>
        /// refType becomes the data type of the converter input and of the exposed RefInTerm, and
        /// it is also passed to RegisterStaticTagCallWrapper.Create.
        /// </summary>
        public static WaitForStatePrimitiveWrapper Create(Diagram diagram, ValriTor refType)
        {
            var result = new WaitForStatePrimitiveWrapper();

            var blockingNode = BlockingNodeWrapper.Create(diagram);

            var loopDiagram = blockingNode.Loop.Diagram;

            ValriTor nativeWaitForState;
            // The call is created on the loop's diagram rather than on the outer diagram, so the
            // blocking loop runs it. nativeWaitForState supplies the parameter list that every
            // ElementAt index below refers to.
            var waitForStateCall = DataCommsMethodCallHelper.WaitForStateMethodCallForExecution(loopDiagram, out nativeWaitForState);
            
            var refToSession = RefnumToSessionPrimitive.Create(diagram);
            refToSession.ReferenceInTerminal.DataType = refType;
            result.ErrorInTerm = refToSession.ErrorInTerminal;

            var registerStaticTagCallWrapper = RegisterStaticTagCallWrapper.Create(diagram, refType);


            // One wire joins the converter's reference input and the registration wrapper's
            // RefObj. The branch created from it then becomes the single terminal that callers
            // wire to, and that single terminal feeds both.
            var combinedRefnumWire = Wire.Create(diagram, refToSession.ReferenceInTerminal, registerStaticTagCallWrapper.RefObj);
            result.RefInTerm = combinedRefnumWire.CreateBranch();
            result.RefInTerm.DataType = refType;
            result.RefInTerm.Direction = Direction.Input;

            // The registration wrapper sits between the converter and the call. It takes the
            // converter's session and error and passes the session on to parameter 0.
            WiringHelpers.WireTogether(refToSession.SessionOutTerminal, registerStaticTagCallWrapper.SessionIn);
            WiringHelpers.WireTogether(refToSession.ErrorOutTerminal, registerStaticTagCallWrapper.ErrorIn);
            WiringHelpers.WireTogether(registerStaticTagCallWrapper.SessionOut, waitForStateCall.GetTerminalInfo(nativeWaitForState.GetParameters().ElementAt(0)).First);


            // Wire tunnels for terminals with overloads.
            var stateTunnel = blockingNode.Loop.CreateTunnel(Direction.Input, NationalInstruments.Dfir.TunnelMode.LastValue, PFTypes.UInt16, PFTypes.UInt16);
            // The state enters the loop through a LastValue input tunnel typed UInt16, and its
            // outer side becomes StateTerm.
            WiringHelpers.WireTogether(stateTunnel.GetInnerTerminal(), waitForStateCall.GetTerminalInfo(nativeWaitForState.GetParameters().ElementAt(1)).First);
            result.StateTerm = stateTunnel.GetOuterTerminal();


            // Parameter 2 is wired in both directions, to the blocking node's occurrence-in and
            // occurrence-out terminals.
            WiringHelpers.WireTogether(blockingNode.MethodCallOccurrenceInTerm, waitForStateCall.GetTerminalInfo(nativeWaitForState.GetParameters().ElementAt(2)).First);
            WiringHelpers.WireTogether(waitForStateCall.GetTerminalInfo(nativeWaitForState.GetParameters().ElementAt(2)).Second, blockingNode.MethodCallOccurrenceOutTerm);
            // Parameter 4 gets a constant false as input, and its output drives the blocking
            // node's MethodCallBlockingOutTerm.
            WiringHelpers.WireTogether(Constant.Create(loopDiagram, false).OutputTerminal, waitForStateCall.GetTerminalInfo(nativeWaitForState.GetParameters().ElementAt(4)).First);
            WiringHelpers.WireTogether(waitForStateCall.GetTerminalInfo(nativeWaitForState.GetParameters().ElementAt(4)).Second, blockingNode.MethodCallBlockingOutTerm);

            // Parameter 3 is given a default UInt16 as input. Its updated value leaves through a
            // LastValue output tunnel and becomes StateOutTerm.
            var defaultU16Const = Constant.Create(loopDiagram, PFTypes.UInt16.CreateDefaultValue(), PFTypes.UInt16).OutputTerminal;
            WiringHelpers.WireTogether(defaultU16Const, waitForStateCall.GetTerminalInfo(nativeWaitForState.GetParameters().ElementAt(3)).First);
            var updatedStateTunnel = blockingNode.Loop.CreateTunnel(Direction.Output, NationalInstruments.Dfir.TunnelMode.LastValue, PFTypes.UInt16, PFTypes.UInt16);
            WiringHelpers.WireTogether(waitForStateCall.GetTerminalInfo(nativeWaitForState.GetParameters().ElementAt(3)).Second,
                updatedStateTunnel.GetInnerTerminal());
            result.StateOutTerm = updatedStateTunnel.GetOuterTerminal();
            

            result.TimeoutTerm = blockingNode.TimeoutTerm;
            result.TimedOutTerm = blockingNode.TimedOutTerm;

            // Registration's error output enters the blocking node. Inside the loop the node hands
            // the error to the call and collects the call's return value and error output, and
            // ErrorOutTerm is taken from the node.
            WiringHelpers.WireTogether(registerStaticTagCallWrapper.ErrorOut, blockingNode.ErrorInTerm);
            WiringHelpers.WireTogether(blockingNode.MethodCallErrorInTerm, waitForStateCall.ErrorInTerminal);
            WiringHelpers.WireTogether(waitForStateCall.GetTerminalInfo(nativeWaitForState.GetReturnType()).First, blockingNode.MethodCallReturnTerm);
            WiringHelpers.WireTogether(waitForStateCall.ErrorOutTerminal, blockingNode.MethodCallErrorOutTerm);
            result.ErrorOutTerm = blockingNode.ErrorOutTerm;
            
            return result;
        }

        public Terminal RefInTerm { get; private set; }
        public Terminal ErrorInTerm { get; private set; }
        public Terminal ErrorOutTerm { get; private set; }
        public Terminal StateTerm { get; private set; }
        public Terminal TimeoutTerm { get; private set; }
        public Terminal StateOutTerm { get; private set; }
        public Terminal TimedOutTerm { get; private set; }
    }
}
