/*
 * Builds, on a given diagram, a while loop that repeatedly waits on an occurrence and stops when a
 * status flag is false, when the wait times out, or when the timeout has run out, measured from a
 * tick count taken once before the loop. Create is the only way to get an instance, and it fills
 * every terminal property. Callers wire error in and timeout to the outer input terminals and read
 * error out and timed out from the outer output terminals. A method call placed inside the loop is
 * wired to the MethodCall terminals. Two shift registers carry the occurrence reference and the
 * next timeout between iterations, and nested case structures choose each iteration's stop flag,
 * next timeout and timed-out result.
 */
using System;

using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    ///  Represents the Wrapper for the BlockingNode. This wrapper contains all the logic to do all the necessary wiring to enable a method call to behave as a BlockingNode.
    /// </summary>
    internal class BlockingNodeWrapper
    {
        /// <summary>
        /// Outer terminal of the loop's error input tunnel; its inner side is
        /// MethodCallErrorInTerm.
        /// </summary>
        public Terminal ErrorInTerm { get; private set; }
        /// <summary>
        /// Input branch of the wire that feeds the timeout shift register's initial value and,
        /// through a second branch, the original timeout used to compute the remaining time.
        /// </summary>
        public Terminal TimeoutTerm { get; private set; }
        /// <summary>
        /// Outer terminal of the loop's error output tunnel, fed by the error cluster after its
        /// status has been read.
        /// </summary>
        public Terminal ErrorOutTerm { get; private set; }
        /// <summary>
        /// Outer Boolean result that is true only when the wait timed out or the elapsed ticks
        /// reached the timeout.
        /// </summary>
        public Terminal TimedOutTerm { get; private set; }
        /// <summary>
        /// Inner side of the error input tunnel, where the method call takes its error in.
        /// </summary>
        public Terminal MethodCallErrorInTerm { get; private set; }
        /// <summary>
        /// Inner left shift register terminal giving the method call the occurrence reference
        /// stored by the previous iteration, or the default Int32 constant on the first.
        /// </summary>
        public Terminal MethodCallOccurrenceInTerm { get; private set; }
        public Terminal MethodCallReturnTerm { get; private set; }
        public Terminal MethodCallErrorOutTerm { get; private set; }
        /// <summary>
        /// This is the outer terminal of the first case selector, which the error status flag also
        /// drives.
        /// </summary>
        public Terminal MethodCallBlockingOutTerm { get; private set; }
        /// <summary>
        /// Input branch of a wire that sends the method call's occurrence both into the wait case
        /// and into the occurrence shift register for the next iteration.
        /// </summary>
        public Terminal MethodCallOccurrenceOutTerm { get; private set; }
        /// <summary>
        /// The stop-if-true loop that contains the whole wrapper; the nested case structures live
        /// inside its diagram.
        /// </summary>
        public WhileLoop Loop { get; private set; }

        /// <summary>
        /// Private, so callers must use Create, which sets every property.
        /// </summary>
        BlockingNodeWrapper()
        { }

        /// <summary>
        /// Returns a BlockingNodeWrapper based on the inputted diagram.
        /// </summary>
        /// <param name="diagram">The diagram in which the wrapper is created.</param>
        /// <returns>The new wrapper.</returns>
        public static BlockingNodeWrapper Create(Diagram diagram)
        {
            /***************************** Define Structures ***************************************/
            BlockingNodeWrapper instance = new BlockingNodeWrapper();
            // StopIfTrue means a true value wired to the loop condition ends the loop after the
            // current iteration.
            WhileLoop loop = WhileLoop.Create(diagram, LoopConditionType.StopIfTrue);
            instance.Loop = loop;

            // LastValue tunnels pass one value across the loop boundary: an input is read once,
            // and an output keeps the final iteration's value.
            Tunnel inTunnelErrorIn = loop.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            instance.ErrorInTerm = inTunnelErrorIn.GetOuterTerminal();

            // This shift register carries the occurrence reference from one iteration to the next.
            LeftShiftRegister leftShiftRegisterOccurrenceIn = loop.CreateShiftRegister(PFTypes.Int32);

            // The default-valued Int32 constant seeds the occurrence register before the first
            // iteration.
            var constOccurrence = Constant.CreateConstantWithDefaultValue(diagram, PFTypes.Int32);
            WiringHelpers.WireTogether(constOccurrence.OutputTerminal, leftShiftRegisterOccurrenceIn.GetOuterTerminal(0), SourceModelIdSource.NoSourceModelId);

            // This shift register carries the timeout for each wait; its right side receives the
            // next iteration's timeout.
            LeftShiftRegister leftShiftRegisterTimeout = loop.CreateShiftRegister(PFTypes.Int32);
            var inWireTimeoutIn = Wire.Create(diagram, leftShiftRegisterTimeout.GetOuterTerminal(0));
            // The wire is created from the register's outer terminal, and the branch is made an
            // input so the caller can drive both the register and the later remaining-time
            // calculation from one source.
            instance.TimeoutTerm = inWireTimeoutIn.CreateBranch();
            instance.TimeoutTerm.Direction = Direction.Input;


            // The tick count is read once, outside the loop, so elapsed time is always measured
            // from before the first wait rather than from each iteration.
            Tunnel inTunnelTick = loop.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            WiringHelpers.WireTogether(TickCountNode.Create(diagram).OutputTerminal, inTunnelTick.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);

            Tunnel outTunnelErrorOut = loop.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            instance.ErrorOutTerm = outTunnelErrorOut.GetOuterTerminal();
            Tunnel outTunnelTimedOut = loop.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);
            instance.TimedOutTerm = outTunnelTimedOut.GetOuterTerminal();

            RightShiftRegister rightShiftRegisterTimeout = leftShiftRegisterTimeout.AssociatedRightShiftRegister;
            RightShiftRegister rightShiftRegisterOccurenceOut = leftShiftRegisterOccurrenceIn.AssociatedRightShiftRegister;

            // The method call's error input and occurrence input come straight from the error
            // tunnel and the occurrence shift register.
            instance.MethodCallErrorInTerm = inTunnelErrorIn.GetInnerTerminal(0, 0);
            instance.MethodCallOccurrenceInTerm = leftShiftRegisterOccurrenceIn.GetInnerTerminal(0, 0);
            // The error handling helper supplies the method's return and error-out terminals and
            // merges them into one error output.
            var errorHandling = ErrorHandlingHelper.Create(loop.Diagram, false);
            instance.MethodCallReturnTerm = errorHandling.MethodReturnTerm;
            instance.MethodCallErrorOutTerm = errorHandling.MethodErrorOutTerm;


            // A property node reads the Boolean status field of that error, and the same error
            // then continues to the loop's error output tunnel.
            var errorPropertyNode = PropertyNode.Create(loop.Diagram, PFTypes.Error);
            var terminalMap = errorPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.Boolean, "status");


            WiringHelpers.WireTogether(errorHandling.ErrorOutTerm, errorPropertyNode.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(errorPropertyNode.InstanceOutTerminal, outTunnelErrorOut.GetInnerTerminal(0), SourceModelIdSource.NoSourceModelId);

            // Case index 0 is selected when the selector is true and index 1 when it is false;
            // every nested case structure below uses this mapping.
            int leftCase = 0;
            int rightCase = 1;

            // The outer case structure is selected by the error status: true goes to the waiting
            // path and false ends the loop at once.
            CaseStructure caseStructCalling = CaseStructure.Create(loop.Diagram);
            caseStructCalling.CreateDiagram();
            caseStructCalling.Selector.SetDataType(PFTypes.Boolean);
            caseStructCalling.Selector.CreateRange(leftCase, DataRange.CreateSingleValueRange(true));
            caseStructCalling.Selector.CreateRange(rightCase, DataRange.CreateSingleValueRange(false));

            Tunnel inTunnelCallingTimeout = caseStructCalling.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel inTunnelCallingOccurIn = caseStructCalling.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel inTunnelCallingTick = caseStructCalling.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            // Each case structure in the chain has the same three outputs: stop flag, next timeout
            // and timed-out result.
            Tunnel outTunnelCallingTimedOut = caseStructCalling.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);
            Tunnel outTunnelCallingOccurOut = caseStructCalling.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel outTunnelCallingBlocking = caseStructCalling.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);

            instance.MethodCallBlockingOutTerm = caseStructCalling.Selector.GetOuterTerminal(0);

            // The error status drives this selector, so with status false the false case runs and
            // no wait happens.
            WiringHelpers.WireTogether(terminalMap.Terminal, instance.MethodCallBlockingOutTerm, SourceModelIdSource.NoSourceModelId);

            WiringHelpers.WireTogether(leftShiftRegisterTimeout.GetInnerTerminal(0, 0), inTunnelCallingTimeout.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
            // A single wire joins the method's occurrence output, the case's occurrence input and
            // the occurrence right shift register, so the next iteration waits on the same
            // reference.
            Wire inWireCallingOccurOut = Wire.Create(loop.Diagram, inTunnelCallingOccurIn.GetOuterTerminal());

            instance.MethodCallOccurrenceOutTerm = inWireCallingOccurOut.CreateBranch();
            instance.MethodCallOccurrenceOutTerm.Direction = Direction.Input;

            WiringHelpers.WireTogether(inWireCallingOccurOut.CreateBranch(), rightShiftRegisterOccurenceOut.GetInnerTerminal(0, 0), SourceModelIdSource.NoSourceModelId);
            // The wire's data type is set to Int32 after its branches are attached.
            inWireCallingOccurOut.SetAllDataTypes(PFTypes.Int32);

            WiringHelpers.WireTogether(inTunnelTick.GetInnerTerminal(0), inTunnelCallingTick.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
            // The case's first Boolean output becomes the loop condition, so true stops the loop.
            WiringHelpers.WireTogether(outTunnelCallingTimedOut.GetOuterTerminal(), loop.LoopCondition.GetInnerTerminal(0, 0), SourceModelIdSource.NoSourceModelId);
            // The case's Int32 output goes to the timeout register's right side and becomes the
            // next iteration's wait timeout.
            WiringHelpers.WireTogether(outTunnelCallingOccurOut.GetOuterTerminal(), rightShiftRegisterTimeout.GetInnerTerminal(0, 0), SourceModelIdSource.NoSourceModelId);
            // The case's second Boolean output is the value the loop reports on TimedOutTerm after
            // the final iteration.
            WiringHelpers.WireTogether(outTunnelCallingBlocking.GetOuterTerminal(), outTunnelTimedOut.GetInnerTerminal(0), SourceModelIdSource.NoSourceModelId);

            //create constants on selector.
            WiringHelpers.WireTogether(Constant.Create(caseStructCalling.Diagrams[rightCase], true).OutputTerminal, outTunnelCallingTimedOut.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(Constant.Create(caseStructCalling.Diagrams[rightCase], 0).OutputTerminal, outTunnelCallingOccurOut.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(Constant.Create(caseStructCalling.Diagrams[rightCase], false).OutputTerminal, outTunnelCallingBlocking.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);

            // True case: wait on the occurrence for the current timeout; with ignore previous set
            // to false, the wait does not ignore an earlier firing of the occurrence.
            WaitOnOccurrencePrimitive waitOnOccurrence = WaitOnOccurrencePrimitive.Create(caseStructCalling.Diagrams[leftCase]);
            WiringHelpers.WireTogether(Constant.Create(caseStructCalling.Diagrams[leftCase], false).OutputTerminal, waitOnOccurrence.IgnorePreviousTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(inTunnelCallingOccurIn.GetInnerTerminal(leftCase), waitOnOccurrence.ReferenceInTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(inTunnelCallingTimeout.GetInnerTerminal(leftCase), waitOnOccurrence.TimeoutTerminal, SourceModelIdSource.NoSourceModelId);

            // This case structure is selected by the wait's timed-out output.
            CaseStructure caseStructInTimeout = CaseStructure.Create(caseStructCalling.Diagrams[leftCase]);
            caseStructInTimeout.CreateDiagram();
            caseStructInTimeout.Selector.SetDataType(PFTypes.Boolean);
            caseStructInTimeout.Selector.CreateRange(leftCase, DataRange.CreateSingleValueRange(true));
            caseStructInTimeout.Selector.CreateRange(rightCase, DataRange.CreateSingleValueRange(false));

            Tunnel inTunnelInTimeoutTimeoutIn = caseStructInTimeout.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel inTunnelInTimeoutOccurIn = caseStructInTimeout.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel outTunnelInTimeoutTimedOut = caseStructInTimeout.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);
            Tunnel outTunnelInTimeoutOccurOut = caseStructInTimeout.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel outTunnelInTimeoutBlocking = caseStructInTimeout.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);

            // The start tick enters through a tunnel named for occurrences, but it carries the
            // tick count value.
            WiringHelpers.WireTogether(inTunnelCallingTimeout.GetInnerTerminal(leftCase), inTunnelInTimeoutTimeoutIn.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(waitOnOccurrence.TimedOutTerminal, caseStructInTimeout.Selector.GetOuterTerminal(0), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(inTunnelCallingTick.GetInnerTerminal(leftCase), inTunnelInTimeoutOccurIn.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outTunnelInTimeoutTimedOut.GetOuterTerminal(), outTunnelCallingTimedOut.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outTunnelInTimeoutOccurOut.GetOuterTerminal(), outTunnelCallingOccurOut.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outTunnelInTimeoutBlocking.GetOuterTerminal(), outTunnelCallingBlocking.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);

            //create constants; wire them up directly.
            Constant trueValue = Constant.Create(caseStructInTimeout.Diagrams[leftCase], true, PFTypes.Boolean);
            WiringHelpers.WireTogether(trueValue.OutputTerminal, outTunnelInTimeoutTimedOut.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(Constant.Create(caseStructInTimeout.Diagrams[leftCase], 0).OutputTerminal, outTunnelInTimeoutOccurOut.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(trueValue.OutputTerminal, outTunnelInTimeoutBlocking.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);

            // Occurrence fired: check whether the timeout is negative, which selects the case that
            // never measures elapsed time.
            IsLessThan0Primitive isTimeout0 = IsLessThan0Primitive.Create(caseStructInTimeout.Diagrams[rightCase]);
            WiringHelpers.WireTogether(inTunnelInTimeoutTimeoutIn.GetInnerTerminal(rightCase), isTimeout0.XTerminal, SourceModelIdSource.NoSourceModelId);

            // Selected by timeout < 0: true loops again with no limit, and false compares the
            // elapsed time against the timeout.
            CaseStructure caseStructTimedOut = CaseStructure.Create(caseStructInTimeout.Diagrams[rightCase]);
            caseStructTimedOut.CreateDiagram();
            caseStructTimedOut.Selector.SetDataType(PFTypes.Boolean);
            caseStructTimedOut.Selector.CreateRange(leftCase, DataRange.CreateSingleValueRange(true));
            caseStructTimedOut.Selector.CreateRange(rightCase, DataRange.CreateSingleValueRange(false));

            Tunnel inTunnelTimedOutOccurIn = caseStructTimedOut.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel inTunnelTimedOutTimeout = caseStructTimedOut.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel outTunnelTimedOutTimedOut = caseStructTimedOut.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);
            Tunnel outTunnelTimedOutOccurOut = caseStructTimedOut.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel outTunnelTimedOutBlocking = caseStructTimedOut.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);

            //create wire and set the data type to int32.
            WiringHelpers.WireTogether(inWireTimeoutIn.CreateBranch(), inTunnelTimedOutOccurIn.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
            inWireTimeoutIn.SetAllDataTypes(PFTypes.Int32);
            // The negative-timeout test selects the case, and the start tick is forwarded through
            // the second input tunnel.
            WiringHelpers.WireTogether(isTimeout0.IsXLessThan0Terminal, caseStructTimedOut.Selector.GetOuterTerminal(0), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(inTunnelInTimeoutOccurIn.GetInnerTerminal(rightCase), inTunnelTimedOutTimeout.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outTunnelTimedOutTimedOut.GetOuterTerminal(), outTunnelInTimeoutTimedOut.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outTunnelTimedOutOccurOut.GetOuterTerminal(), outTunnelInTimeoutOccurOut.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outTunnelTimedOutBlocking.GetOuterTerminal(), outTunnelInTimeoutBlocking.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);

            // Negative timeout: keep looping, pass the original timeout through unchanged as the
            // next timeout, and report not timed out.
            Constant falseValueTimedOut = Constant.Create(caseStructTimedOut.Diagrams[leftCase], false);
            WiringHelpers.WireTogether(falseValueTimedOut.OutputTerminal, outTunnelTimedOutTimedOut.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(inTunnelTimedOutOccurIn.GetInnerTerminal(leftCase), outTunnelTimedOutOccurOut.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(falseValueTimedOut.OutputTerminal, outTunnelTimedOutBlocking.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);

            // Non-negative timeout: remaining = original timeout − I32(now − start tick). Example:
            // timeout 1000, start 5000, now 5300 gives 700 remaining; now 6100 gives −100.
            TickCountNode tickCount = TickCountNode.Create(caseStructTimedOut.Diagrams[rightCase]);
            SubtractPrimitive subtract = SubtractPrimitive.Create(caseStructTimedOut.Diagrams[rightCase]);
            SubtractPrimitive subtract2 = SubtractPrimitive.Create(caseStructTimedOut.Diagrams[rightCase]);
            ToSigned32BitIntegerPrimitive toSigned32BitInteger = ToSigned32BitIntegerPrimitive.Create(caseStructTimedOut.Diagrams[rightCase]);
            // A remaining value of zero or less means the timeout has run out.
            IsLessOrEqualTo0Primitive isLessThanEqualTo0 = IsLessOrEqualTo0Primitive.Create(caseStructTimedOut.Diagrams[rightCase]);

            WiringHelpers.WireTogether(tickCount.OutputTerminal, subtract2.XTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(inTunnelTimedOutTimeout.GetInnerTerminal(rightCase), subtract2.YTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(inTunnelTimedOutOccurIn.GetInnerTerminal(rightCase), subtract.XTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(subtract2.XMinusYTerminal, toSigned32BitInteger.NumberTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(toSigned32BitInteger.ThirtyTwoBitIntegerTerminal, subtract.YTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(subtract.XMinusYTerminal, isLessThanEqualTo0.XTerminal, SourceModelIdSource.NoSourceModelId);

            // This case structure is selected by remaining <= 0 and receives the remaining value
            // as its input.
            CaseStructure caseStructNotTimedOut = CaseStructure.Create(caseStructTimedOut.Diagrams[rightCase]);
            caseStructNotTimedOut.CreateDiagram();
            caseStructNotTimedOut.Selector.SetDataType(PFTypes.Boolean);
            caseStructNotTimedOut.Selector.CreateRange(leftCase, DataRange.CreateSingleValueRange(true));
            caseStructNotTimedOut.Selector.CreateRange(rightCase, DataRange.CreateSingleValueRange(false));

            Tunnel inTunnelNotTimedOutOccurIn = caseStructNotTimedOut.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel outTunnelNotTimedOutTimedOut = caseStructNotTimedOut.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);
            Tunnel outTunnelNotTimedOutOccurOut = caseStructNotTimedOut.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel outTunnelNotTimedOutBlocking = caseStructNotTimedOut.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);

            WiringHelpers.WireTogether(subtract.XMinusYTerminal, inTunnelNotTimedOutOccurIn.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(isLessThanEqualTo0.IsXLessThanEqualTo0Terminal, caseStructNotTimedOut.Selector.GetOuterTerminal(0), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outTunnelNotTimedOutTimedOut.GetOuterTerminal(), outTunnelTimedOutTimedOut.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outTunnelNotTimedOutOccurOut.GetOuterTerminal(), outTunnelTimedOutOccurOut.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outTunnelNotTimedOutBlocking.GetOuterTerminal(), outTunnelTimedOutBlocking.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);

            //create constants: true, 0, false
            Constant trueValueNotTimedOut = Constant.Create(caseStructNotTimedOut.Diagrams[leftCase], true);
            WiringHelpers.WireTogether(trueValueNotTimedOut.OutputTerminal, outTunnelNotTimedOutTimedOut.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(Constant.Create(caseStructNotTimedOut.Diagrams[leftCase], 0).OutputTerminal, outTunnelNotTimedOutOccurOut.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(trueValueNotTimedOut.OutputTerminal, outTunnelNotTimedOutBlocking.GetInnerTerminal(leftCase), SourceModelIdSource.NoSourceModelId);

            // Time left: continue the loop with the remaining value as the next wait timeout, for
            // example 700, and report not timed out.
            Constant falseValueNotTimedOutDay = Constant.Create(caseStructNotTimedOut.Diagrams[rightCase], false);
            WiringHelpers.WireTogether(falseValueNotTimedOutDay.OutputTerminal, outTunnelNotTimedOutTimedOut.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(inTunnelNotTimedOutOccurIn.GetInnerTerminal(rightCase), outTunnelNotTimedOutOccurOut.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(falseValueNotTimedOutDay.OutputTerminal, outTunnelNotTimedOutBlocking.GetInnerTerminal(rightCase), SourceModelIdSource.NoSourceModelId);
            // The wrapper is returned with the method call still to be placed; callers connect it
            // through the MethodCall terminals.
            return instance;
        }
    }
}
