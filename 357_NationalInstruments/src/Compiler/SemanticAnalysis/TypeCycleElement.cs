using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.Contracts;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// This attribute tracks type information about given output terminal as we propagate.
    /// If the previous type is different than the current type, then the change count is incremented.
    /// If the change count gets over the max deltas, then it error.
    /// This value does not need to persist, so it is fine for it to be stored in a Hashtable on the DfirRoot.
    /// </summary>
    
    sealed class TypeCycleElement : IAttributeCopier<TypeCycleElement>
    {
        /// <summary>
        /// This is the number of type changes allowed on one output before propagation is treated
        /// as non-converging.
        /// </summary>
        private static readonly int _maxDeltas = 128;
        public static int MaxDeltas
        {
            get
            {
                return _maxDeltas;
            }
        }

        private ValriTor PreviousType { get; set; }
        private int ChangeCount { get; set; }

        public TypeCycleElement()
        {
            ChangeCount = 0;
            PreviousType = ValriTor.Unset;
        }

        /// <summary>
        /// For shift registers and feedback nodes, the loop-carried inputs count as inputs of the
        /// node, which lets a cycle see its own back edge.
        /// </summary>
        private static IEnumerable<Terminal> GetDataflowInputs(Node parent)
        {
            if (parent is LeftShiftRegister)
            {
                var rightShiftRegister = ((LeftShiftRegister)parent).AssociatedRightShiftRegister;
                var terminalList = new List<Terminal>(parent.InputTerminals);
                terminalList.AddRange(rightShiftRegister.InputTerminals);
                return terminalList;
            }
            if (parent is FeedbackOutputNode)
            {
                return new List<Terminal>() { ((FeedbackOutputNode)parent).InitialValueInTerminal, ((FeedbackOutputNode)parent).InputNode.FeedbackTerminal };
            }
            return parent.InputTerminals;
        }

        private static bool DoDataflowInputsContainType(Node parent, ValriTor type)
        {
            // These feedback-style nodes use their extended dataflow inputs. Other nodes scan only
            // their own input terminals.
            if (parent is LeftShiftRegister || parent is FeedbackOutputNode)
            {
                return GetDataflowInputs(parent).Any((terminal) =>
                    terminal.IsConnected && SemanticAnalysisTools.ContainsType(terminal.ConnectedTerminal.DataType, type));
            }
            foreach (var terminal in parent.Terminals)
            {
                if (terminal.IsInput && terminal.IsConnected &&
                    SemanticAnalysisTools.ContainsType(terminal.ConnectedTerminal.DataType, type))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool DoDataflowInputsHaveUnboundedType(Node node, IFixedPointParameters parameters)
        {
            if (node is LeftShiftRegister || node is FeedbackOutputNode)
            {
                var inputs = GetDataflowInputs(node);
                return inputs.Any((terminal) =>
                    terminal.IsConnected && SemanticAnalysisTools.HasUnboundedWordLength(terminal.ConnectedTerminal.DataType, parameters));
            }
            foreach (var terminal in node.Terminals)
            {
                if (terminal.IsInput && terminal.IsConnected &&
                    SemanticAnalysisTools.HasUnboundedWordLength(terminal.ConnectedTerminal.DataType, parameters))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool HasUnboundedWordLengthGrowth(Terminal terminal, IFixedPointParameters fixedPointParameters)
        {
            // Growth is flagged only on an output whose unbounded type did not simply arrive from
            // an input, so the error is reported where it originates.
            return terminal.IsOutput && SemanticAnalysisTools.HasUnboundedWordLength(terminal.DataType, fixedPointParameters) &&
                   !DoDataflowInputsContainType(terminal.ParentNode,
                       SemanticAnalysisTools.FindUnboundedWordLength(terminal.DataType, fixedPointParameters.TargetMaximumWordLength));
        }

        public static void FlagUnboundedWordLengthGrowth(Node node, IFixedPointParameters fixedPointParameters)
        {
            Terminal unboundedOutput = null;
            foreach (var outputTerminal in node.OutputTerminals)
            {
                if (HasUnboundedWordLengthGrowth(outputTerminal, fixedPointParameters))
                {
                    unboundedOutput = outputTerminal;
                    // Only the first offending output is reported for the node.
                    break;
                }
            }
            if (unboundedOutput != null)
            {
                unboundedOutput.ParentNode.SetDfirMessage(CommonNodeUserMessages.CreateFixedPointTypeExceededMaximumWordLengthMessage(unboundedOutput.DataType, fixedPointParameters.TargetMaximumWordLength));
            }
        }

        /// <summary>
        /// Resets the change count on the terminal's type cycle element
        /// </summary>
        /// <param name="output">terminal</param>
        public static void ResetChangeCount(Terminal output)
        {
            var typeCycleElement = output.GetTypeCycleElement();
            if (typeCycleElement != null)
            {
                typeCycleElement.ChangeCount = 0;
            }
        }

        /// <summary>
        /// Check if the given terminal is considered diverged
        /// </summary>
        /// <param name="output">terminal</param>
        /// <returns>true if diverged, otherwise returns false</returns>
        [Pure]
        public static bool HasDiverged(Terminal output)
        {
            var typeCycleElement = output.GetTypeCycleElement();
            // A change count of exactly MaxDeltas is not yet diverged; it must exceed it.
            return typeCycleElement != null && typeCycleElement.ChangeCount > MaxDeltas;
        }

        /// <summary>
        /// Checks given node to see whether any of its outputs are diverged
        /// </summary>
        /// <param name="node">node</param>
        /// <returns>true if any output is diverged, otherwise false if none diverged</returns>
        [Pure]
        public static bool HasDiverged(Node node)
        {
            bool hasDiverged = false;
            foreach (var terminal in node.OutputTerminals)
            {
                // This uses |= rather than Any, so every output is checked, with no early exit.
                hasDiverged |= HasDiverged(terminal);
            }
            return hasDiverged;
        }

        /// <summary>
        /// Check the given terminal's type, and if its type has changed, increment the change count.  
        /// If the change count is over the allowed amount, then stop propagation.
        /// </summary>
        public static void CheckForDivergence(Terminal terminal, IFixedPointParameters fixedPointParameters)
        {
            // A connected input whose type matches its source, ignoring modifiers, has nothing new
            // to track.
            if (terminal.IsInput && terminal.IsConnected && terminal.ConnectedTerminal.DataType.EqualsWithoutModifiers(terminal.DataType))
            {
                return;
            }

            var node = terminal.ParentNode;
            var unboundedOrInvalid = SemanticAnalysisTools.FindUnboundedOrInvalidFixedPointType(terminal.DataType, fixedPointParameters);

            bool hasUnboundedOrInvalid = !unboundedOrInvalid.IsUnset();

            // Nodes with no inputs can't be in cycles, so don't count them and stop propagation
            if (!hasUnboundedOrInvalid && !node.InputTerminals.Any() ||
                DoDataflowInputsContainType(node, terminal.DataType))
            {
                return;
            }

            // The element is created lazily, only for terminals that can take part in a cycle.
            var typeCycleElement = terminal.GetOrCreateTypeCycleElement();
            bool hasUnboundedFxp = false;
            if (hasUnboundedOrInvalid)
            {
                // Unbounded or invalid fixed point parts are replaced by bounded ones. The user is
                // warned only if the type actually changed.
                var convertedType = TypeConversion.RecursiveConvert(terminal.DataType, (type) => EnsureBoundedFixedPoint(type, fixedPointParameters));
                if (!convertedType.Equals(terminal.DataType))
                {
                    terminal.SetDfirMessage(CommonNodeUserMessages.CreateFixedPointExceededDynamicRangeMessage(unboundedOrInvalid, convertedType));
                }
                terminal.DataType = convertedType;
                hasUnboundedFxp = SemanticAnalysisTools.HasUnboundedWordLength(terminal.DataType, fixedPointParameters);
            }

            bool typeHasChanged = !terminal.DataType.Equals(typeCycleElement.PreviousType);

            // The type was unbounded before and is unbounded again but different, which means the
            // word length keeps growing around the loop. The count is raised to MaxDeltas so the
            // next change trips the limit. After that, the previous type is restored to stop the
            // growth.
            if (hasUnboundedFxp && typeHasChanged && !typeCycleElement.PreviousType.IsUnset() &&
                SemanticAnalysisTools.HasUnboundedWordLength(typeCycleElement.PreviousType, fixedPointParameters))
            {
                node.SetDfirMessage(CommonNodeUserMessages.CreateFixedPointCyclicTypeGrowthMessage(terminal.DataType, fixedPointParameters.TargetMaximumWordLength));
                if (typeCycleElement.ChangeCount < MaxDeltas)
                {
                    typeCycleElement.ChangeCount = MaxDeltas;                    
                }
                else
                {
                    terminal.DataType = typeCycleElement.PreviousType;
                }
            }
            else if (hasUnboundedFxp && !DoDataflowInputsHaveUnboundedType(node, fixedPointParameters))
            {
                node.SetDfirMessage(
                    CommonNodeUserMessages.CreateFixedPointTypeExceededMaximumWordLengthMessage(
                        SemanticAnalysisTools.FindUnboundedWordLength(terminal.DataType, fixedPointParameters.TargetMaximumWordLength), fixedPointParameters.TargetMaximumWordLength));
            }
            else if (typeHasChanged && typeCycleElement.ChangeCount >= MaxDeltas)
            {
                node.SetDfirMessage(AllModelsOfComputationUserMessages.TypePropCouldNotConverge);
                terminal.DataType = typeCycleElement.PreviousType;
            }

            // The count and the previous type are updated after any rollback. A rollback to a
            // different type still counts as a change.
            if (typeHasChanged)
            {
                typeCycleElement.ChangeCount++;
                typeCycleElement.PreviousType = terminal.DataType;
            }
        }

        /// <summary>
        /// Converts the internal type of a wire to be bounded, it leaves non ufxp types alone
        /// This is a modification of EnsureModelOfComputation
        /// </summary>
        private static ValriTor EnsureBoundedFixedPoint(ValriTor x, IFixedPointParameters parameters)
        {
            if (!x.IsAnyFixedPoint())
            {
                return x;
            }

            // Sign and integer/fraction bit positions are kept, and the word length is bounded by
            // the target parameters. Complex types are rebuilt from the bounded real type.
            var boundedFxp = MakeBoundedFixedPointType(x.IsSigned(), (int)x.GetLeft(), (int)x.GetRight(), parameters);
            if (x.IsAnyComplexFixedPoint())
            {
                boundedFxp = PFTypes.PromoteToComplex(boundedFxp);
            }
            return boundedFxp;
        }

        /// <summary>
        /// Makes the fixed-point type of <paramref name="left"/> integer and <paramref name="right"/> fractional bits
        /// bounded by <paramref name="parameters"/>: each side at most the bits it may have, and the word at most the
        /// target's maximum word length (fractional bits are dropped first).
        /// </summary>
        private static ValriTor MakeBoundedFixedPointType(bool signed, int left, int right, IFixedPointParameters parameters)
        {
            left = Math.Min(left, parameters.MaximumLeftBits);
            right = Math.Min(right, parameters.MaximumRightBits);
            if (left + right > parameters.TargetMaximumWordLength)
            {
                right = parameters.TargetMaximumWordLength - left;
            }
            return FixedPointOutputFormula.MakeFixedPoint(false, signed, left, right);
        }

        /// <summary>
        /// Iterate over all the terminals to check for divergence.
        /// </summary>
        public static void CheckForDivergence(Node node, IFixedPointParameters fixedPointParameters) 
        {
            // Wires are skipped, so divergence is tracked only on node terminals.
            if (node is Wire)
            {
                return;
            }

            node.Terminals.ForEach(terminal =>
            {
                CheckForDivergence(terminal, fixedPointParameters);
            });
        }

        public void CopyAttributeFieldsTo(TypeCycleElement destination, NodeCopyInfo copyInfo)
        {
            destination.PreviousType = this.PreviousType;
            destination.ChangeCount = this.ChangeCount;
        }
    }

    static class TypeCycleElementExtensions
    {
        /// <summary>
        /// A named sparse attribute on the DfirRoot, so only terminals that need tracking store an
        /// element.
        /// </summary>
        static private readonly AttributeDescriptor _descriptor = new AttributeDescriptor(typeof(TypeCycleElement).Name, true);

        public static TypeCycleElement GetOrCreateTypeCycleElement(this Terminal outputTerminal)
        {
            return outputTerminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<TypeCycleElement>(_descriptor).GetAttribute(outputTerminal);
        }

        public static TypeCycleElement GetTypeCycleElement(this Terminal outputTerminal)
        {
            TypeCycleElement typeCycleElement;

            // This returns null when the terminal has no element yet. Callers treat that as zero
            // changes.
            outputTerminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<TypeCycleElement>(_descriptor).TryGetAttributeStorage(outputTerminal, out typeCycleElement);

            return typeCycleElement;
        }

    }
}
