/*
 * Assigns data types to the terminals of structures, tunnels, shift registers, wires and several
 * fixed-signature nodes, and attaches user messages where the types conflict. VisitStructureAsync
 * drives a repeated pass over each structure. It sets the structure's phase, visits its border
 * nodes, then its diagrams, sets IterationEnd and visits the border nodes again, and it loops
 * while CheckForRestartAndChangeCountEphemeralTypes asks for another iteration. A final
 * StructureDone pass lets output tunnels and right shift registers settle their outer types.
 * Border-node handlers read that shared phase and either act or mark themselves through
 * CallingSemanticAnalyzer, and wires mark downstream nodes whenever a terminal's type changes.
 */
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Visitor that propagates diagram level types and performs semantic analysis
    /// </summary>
    public partial class InternalTypePropagationVisitor : NodeVisitor
    {
        /// <summary>
        /// At IterationEnd, builds the right register's inner type from the left register's
        /// initializer type and whatever is wired inside, and asks for a repeat when that differs
        /// from the left inner type. At StructureDone, copies the inner type to the outer terminal
        /// and reports an uninitialized void register.
        /// </summary>
        protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            // Set only at IterationEnd; acted on after the switch so the left register and
            // structure are flagged together.
            bool restart = false;
            var phase = GetStructureTypePropPhase(rightShiftRegister);
            switch (phase)
            {
                case TypePropPhase.IterationEnd:
                    
                    var innerTerminal = rightShiftRegister.InnerTerminal;
                    // The left register's outer terminal holds the initializer's type; it is the
                    // default result, so an inner terminal without a sourced wire simply takes the
                    // initializer type.
                    var associatedLeftInnerType = rightShiftRegister.AssociatedLeftShiftRegister.OuterTerminal.DataType;
                    var newRightInnerType = associatedLeftInnerType;
                    // Only an inner terminal fed by a sourced wire contributes a type; otherwise
                    // newRightInnerType stays the initializer type.
                    if (SemanticAnalysisTools.IsWiredWithSourcedWire(innerTerminal))
                    {
                        SemanticAnalysisTools.PullInputType(innerTerminal);
                        if (rightShiftRegister.AssociatedLeftShiftRegister.IsInitialized)
                        {
                            // widen with initial value
                            newRightInnerType = SemanticAnalysisTools.Widen(associatedLeftInnerType, innerTerminal.DataType);

                            // Example: initializer is a fixed 1D array of 3 and the wired value is
                            // a fixed 1D array of 5. Whatever fixed size Widen returns cannot
                            // equal both, so the result becomes a variable-length array of the
                            // same element type and rank.
                            if (newRightInnerType.IsOneDimFixedSizeArray())
                            {
                                // Handle issue in CAR#116855 in situtation when widening two 1D fixed size arrays of different lengths
                                // Instead of keeping them fixed size, convert result into 1D variable length array 
                                if (associatedLeftInnerType.TryGetOneDimFixedSize() != newRightInnerType.TryGetOneDimFixedSize() ||
                                    innerTerminal.DataType.TryGetOneDimFixedSize() != newRightInnerType.TryGetOneDimFixedSize())
                                {                                    
                                    newRightInnerType = newRightInnerType.GetElementTypeUsingEphemeral().MakeArray(newRightInnerType.GetRank());
                                }
                            }
                        }
                        else
                        {
                            // Without an initializer, the wired inner type alone decides the
                            // register type.
                            newRightInnerType = innerTerminal.DataType;
                        }
                    }
                    innerTerminal.DataType = newRightInnerType;
                    
                    // A repeat is needed when the left inner terminal does not yet carry the new
                    // type, including when the two differ only in their ephemeral marking, which
                    // Equals alone may not reveal.
                    if (!newRightInnerType.Equals(rightShiftRegister.AssociatedLeftShiftRegister.InnerTerminal.DataType) || 
                        SemanticAnalysisTools.CheckEphemeralDifference.CheckDifference(rightShiftRegister.AssociatedLeftShiftRegister.InnerTerminal.DataType, newRightInnerType))
                    {
                        restart = true;
                    }

                    // Keeps the register marked, since its outer type is set only later in the
                    // StructureDone phase.
                    CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(rightShiftRegister);
                    break;
                case TypePropPhase.StructureDone:
                    // The inner terminal type can not be determined in a completely independent way since it may 
                    // not be initialized. Instead the outer terminal type must be copied inside. 
                    var terminal = rightShiftRegister.InnerTerminal;
                    // The outer type is copied from inside because an uninitialized register has
                    // no outside source of its own.
                    rightShiftRegister.OuterTerminal.DataType = terminal.DataType;
                    // The void-type message is set only when the terminal check passes, no type
                    // was inferred and the left register has no wired initializer.
                    if (SemanticAnalysisTools.TestRequiredTerminalConnected(terminal) &&
                       terminal.DataType.IsVoid() &&
                       !rightShiftRegister.AssociatedLeftShiftRegister.OuterTerminal.IsConnected)
                    {
                        // If the terminal type is not defined, no other errors will be found.  However if there is an inner or outer node there will be an inference error.
                        // It this case the not initialized error should be returned.
                        rightShiftRegister.SetDfirMessage(ShiftRegisterMessages.VoidTypeOnShiftRegister);
                    }
                    break;
                default: // This should not occur
                    // Any other phase leaves the register marked so a later phase handles it.
                    CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(rightShiftRegister);
                    break;
            }
            if (restart)
            {
                // Marking the left register makes it carry the new type into the loop body on the
                // next iteration, and SetRepeatStructureFlag makes the structure loop report a
                // change.
                CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(rightShiftRegister.AssociatedLeftShiftRegister);
                SetRepeatStructureFlag(rightShiftRegister);
            }
        }

        protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            // Runs before the types below are written, so a missing string input is reported even
            // though its type gets set anyway.
            SemanticAnalysisTools.TestRequiredTerminalConnected(scanFromStringNode.StringInTerminal);

            // Every terminal except the element terminals has a fixed type, assigned on every
            // visit whatever is wired.
            scanFromStringNode.FormatStringTerminal.DataType = SolvaNia.String;
            scanFromStringNode.ErrorInTerminal.DataType = SolvaNia.Error;
            scanFromStringNode.ErrorOutTerminal.DataType = SolvaNia.Error;
            scanFromStringNode.StringInTerminal.DataType = SolvaNia.String;
            scanFromStringNode.RemainingStringTerminal.DataType = SolvaNia.String;
            scanFromStringNode.OffsetOutTerminal.DataType = SolvaNia.UInt32;
            scanFromStringNode.OffsetInTerminal.DataType = SolvaNia.UInt32;

            // The variable element terminals are typed separately against the current Target.
            ScanFromHelper.TypePropElementTerminals(scanFromStringNode, Target);
        }

        /// <summary>
        /// Visits frames and tunnels
        /// </summary>
        protected override async Task VisitStructureAsync(Structure structure)
        {
            // Persists across iterations, so the ephemeral-stripping step in
            // CheckForRestartAndChangeCountEphemeralTypes runs at most once per visit of this
            // structure.
            var alreadyRemovedEphemeralTypes = false;
            var repeat = true;
            // Used only to tell the first iteration from later ones when choosing the phase.
            var count = 0;
            while (repeat)
            {
                // Clearing the node mark and the shift-register flag first means only changes made
                // during this iteration can request another one.
                CallingSemanticAnalyzer.ClearThisNodeNeedsTypeProp(structure);
                ClearSomeShiftRegisterChangedFlag(structure);
                // Input tunnels pull their outer types only in FirstIteration; later iterations
                // use NextIterationStart so that work is not repeated.
                SetTypePropPhase(structure, count == 0 ? TypePropPhase.FirstIteration : TypePropPhase.NextIterationStart);
                
                // CAR 275760 visit border nodes before diagrams since generic structures like those in
                // flat sequence rely on type propagated source terminals to be complete
                foreach (var borderNode in structure.BorderNodes)
                {
                    await TypePropBorderNodeAsync(borderNode);
                }
                foreach (var diagram in structure.Diagrams)
                {
                    await diagram.AcceptVisitorAsync(this);
                }
                // In IterationEnd, right shift registers compare their new types with the left
                // side and may set the repeat flag.
                SetTypePropPhase(structure, TypePropPhase.IterationEnd);
                foreach (var borderNode in structure.BorderNodes)
                {
                    await TypePropBorderNodeAsync(borderNode);
                }
                // The loop ends only when this check returns false, that is, when nothing changed
                // and no ephemeral types were stripped.
                repeat = CheckForRestartAndChangeCountEphemeralTypes(structure, ref alreadyRemovedEphemeralTypes);
                count++;
            }
            // After the types settle, StructureDone lets output tunnels and right shift registers
            // write their outer terminal types.
            SetTypePropPhase(structure, TypePropPhase.StructureDone);
            foreach (var borderNode in structure.BorderNodes)
            {
                await TypePropBorderNodeAsync(borderNode);
            }

            // Structures that implement ITypePropagationImplementation run their own propagation
            // last, after all border nodes have final types, through an accessor that wraps this
            // visitor.
            var typePrpImp = structure as ITypePropagationImplementation;
            if (typePrpImp != null)
            {
                ITypePropagationAccessor accessor = new TypePropagationAccessor(this);
                await typePrpImp.DoTypePropagationAsync(accessor, _cancellationToken);
            }
        }

        /// <summary>
        /// Returns true when a shift register changed or the structure is still marked. Otherwise,
        /// for a Loop on its first quiet pass, strips the ephemeral marking from right-register
        /// inner types whose left register is not initialized with an ephemeral value, and returns
        /// true only if any were stripped. Example: on the first quiet pass one type is stripped,
        /// so it returns true; on the next quiet pass the flag is set, so it returns false.
        /// </summary>
        internal bool CheckForRestartAndChangeCountEphemeralTypes(Structure structure, ref bool alreadyRemovedEphemeralTypes)
        {
            // If a shift register did not change, but some marked as require type propagation are not yet type propagated, continue type resolution
            if ((!GetSomeShiftRegisterChanged(structure) && !CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(structure)))
            {
                // the only condition left to check is if the Loop.LeftShiftRegisters._L as well as LeftShiftRegisters._R may propagate an ephemeral value
                if (structure is not Loop { } s || alreadyRemovedEphemeralTypes)
                {
                    // Non-loop structures, or loops already stripped once, stop here.
                    return false;
                }
                // Set before scanning so the strip is not tried again even when no register
                // qualifies.
                alreadyRemovedEphemeralTypes = true;
                var changed = false;
                foreach (var leftShiftRegister in s.LeftShiftRegisters)
                {
                    var terminalR = leftShiftRegister.AssociatedRightShiftRegister.InnerTerminal;
                    var leftHandType = terminalR.DataType;
                    // Only registers whose outer terminal is not initialized with an ephemeral
                    // value and whose right inner type is ephemeral are changed.
                    if (IsNotInitializedWithEphemeral(leftShiftRegister.OuterTerminal) && leftHandType.IsEphemeral())
                    {
                        changed = true;
                        var newInnerTerminalType = leftHandType.RemoveEphemeral();
                        terminalR.DataType = newInnerTerminalType;
                        // Marks the left register so the stripped type is propagated on the extra
                        // iteration.
                        CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(leftShiftRegister);
                    }
                }
                if (!changed)
                {
                    // Nothing stripped means the types are stable, so the structure loop ends.
                    return false;
                }
            }
            // Reached when a register changed, the structure is still marked, or ephemeral types
            // were stripped.
            return true;
        }
        

        /// <summary>
        /// Input and output tunnels are handled by dedicated helpers; tunnels that are neither only
        /// widen their wired terminals once the structure is done.
        /// </summary>
        protected override void VisitTunnel(Tunnel tunnel)
        {
            var structureTypePropPhase = GetStructureTypePropPhase(tunnel);

            if (BorderNode.IsInput(tunnel))
            {
                HandleInputTunnel(tunnel, structureTypePropPhase);
                return;
            }

            if (BorderNode.IsOutput(tunnel))
            {
                HandleOutputTunnel(tunnel, structureTypePropPhase);
                return;
            }

            // conditional and non border tunnel widen values.  They do not support function global style widening
            if (structureTypePropPhase == TypePropPhase.StructureDone)
            {
                        // get wire types from non feedback node input terminals and widen
                var newType = SolvaNia.Void;
                        // Each terminal fed by a sourced wire is widened into the running type,
                        // starting from Void, so with nothing wired the result stays Void.
                        foreach (var terminal in tunnel.Terminals)
                        {
                    if (SemanticAnalysisTools.IsWiredWithSourcedWire(terminal))
                    {
                        SemanticAnalysisTools.PullInputType(terminal);
                        newType = SemanticAnalysisTools.Widen(newType, terminal.DataType);
                            }
                        }

                // only propagate the type when it is not fixed-size array type
                if (!newType.IsOneDimFixedSizeArray())
                {
                    // A 1D fixed-size result is not written back, so each terminal keeps its own
                    // type in that case.
                    foreach (var terminal in tunnel.Terminals)
                    {
                        terminal.DataType = newType;
                    }
                }
                            
                if (tunnel.IsConditional)
                {
                    // Inner terminal (0, 1) of a conditional tunnel is its Boolean condition
                    // input.
                    tunnel.GetInnerTerminal(0, 1).DataType = SolvaNia.Boolean;
                }
                            
                if (tunnel.IsConcatenating)
                {
                    var innerType = tunnel.GetInnerTerminal(0, 0).DataType;

                    // A concatenating tunnel needs an array inside; a scalar gets a conflict
                    // message and the method stops.
                    if (!innerType.IsArray())
                    {
                        // Conditional case
                        tunnel.SetDfirMessage(TerminalUserMessages.CreateScalarToArrayConflictMessage(innerType, innerType.MakeArray()));
                        return;
                    }
                }
            }
            else
            {
                // Before StructureDone these tunnels only stay marked for the final pass.
                CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(tunnel);
            }
        }

        /// <param name="tunnel">The output tunnel.</param>
        /// <param name="structureTypePropPhase">The structure type propagation phase.</param>
        private void HandleOutputTunnel(Tunnel tunnel, TypePropPhase structureTypePropPhase)
        {
            // Output tunnels are typed only once the structure is done; every earlier phase just
            // marks the tunnel.
            if (structureTypePropPhase == TypePropPhase.StructureDone)
            {
                if (!tunnel.UseDefaultIfUnwired)
                {
                    // When unwired inputs fall back to a default, unconnected inputs are not
                    // reported.
                    SemanticAnalysisTools.TestRequiredTerminalsConnected(tunnel.InputTerminals);
                }
                var newType = SolvaNia.Void;
                var numInputTerminals = tunnel.InputTerminals.Count;
                if (tunnel.IsConditional)
                {
                    tunnel.GetInnerTerminal(0, 1).DataType =
                        SolvaNia.Boolean;
                    // The count drops by one for the Boolean condition input, so the loops below
                    // type only the data inputs.
                    --numInputTerminals;
                }

                // In a disable structure, the active frame's wired input decides the type; if it
                // has none, the first wired frame does. Example: frames 0 and 2 wired with frame 2
                // active gives frame 2's type, while frame 1 active and unwired gives frame 0's
                // type.
                if (tunnel.ParentStructure is DisableStructure disableStructure)
                {
                    for (int i = 0; i < numInputTerminals; ++i)
                    {
                        // If the terminal is connected update the newType value
                        Terminal innerInputTerminal = tunnel.GetInnerTerminal(i, 0);
                        if (SemanticAnalysisTools.IsWiredWithSourcedWire(innerInputTerminal))
                        {
                            SemanticAnalysisTools.PullInputType(innerInputTerminal);
                            if (disableStructure.ActiveFrame != null && disableStructure.ActiveFrame.FrameIndex == i)
                            {
                                newType = innerInputTerminal.DataType;
                            }
                            else if (newType.IsVoid())
                            {
                                newType = innerInputTerminal.DataType;
                            }
                        }
                    }
                }
                else
                {
                    // Other structures widen the types of all wired inputs together.
                    var tempType = newType;
                    for (int i = 0; i < numInputTerminals; ++i)
                    {
                        // If the terminal is connected update the newType value
                        var innerInputTerminal = tunnel.InputTerminals.ElementAt(i);
                        if (SemanticAnalysisTools.IsWiredWithSourcedWire(innerInputTerminal))
                        {
                            SemanticAnalysisTools.PullInputType(innerInputTerminal);
                            tempType = SemanticAnalysisTools.Widen(tempType, innerInputTerminal.DataType);
                        }
                    }

                    var newTypeWithVariableArrayAlternative = tempType;
                    // This checks every input terminal, not just the first numInputTerminals.
                    var hasAtLeastOneUnwiredInputTerminal =
                        tunnel.InputTerminals.Any(t => !SemanticAnalysisTools.IsWiredWithSourcedWire(t));

                    // With a fixed-size array in the type and an unwired input, the result is
                    // widened again against the form that
                    // PFTypes.MakeAllVariableSizeArrayTypesZeroSizeRecursively returns, so it must
                    // accept that form as well.
                    if (tempType.IsOrContainsFixedSizeArray() && hasAtLeastOneUnwiredInputTerminal)
                    {
                        newTypeWithVariableArrayAlternative = SemanticAnalysisTools.Widen(tempType,
                            PFTypes.MakeAllVariableSizeArrayTypesZeroSizeRecursively(tempType));
                    }

                    newType = newTypeWithVariableArrayAlternative;
                }

                // All data inputs get the same final type, which makes the inner sides agree.
                for (int i = 0; i < numInputTerminals; ++i)
                {
                    tunnel.InputTerminals.ElementAt(i).DataType = newType;
                }

                // Stays null unless the tunnel's output side belongs to a ForLoop, which disables
                // every fixed-size inference below.
                int? loopCount = null;
                bool isEstimatedLoopCount = false;
                if ((tunnel.GetAssociatedStructureOrDiagram(tunnel.OutputTerminals.First())) is
                    ForLoop forLoop)
                {
                    // use static loop count signifying how many elements it will create...
                    loopCount = ArraySizeInferenceHelper.ComputeLoopCount(forLoop, forLoop.LoopMax.OuterTerminal,
                        CallingSemanticAnalyzer.TerminalConstraintProvider, out isEstimatedLoopCount);
                }

                // recompute the tunnel output terminal type if it is an auto-indexed tunnel
                if (tunnel.IsAutoIndexed)
                {
                    // Auto-indexing adds one dimension. A fixed input with a usable count gets
                    // fixed sizes from ComputeAutoIndexedOutputTunnelSizes; other arrays become
                    // variable, so a 1D variable array turns into a 2D one. A scalar with a loop
                    // count of 10 becomes a fixed array of 10, and a scalar without a usable count
                    // becomes a 1D variable array.
                    if (newType.IsArray())
                    {
                        // The tunnel type needs to be one dimension higher, so check that the maximum rank is not reached
                        if (newType.GetRank() == MaxArrayRank)
                        {
                            // At MaxArrayRank no higher rank exists, so newType keeps the input
                            // rank and a message is set.
                            tunnel.SetDfirMessage(ArrayNodeSpecificUserMessages
                                .InputArrayTerminalExceededMaximumDimensions);
                        }
                        else
                        {
                            var firstInputTerminalType = tunnel.InputTerminals.First().DataType;
                            // Fixed sizes are inferred only for a fixed input with a known count
                            // that is either estimated or at most
                            // MaximumInferredFixedSizeArraySize.
                            if (firstInputTerminalType.IsFixedSizeArray() && loopCount.HasValue &&
                                (isEstimatedLoopCount || loopCount.Value <= MaximumInferredFixedSizeArraySize))
                            {
                                // Input terminal array type is fixed, output will be larger
                                var newSizes =
                                    ArraySizeInferenceHelper.ComputeAutoIndexedOutputTunnelSizes(
                                        firstInputTerminalType.GetRankSizes().ToArray(), loopCount.Value);
                                newType = firstInputTerminalType.GetElementType().MakeFixedSizeArray(newSizes);
                            }
                            else
                            {
                                // Input terminal type variable, do not attempt to resolve size
                                var elementType = newType.GetElementTypeUsingEphemeral();
                                newType = elementType.MakeArray(newType.GetRank() + 1);
                            }
                        }
                    }
                    else if (loopCount.HasValue && (isEstimatedLoopCount ||
                                                    loopCount.Value <= MaximumInferredFixedSizeArraySize))
                    {
                        // Input terminal type scalar, output fixed size array with size will be inferred from count terminals
                        newType = tunnel.InputTerminals.First().DataType.MakeFixedSizeArray(loopCount.Value);
                    }
                    else
                    {
                        // Input terminal type scalar, output variable size array
                        newType = newType.MakeArray();
                    }
                }

                // Concatenating tunnels must carry arrays inside. Example: inner fixed [4] and a
                // loop count of 3 gives 3 * 4 = 12; if that is within
                // MaximumInferredFixedSizeArraySize and the tunnel is not conditional,
                // ComputeConcatenatingOutputTunnelSizes scales the first dimension. The long cast
                // keeps the product from overflowing int.
                if (tunnel.IsConcatenating)
                {
                    var innerType = tunnel.GetInnerTerminal(0, 0).DataType;

                    if (!innerType.IsArray())
                    {
                        tunnel.SetDfirMessage(
                            TerminalUserMessages.CreateScalarToArrayConflictMessage(innerType,
                                innerType.MakeArray()));
                    }
                    else if (innerType.IsFixedSizeArray() && loopCount.HasValue &&
                             ((long)loopCount.Value * innerType.GetRankSizes()[0]) <= MaximumInferredFixedSizeArraySize && !tunnel.IsConditional)
                    {
                        // in the concatenating case increase the first dimension by the loop count value
                        var newSizes =
                            ArraySizeInferenceHelper.ComputeConcatenatingOutputTunnelSizes(
                                innerType.GetRankSizes().ToArray(), loopCount.Value);
                        newType = innerType.GetElementType().MakeFixedSizeArray(newSizes);
                    }
                    else if (innerType.IsFixedSizeArray())
                    {
                        // A fixed inner array that cannot be sized becomes a variable array of the
                        // same rank.
                        newType = newType.GetElementTypeUsingEphemeral().MakeArray(innerType.GetRank());
                    }
                }
                // Only the outer terminal receives the rank or size changes made above; the inner
                // inputs keep the widened type.
                tunnel.GetOuterTerminal().DataType = newType;
            }
            else
            {
                CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(tunnel);
            }
        }

        /// <param name="tunnel">The input tunnel.</param>
        /// <param name="structureTypePropPhase">The structure type propagation phase.</param>
        private void HandleInputTunnel(Tunnel tunnel, TypePropPhase structureTypePropPhase)
        {
            // Input tunnels act only in FirstIteration, since their outer type comes from outside
            // the structure and does not change between iterations.
            if (structureTypePropPhase == TypePropPhase.FirstIteration)
            {
                var terminal = tunnel.GetOuterTerminal();
                SemanticAnalysisTools.TestRequiredTerminalConnected(terminal);
                // Pulls the type of the wire feeding the outer terminal before it is read.
                SemanticAnalysisTools.PullInputType(terminal);
                var terminalType = terminal.DataType;
                var innerTerminalType = terminalType;

                if (tunnel.IsAutoIndexed)
                {
                    if (terminalType.IsArray())
                    {
                        var terminalTypeRank = terminalType.GetRank();
                        // the inner array has one less dimension and arrays inside the outer
                        // array are passed whole.
                        if (terminalTypeRank>1 && terminalType.IsFixedSizeArray()) // Handle indexing of fixed size multidimensional arrays
                        {
                            // For a fixed multi-dimensional array the first size is dropped, so
                            // fixed [3, 4] indexes to fixed [4].
                            innerTerminalType = SemanticAnalysisExtensions.MakeArrayUsingEphemeral(terminalType.GetElementTypeUsingEphemeral(), terminalType.GetRankSizes().Skip(1).ToArray());
                        }
                        else
                        {
                            // For other arrays the rank drops by one, so a 2D variable array
                            // indexes to a 1D one.
                            innerTerminalType = SemanticAnalysisExtensions.MakeArrayUsingEphemeral(terminalType.GetElementTypeUsingEphemeral(), terminalTypeRank - 1);
                        }
                        // Every output tunnel of the parent structure is marked, since
                        // auto-indexed sizes can change their results.
                        tunnel.ParentStructure.Tunnels.Where(BorderNode.IsOutput).ForEach(CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp);
                    }
                    else
                    {
                        // A scalar wired to an auto-indexed input is given an array type on both
                        // the outer and inner sides.
                        innerTerminalType = terminalType.MakeArray();
                        tunnel.GetOuterTerminal().DataType = innerTerminalType;
                    }
                }

                // On an input tunnel the inner terminals are its output terminals; the condition
                // terminal is again left out of the count.
                var numInputTerminals = tunnel.OutputTerminals.Count;
                if (tunnel.IsConditional)
                {
                    tunnel.GetInnerTerminal(0, 1).DataType =
                        SolvaNia.Boolean;
                    --numInputTerminals;
                }

                for (int i = 0; i < numInputTerminals; ++i)
                {
                    // Each inner terminal gets the same type.
                    tunnel.OutputTerminals.ElementAt(i).DataType = innerTerminalType;
                }
            }
        }

        /// <summary>
        /// A graph is type propagated as a whole by <see cref="VisitAsync(DfirRoot)"/>.
        /// </summary>
        protected override Task VisitDfirRootAsync(DfirRoot dfirRoot)
        {
            // The whole graph is handled by VisitAsync rather than node by node.
            return VisitAsync(dfirRoot);
        }

        protected override void VisitWire(Wire wire)
        {
            // A wire with no terminals has nothing to type.
            if (!wire.Terminals.Any())
            {
                return;
            }
            // In the first iteration a back-edge wire has no typed source yet, so all its
            // terminals become Void, their downstream nodes are marked, and the wire is marked to
            // be revisited.
            if (GetDiagramTypePropPhase(wire) == TypePropPhase.FirstIteration &&
                (IsBackEdge(wire)))
            {
                // mark all wire non-sources as not needing type prop and then return
                foreach (var t in wire.Terminals)
                {
                    t.DataType = SolvaNia.Void;
                    if(t.IsConnectedOutput)
                    {
                        CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(t.ConnectedTerminal.ParentNode);
                    }
                }
                CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(wire);
                return;
            }

            // Source terminals take the types of what feeds them before widening.
            SemanticAnalysisTools.PullInputTypes(wire);
            
            // Type of all sources widened
            var newType = SolvaNia.Void;
            
            // Widening starts from Void, so a wire with no sources gives Void to all its
            // non-sources.
            foreach (var terminal in wire.GetAllWireSources())
            {
                newType = SemanticAnalysisTools.Widen(newType, terminal.DataType);
            }

            // widen all wire non-sources with the type of all sources
            foreach (var terminal in wire.GetAllWireNonSources())
            {
                // Only terminals whose type actually changes mark their downstream node, which
                // lets propagation stop once the types are stable.
                if (!terminal.DataType.Equals(newType))
                {
                    terminal.DataType = newType;
                    if (terminal.IsConnectedOutput)
                    {
                        CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(terminal.ConnectedTerminal.ParentNode);
                    }
                }
            }
        }
        
        protected override Task VisitPropertyNodeAsync(PropertyNode propertyNode)
        {
            // Dependencies are reset only on the first iteration, so later iterations keep those
            // gathered earlier.
            if (GetDiagramTypePropPhase(propertyNode) == TypePropPhase.FirstIteration)
            {
                propertyNode.ClearDependencies();
            }
            return PropertyNodeSemanticAnalysis.PerformPropertyNodeSemanticAnalysisAsync(propertyNode, Target);
        }

        /// <summary>
        /// Visits MergeErrors nodes
        /// </summary>
        /// <param name="mergeErrorsNode">The Merge Errors node</param>
        protected override void VisitMergeErrorsNode(MergeErrorsNode mergeErrorsNode)
        {
            SemanticAnalysisTools.PullInputTypes(mergeErrorsNode);
            // With exactly two error inputs only the first is checked as required; with any other
            // count every input is.
            if(mergeErrorsNode.ErrorInTerminals.Count() == 2)
            {
                SemanticAnalysisTools.TestRequiredTerminalConnected(mergeErrorsNode.ErrorInTerminals.ElementAt(0));
            }
            else
            {
                mergeErrorsNode.ErrorInTerminals.ToList().ForEach(t => SemanticAnalysisTools.TestRequiredTerminalConnected(t));
            }
            foreach (Terminal t in mergeErrorsNode.ErrorInTerminals)
            {
                if (t.IsConnected == false)
                {
                    // Unconnected inputs default to a scalar SolvaNia.Error.
                    t.DataType = SolvaNia.Error;
                }
                else if (t.DataType.IsArray())
                {
                    if (t.DataType.IsOneDimFixedSizeArray())
                    {
                        // A 1D fixed array of N keeps its length as a fixed array of N errors; any
                        // other array becomes SolvaNia.Error.MakeArray().
                        t.DataType = SolvaNia.Error.MakeFixedSizeArray(t.DataType.GetOneDimFixedSize());
                    }
                    else
                    {
                        t.DataType = SolvaNia.Error.MakeArray();
                    }
                }
                else
                {
                    t.DataType = SolvaNia.Error;
                }
            }
            // The output is always a single error regardless of the inputs.
            mergeErrorsNode.ErrorOutTerminal.DataType = SolvaNia.Error;
        }

        protected override void VisitCoercionNode(CoercionNode coercionNode)
        {
            SemanticAnalysisTools.PullInputTypes(coercionNode);

            SemanticAnalysisTools.TestRequiredTerminalConnected(coercionNode.InputTerminal);
            var inputType = coercionNode.InputTerminal.DataType;
            var outputType = coercionNode.OutputTerminal.DataType;

            if (inputType.IsOrContainsFixedSizeArray())
            {
                // Size inference can rewrite both terminal types, so they are read again
                // afterwards.
                ArraySizeInferenceHelper.InferSizeAndFinalizeType(coercionNode);
                inputType = coercionNode.InputTerminal.DataType;
                outputType = coercionNode.OutputTerminal.DataType;
            }
            
            // Only rank and width/dimension incompatibilities produce an error on the input
            // terminal; every other comparison result is accepted silently.
            CopyCompareResult result = Target.CompareTypesForCopy(inputType, outputType);
            switch (result)
            {
                case CopyCompareResult.IncompatibleDueToArrayRank:
                case CopyCompareResult.IncompatibleDueToWidthOrDims:
                    {
                        var compileError = SemanticAnalysisTools.CopyCompareResultToTerminalError(result, inputType, outputType);
                        coercionNode.InputTerminal.SetDfirMessage(compileError);
                        break;
                    }
                default:
                    return;
            }
        }

        protected override async Task VisitUnbundleBundleReadPoserAsync(UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
            await PropertyNodeSemanticAnalysis.PerformPropertyNodeSemanticAnalysisAsync(unbundleBundleReadPoser, Target);
            // The write poser takes its instance type from the read poser and is marked so it is
            // analyzed again with that type.
            unbundleBundleReadPoser.WritePoser.InstanceDataType = unbundleBundleReadPoser.InstanceDataType;
            CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(unbundleBundleReadPoser.WritePoser);
        }

        protected override Task VisitUnbundleBundleWritePoserAsync(UnbundleBundleWritePoser unbundleBundleWritePoser)
        {
            return PropertyNodeSemanticAnalysis.PerformPropertyNodeSemanticAnalysisAsync(unbundleBundleWritePoser, Target);
        }

        /// <summary>
        /// Visit this node type.
        /// </summary>
        /// <param name="endOfLineNode"> The node being visited.</param>
        protected override void VisitEndOfLineNode(EndOfLineNode endOfLineNode)
        {
            // The only output always has the SolvaNia.String type.
            endOfLineNode.OutputTerminal.DataType = SolvaNia.String;
        }

        #region Private visitor helpers

        /// <summary>
        /// Skips calls marked to bypass the check; otherwise compares the target's declaring type
        /// and name with the calling diagram's declaring type and its name relative to that
        /// diagram's target scope.
        /// </summary>
        private void VerifyAccessScope(MethodCall methodCall, ValriTor target)
        {
            // Check for the ignore flag
            if (methodCall.IsMarkedToSkipClassMethodAccessScopeChecking())
            {
                return;
            }

            var diagramName = methodCall.DfirRoot.Name.SourceName;
            var diagramRelativeName = QualifiedName.MakeRelativeQualifiedName(methodCall.DfirRoot.GetTargetScopeName(), diagramName);
            VerifyAccessToClassMethods(methodCall,
                target.GetDeclaringType(), methodCall.TargetName.SourceName,
                methodCall.DfirRoot.GetDeclaringType(), diagramRelativeName);
        }

        /// <summary>
        /// Maps each access verdict to the matching message on the node; Valid sets nothing, and an
        /// unknown value only triggers Debug.Fail, which acts in debug builds.
        /// </summary>
        private void VerifyAccessToClassMethods(Node node,
            ValriTor targetDeclaringType, QualifiedName targetQualifiedName,
            ValriTor callingScopeDeclaringType, QualifiedName callingScopeQualifiedName)
        {
            var accessResult = GTypeAccessScopeVerifier.VerifyAccessScope(targetDeclaringType, targetQualifiedName,
                callingScopeDeclaringType, callingScopeQualifiedName);

            switch (accessResult)
            {
                case GTypeAccessScopeValidity.Valid:
                    break;
                case GTypeAccessScopeValidity.InvalidPrivateAccess:
                    node.SetDfirMessage(MethodCallSpecificUserMessages.InvalidPrivateAccessToTarget);
                    break;
                case GTypeAccessScopeValidity.InvalidProtectedAccess:
                    node.SetDfirMessage(MethodCallSpecificUserMessages.InvalidProtectedAccessToTarget);
                    break;
                case GTypeAccessScopeValidity.InvalidCommunityAccess:
                    node.SetDfirMessage(MethodCallSpecificUserMessages.InvalidCommunityAccessToTarget);
                    break;
                case GTypeAccessScopeValidity.InvalidInternalAccess:
                    node.SetDfirMessage(MethodCallSpecificUserMessages.InvalidInternalAccessToTarget);
                    break;
                case GTypeAccessScopeValidity.InvalidUnknownAccess:
                    // DSPCCOMP-1997: hypothetically only happens when multiple libraries might conflict, but there are other errors such as compilation error
                    node.SetDfirMessage(MethodCallSpecificUserMessages.TargetHasUnknownAccessScope);
                    break;
                default:
                    System.Diagnostics.Debug.Fail("Unknown GTypeAccessScopeValidity.");
                    break;
            }
        }

        #endregion
        /// <summary>
        /// Message categories, held as a fixed array of four entries.
        /// </summary>
        private static readonly string[] _transformCategoriesAffected = { SemanticAnalysisMessageCategories.Connection, BuiltInMessageCategory.Semantic, BuiltInMessageCategory.WireBreaking, BuiltInMessageCategory.CompileTarget };

        /// <summary>
        /// Used by <see cref="T:Polymorphic SelectorNodeDiagramUserTypePoser"/>
        /// </summary>
        internal static ValriTor _DefaultArrayNodeBaseType = SolvaNia.Double;
        /// <summary>
        /// Marks floating-point types as ephemeral and returns every other type unchanged.
        /// </summary>
        private readonly static TypeConverter _makeFloatingPointEphemeralTypeConverter = type => type.IsFloatingPoint()
            ? type.MakeEphemeral() : type;
    }
}
