using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents a while loop with a shift register and wires inside of it, followed by some error handling.
    /// It relies on the underlying method call wrapper (<see cref="DataCommsMethodCallHelper.LinkEndpointByUrlsForExecution"/>) to direct it to terminals at the boundaries of the loop.
    /// <para/>
    /// The loop will repeatedly call the underlying method until it completes without a timeout error.
    /// The loop has a shift register whose terminals are used as the retry input and output of the actual
    /// method call in the loop.
    /// <para/>
    /// The <see cref="UndoLinkWrapper"/> then ensures that the link is properly destroyed in the event of this activity timing out.
    /// </summary>
    internal class LinkEndpointPrimitiveWrapper
    {
        /// <summary>
        /// Terminal for the linkee reference.
        /// This is unwired until connected by the user.
        /// </summary>
        public Terminal LinkeeRefOrUrlInTerm { get; private set; }

        /// <summary>
        /// Terminal for the linker reference.
        /// This is unwired until connected by the user.
        /// </summary>
        public Terminal LinkerRefOrUrlInTerm { get; private set; }

        /// <summary>
        /// Terminal for the scope.
        /// This is unwired until connected by the user.
        /// </summary>
        public Terminal ScopeInTerm { get; private set; }

        /// <summary>
        /// Terminal to wire error into.
        /// </summary>
        public Terminal ErrorInTerm { get; private set; }

        /// <summary>
        /// Terminal to wire Cancel on Timeout into.
        /// </summary>
        public Terminal CancelOnTimeoutTerm { get; private set; }

        /// <summary>
        /// Terminal to wire timeout into.
        /// This is unwired until connected by the user.
        /// </summary>
        public Terminal TimeoutTerm { get; private set; }

        /// <summary>
        /// Terminal for the output reporting whether a timeout occurred.
        /// </summary>
        public Terminal IsTimedOutTerm { get; private set; }

        /// <summary>
        /// Terminal to wire error out of.
        /// </summary>
        public Terminal ErrorOutTerm { get; private set; }

        /// <summary>
        /// Private default constructor use <see cref="Create"/> instead.
        /// </summary>
        private LinkEndpointPrimitiveWrapper()
        {
        }

        /// <summary>
        /// Creates an instance of this wrapper on a given diagram
        /// </summary>
        /// <param name="diagram">The diagram to create the wrapper primitives on.</param>
        /// <param name="linkeeReferenceType">The linkee reference type.</param>
        /// <param name="linkerReferenceType">The linker reference type.</param>
        /// <returns>The new LinkEndpoint wrapper.</returns>
        public static LinkEndpointPrimitiveWrapper Create(Diagram diagram, ValriTor linkeeReferenceType, ValriTor linkerReferenceType)
        {
            var wrapper = new LinkEndpointPrimitiveWrapper();
            var blockingNodeWrapper = BlockingNodeWrapper.Create(diagram);

            // The method call goes on the loop's inner diagram, so it runs once per iteration
            // until the blocking node wrapper stops the loop. The cast assumes the wrapper's loop
            // is a Loop.
            var loopDiagram = ((Loop)blockingNodeWrapper.Loop).Diagram;
            
            ValriTor blockingMethodType;
            MethodCall blockingMethod = null;
            // Each string/refnum combination of the two inputs picks a different method. The two
            // mixed cases are not interchangeable, so keep each branch paired with the method it
            // names.
            if (linkeeReferenceType.IsString() && linkerReferenceType.IsString())
            {
                blockingMethod = DataCommsMethodCallHelper.LinkEndpointByUrlsForExecution(loopDiagram, out blockingMethodType);
            }
            else if (!linkeeReferenceType.IsString() && !linkerReferenceType.IsString())
            {
                blockingMethod = DataCommsMethodCallHelper.LinkEndpointByRefnumsForExecution(loopDiagram, out blockingMethodType);
            }
            else if (!linkeeReferenceType.IsString() && linkerReferenceType.IsString())
            {
                blockingMethod = DataCommsMethodCallHelper.LinkEndpointByUrlAndRefnumMethodCallForExecution(loopDiagram, out blockingMethodType);
            }
            else
            {
                blockingMethod = DataCommsMethodCallHelper.LinkEndpointByRefnumAndUrlMethodCallForExecution(loopDiagram, out blockingMethodType);
            }

            // Every method chosen above is indexed the same way: parameter 0 is the linker, 1 the
            // linkee, 2 the scope, 3 the occurrence, 4 the blocking flag and 5 the retry value.
            // The linker comes first, so don't swap these two lines' indices.
            var linkerRefOrUrlInTerm = blockingMethod.GetTerminalInfo(blockingMethodType.GetParameters().ElementAt(0)).First;
            var linkeeRefOrUrlInTerm = blockingMethod.GetTerminalInfo(blockingMethodType.GetParameters().ElementAt(1)).First;

            wrapper.ErrorInTerm = blockingNodeWrapper.ErrorInTerm;

            if (linkeeReferenceType.IsString())
            {
                wrapper.LinkeeRefOrUrlInTerm = linkeeRefOrUrlInTerm;
            }
            else
            {
                // convert the linkee refnum to a session and register its static tag before handing it to the method
                var linkeeRefnumToSession = RefnumToSessionPrimitive.Create(diagram);
                linkeeRefnumToSession.ReferenceInTerminal.DataType = linkeeReferenceType;
                // This replaces the loop's error in set above. When both are refnums the linker
                // branch below replaces it in turn and chains its error into this one.
                wrapper.ErrorInTerm = linkeeRefnumToSession.ErrorInTerminal;
                var linkeeRegisterTag = RegisterStaticTagCallWrapper.Create(diagram, linkeeReferenceType);
                // One wire feeds both the refnum-to-session refnum and the register call's RefObj.
                // The branch handed out becomes the wrapper's input, so a single user wire drives
                // both.
                var linkeeRefnumWire = Wire.Create(diagram, new Terminal[] { linkeeRefnumToSession.ReferenceInTerminal, linkeeRegisterTag.RefObj });
                wrapper.LinkeeRefOrUrlInTerm = linkeeRefnumWire.CreateBranch();
                wrapper.LinkeeRefOrUrlInTerm.DataType = linkeeReferenceType;
                // The branch is created without a direction. It must be an input, or the user's
                // source can't be wired to it.
                wrapper.LinkeeRefOrUrlInTerm.Direction = Direction.Input;
                WiringHelpers.WireTogether(linkeeRefnumToSession.SessionOutTerminal, linkeeRegisterTag.SessionIn);
                WiringHelpers.WireTogether(linkeeRefnumToSession.ErrorOutTerminal, linkeeRegisterTag.ErrorIn);
                WiringHelpers.WireTogether(linkeeRegisterTag.SessionOut, linkeeRefOrUrlInTerm);
                // Registration finishes before the loop starts, because its error out is what
                // feeds the loop's error in.
                WiringHelpers.WireTogether(linkeeRegisterTag.ErrorOut, blockingNodeWrapper.ErrorInTerm);
            }

            if (linkerReferenceType.IsString())
            {
                wrapper.LinkerRefOrUrlInTerm = linkerRefOrUrlInTerm;
            }
            else
            {
                // convert the linker refnum to a session and register its static tag before handing it to the method
                var linkerRefnumToSession = RefnumToSessionPrimitive.Create(diagram);
                linkerRefnumToSession.ReferenceInTerminal.DataType = linkerReferenceType;
                var linkerErrorOutTarget = wrapper.ErrorInTerm;
                wrapper.ErrorInTerm = linkerRefnumToSession.ErrorInTerminal;
                var linkerRegisterTag = RegisterStaticTagCallWrapper.Create(diagram, linkerReferenceType);
                var linkerRefnumWire = Wire.Create(diagram, new Terminal[] { linkerRefnumToSession.ReferenceInTerminal, linkerRegisterTag.RefObj });
                wrapper.LinkerRefOrUrlInTerm = linkerRefnumWire.CreateBranch();
                wrapper.LinkerRefOrUrlInTerm.DataType = linkerReferenceType;
                wrapper.LinkerRefOrUrlInTerm.Direction = Direction.Input;
                WiringHelpers.WireTogether(linkerRefnumToSession.SessionOutTerminal, linkerRegisterTag.SessionIn);
                WiringHelpers.WireTogether(linkerRefnumToSession.ErrorOutTerminal, linkerRegisterTag.ErrorIn);
                WiringHelpers.WireTogether(linkerRegisterTag.SessionOut, linkerRefOrUrlInTerm);
                WiringHelpers.WireTogether(linkerRegisterTag.ErrorOut, linkerErrorOutTarget);
            }

            wrapper.ScopeInTerm = blockingMethod.GetTerminalInfo(blockingMethodType.GetParameters().ElementAt(2)).First;

            // grab the Retry IID type to initialize the shift registers
            var retryIidType = blockingMethod.GetTerminalInfo(blockingMethodType.GetParameters().ElementAt(5)).First.DataType;

            // add a retry count shift register
            var retryCountSR = ((Loop)blockingNodeWrapper.Loop).CreateShiftRegister(retryIidType, 1);
            // The left outer terminal takes the seed value. The right outer terminal exposes the
            // value from the last iteration once the loop exits, and the unlink step below reads
            // it.
            var retryCountInnerOutShiftTerm = retryCountSR.GetOuterTerminal(0);
            var retryCountInnerInShiftTerm = retryCountSR.AssociatedRightShiftRegister.GetOuterTerminal(0);
            // initialize shift register
            var initialRetryIid = Constant.CreateConstantWithDefaultValue(diagram, retryIidType);
            // The type's default value seeds the first call, before any retry value exists.
            WiringHelpers.WireTogether(initialRetryIid.OutputTerminal, retryCountInnerOutShiftTerm);
            // wire these terminals to the connector pane terminals on the blocking method
            WiringHelpers.WireTogether(retryCountSR.GetInnerTerminal(0, 0), blockingMethod.GetTerminalInfo(blockingMethodType.GetParameters().ElementAt(5)).First);
            // The method's output for the retry parameter feeds the right shift register, so each
            // retry receives the value returned by the previous call.
            WiringHelpers.WireTogether(blockingMethod.GetTerminalInfo(blockingMethodType.GetParameters().ElementAt(5)).Second, retryCountSR.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));

            wrapper.IsTimedOutTerm = blockingNodeWrapper.TimedOutTerm;
            // The blocking node wrapper sees this call's error and return value, and uses them to
            // decide whether the loop runs again.
            WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallErrorInTerm, blockingMethod.ErrorInTerminal);
            WiringHelpers.WireTogether(blockingMethod.GetTerminalInfo(blockingMethodType.GetReturnType()).First, blockingNodeWrapper.MethodCallReturnTerm);
            WiringHelpers.WireTogether(blockingMethod.ErrorOutTerminal, blockingNodeWrapper.MethodCallErrorOutTerm);

            var randomOccurrenceTerms = blockingMethod.GetTerminalInfo(blockingMethodType.GetParameters().ElementAt(3));
            var randomOccurrenceInTerm = randomOccurrenceTerms.First;
            var randomOccurrenceOutTerm = randomOccurrenceTerms.Second;
            // wire the occurrence in and occurrence output lines from the method call to the loop.
            WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallOccurrenceInTerm, randomOccurrenceInTerm);
            WiringHelpers.WireTogether(randomOccurrenceOutTerm, blockingNodeWrapper.MethodCallOccurrenceOutTerm);

            // add a false constant here which tells the method to run non-blocking for execution.
            WiringHelpers.WireTogether(Constant.Create(diagram, false).OutputTerminal, blockingMethod.GetTerminalInfo(blockingMethodType.GetParameters().ElementAt(4)).First);
            // The blocking flag's output is handed back to the loop wrapper, alongside the return
            // and error.
            WiringHelpers.WireTogether(blockingMethod.GetTerminalInfo(blockingMethodType.GetParameters().ElementAt(4)).Second, blockingNodeWrapper.MethodCallBlockingOutTerm);

            wrapper.TimeoutTerm = blockingNodeWrapper.TimeoutTerm;

            var andPrim = AndPrimitive.Create(diagram);
            // The user's Cancel on Timeout is ANDed with the loop's timed-out result. The undo
            // case runs only when both are true, so a timeout alone does not remove the link.
            wrapper.CancelOnTimeoutTerm = andPrim.XTerminal;
            WiringHelpers.WireTogether(wrapper.IsTimedOutTerm, andPrim.YTerminal);

            var undoLinkWrapper = UndoLinkWrapper.Create(diagram, true);
            WiringHelpers.WireTogether(blockingNodeWrapper.ErrorOutTerm, undoLinkWrapper.ErrorInTerm);
            // the timed out term will be an input, and indicates whether we should cancel the link on timeout
            WiringHelpers.WireTogether(andPrim.IsXAndYTerminal, undoLinkWrapper.TimedOutTerm);
            ValriTor unlinkLinkerType;
            // The unlink call sits in the true case, so it runs only on a cancelled timeout. It
            // can't be moved onto the main diagram.
            var unlinkByChannelRefnumMethodCall = DataCommsMethodCallHelper.UnlinkEndpointByChannelRefnumMethodCallForExecution(undoLinkWrapper.TrueCaseDiagram, out unlinkLinkerType);
            // The retry value from the final iteration is what the unlink call receives as its
            // channel refnum.
            WiringHelpers.WireTogether(retryCountInnerInShiftTerm,
                                       unlinkByChannelRefnumMethodCall.GetTerminalInfo(unlinkLinkerType.GetParameters().ElementAt(0)).First);
            WiringHelpers.WireTogether(unlinkByChannelRefnumMethodCall.ErrorOutTerminal, undoLinkWrapper.ErrorHandling.MethodErrorOutTerm);
            WiringHelpers.WireTogether(unlinkByChannelRefnumMethodCall.GetTerminalInfo(unlinkLinkerType.GetReturnType()).First, undoLinkWrapper.ErrorHandling.MethodReturnTerm);

            // The error out comes after the undo step, so it carries errors from the link loop and
            // from any unlink.
            wrapper.ErrorOutTerm = undoLinkWrapper.ErrorOutTerm;

            return wrapper;
        }
    }
}
