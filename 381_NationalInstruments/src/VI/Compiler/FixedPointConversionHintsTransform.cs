using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Marks floating-point sources that feed the nodes chosen by ConversionListSelector with an
    /// informational "ConvertToFixedPoint" message.
    /// </summary>
    public class FixedPointConversionHintsTransform : IDfirTransform
    {
        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // select list of nodes to hint
            IList<Node> nodes = ConversionListSelector.Run(dfirRoot, cancellationToken);
            if (nodes.Count == 0)
            {
                return;
            }

            foreach (Node node in nodes)
            {
                foreach (Terminal terminal in node.InputTerminals)
                {
                    // Follow the wire backwards to find nodes that don't propagate type so we can hint those nodes.
                    Terminal ultimateSourceTerminal = terminal.GetUltimateSourceTerminal();
                    // A null ultimate source gets no hint.
                    if (ultimateSourceTerminal != null) // TunnelSourceTerminal is null (e.g. tunnels within simple structures)
                    {
                        var type = ultimateSourceTerminal.DataType;

                        // check if it's floating-point and if the element type is floating-point, that will cover the parallelized and non-parallelized cases
                        if (type.IsArray() ? type.GetElementType().IsFloatingPoint() : type.IsFloatingPoint())
                        {
                            // if we have a multiply-accumulate node or a shift register, we don't want to hint the initializer
                            var nodeParent = terminal.ParentNode;
                            // The initializer inputs of a multiply-accumulate node and of a shift
                            // register are skipped, so no hint is placed on their sources.
                            if (nodeParent is MultiplyAccumulateNode)
                            {
                                var mac = nodeParent as MultiplyAccumulateNode;
                                if (terminal == mac.InitValueTerminal)
                                {
                                    continue;
                                }
                            }
                            else if (nodeParent is FeedbackOutputNode)
                            {
                                var shiftRegister = nodeParent as FeedbackOutputNode;
                                if (terminal == shiftRegister.InitTerminal)
                                {
                                    continue;
                                }
                            }

                            // The message goes on the source terminal, not on the consuming input.
                            // A source that feeds several chosen inputs can therefore be hinted
                            // more than once.
                            ultimateSourceTerminal.SetDfirMessage(MessageSeverity.Info, "ConvertToFixedPoint",
                                new MessageDescriptor("FixedPointConversionInfo", "FixedPointConversion"), null);
                        }
                    }
                }
            }
        }
    }
}
