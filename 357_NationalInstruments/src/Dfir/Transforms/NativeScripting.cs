namespace NationalInstruments.Dfir.Transforms
{
    using NationalInstruments.CommonModel;
    using NationalInstruments.DataTypes;
    using System.Collections.Generic;

    /// <summary>
    /// Script the CORDIC nodes.
    /// </summary>
    public class NativeScripting : ITargetSpecificScripting
    {
        /// <summary>
        /// Scripts an Add/Subtract primitive which expands based on a control signal.
        /// </summary>
        /// <param name="diagram">Diagram to script the primitive in.</param>
        /// <param name="left">Left value terminal.</param>
        /// <param name="right">Right value terminal.</param>
        /// <param name="subtractOrAdd">Signal to indicate whether to use the add or subtract value.</param>
        /// <returns>Output terminal.</returns>
        public virtual Terminal ScriptAddSubNode(Diagram diagram, Terminal left, Terminal right, Terminal subtractOrAdd)
        {
            // Requested Output Limits used so quantization mode and overflow mode must be set explicitly
            var requestedOutputLimits = FixedPointOutputLimits.Create(FixedPointOutputLimitsStrategy.RequestedOutputLimits, FixedPointWordLengthLimit.FixedPointRange);

            // subtract
            var subtractor = SubtractPrimitive.Create(diagram);
            // Both the subtractor and the adder get the same left and right terminals, so both
            // results are always computed and the selector only picks one.
            WiringHelpers.WireTogether(left, subtractor.XTerminal);
            WiringHelpers.WireTogether(right, subtractor.YTerminal);

            // The shared requested-output-limits object asks for explicit modes, so wrap and
            // truncate are set on each output after the override.
            subtractor.OutputTerminal.Override(requestedOutputLimits);
            subtractor.OutputTerminal.SetOverflowMode(OverflowMode.Wrap);
            subtractor.OutputTerminal.SetQuantizationMode(QuantizationMode.Truncate);

            // add
            var adder = AddPrimitive.Create(diagram);
            WiringHelpers.WireTogether(left, adder.XTerminal);
            WiringHelpers.WireTogether(right, adder.YTerminal);

            adder.OutputTerminal.Override(requestedOutputLimits);
            adder.OutputTerminal.SetOverflowMode(OverflowMode.Wrap);
            adder.OutputTerminal.SetQuantizationMode(QuantizationMode.Truncate);

            // select subtract or add
            var selector = SelectPrimitive.Create(diagram);
            // A true control signal yields left minus right and false yields left plus right;
            // swapping these two wires inverts the rotation direction.
            WiringHelpers.WireTogether(subtractor.OutputTerminal, selector.TrueValueTerminal);
            WiringHelpers.WireTogether(subtractOrAdd, selector.SelectTerminal);
            WiringHelpers.WireTogether(adder.OutputTerminal, selector.FalseValueTerminal);

            return selector.OutputTerminal;
        }

        /// <summary>
        /// Create dfir wrapping the add/sub node scipt to allow external testing of its limits.
        /// </summary>
        /// <param name="callingDfirRoot">The Dfir graph that is being compiled.</param>
        /// <returns>A Dfir graph of the add/sub node.</returns>
        public DfirRoot AddSubNodeSubroutine(DfirRoot callingDfirRoot)
        {
            var spec = callingDfirRoot.CompileSpecification;
            var dfirRoot = DfirRoot.Create(spec.CreateSubDefinitionCompileSpecification("AddSubNodeSubroutine.gvi"));
            // The subroutine copies the caller's semantic revision id, so it is built against the
            // same revision as the graph that requested it.
            SemanticRevisionIdHelper.SetSemanticRevisionId(dfirRoot, SemanticRevisionIdHelper.GetSemanticRevisionId(callingDfirRoot));
            var diagram = dfirRoot.BlockDiagram;

            // Signed fixed point with 2 integer bits in a 16-bit word, so a standalone test sees
            // the same wrap and truncate limits on a small, known range.
            var fixedPointType = SolvaNia.Factory.MakeSignedFixedPoint(2, 16);

            var left = DataAccessor.Create(diagram, dfirRoot.CreateDataItem("L0", fixedPointType), Direction.Input);
            var right = DataAccessor.Create(diagram, dfirRoot.CreateDataItem("L2", fixedPointType), Direction.Input);
            var subAdd = DataAccessor.Create(diagram, dfirRoot.CreateDataItem("B0", SolvaNia.Boolean), Direction.Input);

            var output = DataAccessor.Create(diagram, dfirRoot.CreateDataItem("R1", fixedPointType), Direction.Output);

            WiringHelpers.WireTogether(ScriptAddSubNode(diagram, left.Terminal, right.Terminal, subAdd.Terminal), output.Terminal);

            return dfirRoot;
        }

        /// <summary>
        /// Add nodes to detect if a signal is about to overflow.
        /// </summary>
        /// <param name="diagram">The diagram the added nodes should be scripted to.</param>
        /// <param name="data">The signal to detect overflow on.</param>
        /// <param name="inputWidth">The width of the input signal represented by the data terminal.</param>
        /// <param name="bitsToDiscard">How many bits are about to be discarded.</param>
        /// <param name="newNodeList">The list of newly created nodes. The method will add new nodes to this list.</param>
        /// <returns>The overflow bit.</returns>
        public virtual Terminal ScriptCordicOverflowDetection(Diagram diagram, Terminal data, short inputWidth, short bitsToDiscard, ICollection<Node> newNodeList)
        {
            Verifier.VerifyArgumentIsNotNull(diagram, "diagram");
            Verifier.VerifyArgumentIsNotNull(data, "data");
            // Zero discarded bits is rejected, and so is short.MaxValue, which would leave no
            // headroom in the short range.
            Verifier.Verify(bitsToDiscard, bitsToDiscard > 0 && bitsToDiscard < short.MaxValue, ExceptionGenerator.ArgumentOutOfRange, "bitsToDiscard");

            // The carry-in fed to both rotations is false, so a zero enters the low bit and the
            // carry-outs reflect only bits of the data.
            var constantOneBit = Constant.Create(diagram, false, SolvaNia.Boolean);
            newNodeList.Add(constantOneBit);

            var leftShiftCarry = RotateLeftWithCarryPrimitive.Create(diagram);
            newNodeList.Add(leftShiftCarry);
            WiringHelpers.WireTogether(data, leftShiftCarry.ValueInTerminal);
            WiringHelpers.WireTogether(constantOneBit.OutputTerminal, leftShiftCarry.CarryInTerminal);

            // Despite its name this is a second rotate-left, so its carry-out is the bit that sat
            // just below the top bit of the input.
            var rightShiftCarry = RotateLeftWithCarryPrimitive.Create(diagram);
            newNodeList.Add(rightShiftCarry);
            WiringHelpers.WireTogether(leftShiftCarry.ValueOutTerminal, rightShiftCarry.ValueInTerminal);
            WiringHelpers.WireTogether(constantOneBit.OutputTerminal, rightShiftCarry.CarryInTerminal);

            // The two carry-outs differ exactly when the top two bits of the input differ, which
            // is read as an overflow once a bit is discarded.
            var xor = ExclusiveOrPrimitive.Create(diagram);
            newNodeList.Add(xor);
            WiringHelpers.WireTogether(leftShiftCarry.CarryOutTerminal, xor.XTerminal);
            WiringHelpers.WireTogether(rightShiftCarry.CarryOutTerminal, xor.YTerminal);

            return xor.OutputTerminal;
        }
    }
}
