using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Base class for <see cref="IDfirTransform"/>s that need to insert conversions between nodes based on overridden types on <see cref="Node.OutputTerminals"/> of <see cref="Node"/>s.
    /// </summary>
    public abstract class ConfigurableDataTypeConversionInserterTransform : IDfirTransform
    {
        /// <summary>
        /// Returns whether the given node is of a type that may have must have its ouputs overriden to the type of the connected inputs.
        /// </summary>
        /// <param name="node">The node to evaluate.</param>
        protected abstract bool NodeNeedsConversionNodeForOverriddenTerminals([NotNull] Node node);

        #region IDfirTransform interface implementation
        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }
            
            // The node set is copied to an array because inserting convert nodes adds nodes to the
            // diagram while this loop runs.
            var nodesToVisit = dfirRoot.BlockDiagram.GetAllNodes().ToArray();
            foreach (var node in nodesToVisit)
            {
                if (NodeNeedsConversionNodeForOverriddenTerminals(node))
                {
                    // The hook runs before the check inside
                    // InsertConversionNodeForOverriddenTerminals, so a subclass that clears an
                    // override stops a conversion for that terminal.
                    ClearOverrideOnTerminalsIfNecessary(node);
                    InsertConversionNodeForOverriddenTerminals(node);
                }   
            }
        }
        #endregion

        private static void InsertConversionNodeForOverriddenTerminals([NotNull] Node node)
        {
            // In RT we must clear the override of the output terminal and insert Convert nodes as needed.
            // The Convert node will be given the override type, if it is not already there.

            // This kind of transform is used for Add/Subtract/Multiply (the node name is Mathscript)
            // This transform allows for generation of a resultant type, and then inserting a conversion node from that type back into the dataflow graph
            // For instance, Add with input types: I32, I64 --> I64.  The value of performing a 32-bit add and then upconverting to a 64-bit result
            //   would be lost as 32-bit overflow would already have occurred.

            foreach (var terminal in node.OutputTerminals)
            {
                // Only overridden outputs whose type differs from the first input, after complex
                // is demoted to real, get a convert node.
                if (ShouldInsertConversionForOutputTerminal(node, terminal))
                {
                    var sourceModelIds = node.SourceModelIds;

                    // The Io Sampling System has certain restrictions where it doesn't work with array data when constants are connected as the 
                    // insert convert node's data source or sink. Therefore avoid introducing array as the sink or source for convert and so replace type with its element type.

                    var conversionNodeTargetDataType = ValriTorExtensions.IsArray(terminal.DataType) ? PFTypes.GetElementTypeUsingEphemeral(terminal.DataType) : terminal.DataType;

                    IList<Node> convertNodes = ConversionInserterHelper.InsertConversionPrimitive(
                        node.ParentDiagram,
                        conversionNodeTargetDataType,
                        sourceModelIds,
                        out Terminal conversionInputTerminal,
                        out Terminal conversionOutputTerminal);

                    Terminal outputTerminal = terminal;
                    // When no convert nodes were created, the terminal keeps its override and is
                    // left untouched.
                    if (convertNodes.Any())
                    {
                        var decompositionAssociator = DecompositionAssociator.Create();
                        // Consumers of the original output are moved to the convert output before
                        // the original is wired to the convert input; in the other order the new
                        // wire would be moved as well.
                        decompositionAssociator.UpdateConnections(outputTerminal, conversionOutputTerminal);
                        WiringHelpers.WireTogether(outputTerminal, conversionInputTerminal, sourceModelIds);
                        decompositionAssociator.UpdateNodes(node, convertNodes);

                        // Ideally we would want to call the function "ConversionInserterHelper.AddTypeCoercions". However, since this transform,
                        // unlike it's VI counterpart "RTConversionInserter", is supposed to insert the convert after the add/subtract/mult not before, we need to override
                        // the output of the convert and not the input.
                        conversionOutputTerminal.Override(terminal.DataType, terminal.GetOverflowMode(), terminal.GetQuantizationMode());
                        
                        // As discussed above, we want the mathscript node to do its calculation in native data-types rather than overflowing incorrectly, and 
                        // then clip the results afterwards.  If the input terminal of node is a fixed pt type, we need to make sure we cast the result of the 
                        // mathscript node rather than the input terminal.
                        if (node.InputTerminals.First().DataType.IsAnyFixedPoint() && conversionNodeTargetDataType.IsInteger())
                        {
                            // The convert node can only convert to native data type
                            var fixedPtResultForConvert = SolvaNia.Factory.MakeFixedPoint(conversionNodeTargetDataType.IsSigned(), conversionNodeTargetDataType.GetLeft(), 0);

                            // Ideally we would want to call the function "ConversionInserterHelper.AddConversionAndConfigureConvertNodes"
                            // and then "convertNodes.ConfigureAsClip".
                            // However, since this transform, unlike it's VI counterpart "RTConversionInserter", is supposed to insert the convert after the add/subtract/mult not before, we need to override
                            // the output of the convert and not the input.
                            terminal.Override(fixedPtResultForConvert, OverflowMode.Clip, QuantizationMode.RoundToNearest);
                        }
                        else
                        {     
                            // With the override cleared, the node computes in its natural result
                            // type and the convert node narrows it afterwards.
                            terminal.ClearOverride();
                        }
                        // Setting the type to Unknown makes later type propagation recompute this
                        // terminal from the node's inputs.
                        outputTerminal.DataType = SolvaNia.Unknown;
                    }
                }
            }
        }

        private static bool ShouldInsertConversionForOutputTerminal(Node node, Terminal terminal)
        {
            if (!terminal.IsOverridden())
            {
                return false;
            }

            var outputDataType = terminal.DataType;
            // Only the first input is compared, so a node with no input terminals throws here.
            var inputDataType = node.InputTerminals.First().DataType;

            var demotedOutputDataType = PFTypes.DemoteComplexToReal(outputDataType);
            var demotedInputDataType = PFTypes.DemoteComplexToReal(inputDataType);

            // A complex and a real type of the same base compare equal here, so no convert node is
            // inserted between them.
            if (demotedOutputDataType.Equals(demotedInputDataType))
            {
                return false;
            }

            var isInputDataTypeAnyFixedPoint = inputDataType.IsOrContains(t => t.IsAnyFixedPoint());
            var isOutputDataTypeAnyFixedPoint = outputDataType.IsOrContains(t => t.IsAnyFixedPoint());

            // No conversion is inserted when both the input and output terminal data types are fixed point types.
            if (isOutputDataTypeAnyFixedPoint && isInputDataTypeAnyFixedPoint)
            {
                return false;
            }
                
            return true;
        }

        /// <summary>
        /// Optionally override to clear the override of the terminal(s) override if necessary.
        /// </summary>
        /// <param name="node">The node with the terminals.</param>
        protected virtual void ClearOverrideOnTerminalsIfNecessary([NotNull] Node node)
        {
            return;
        }
    }
}
