using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using MessageDescriptor = NationalInstruments.SourceModel.MessageDescriptor;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Adds hints to the UI (via dfir messages) on diagram data wires that can be fixed-pointed in the future.
    /// </summary>
    public class FixedPointConversionHintsTransform : IDfirTransform
    {
        /// <summary />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Get a list of nodes that have all I/O reachable terminals fixed-pointed
            var terminalList = ConversionListSelector.Run(dfirRoot, cancellationToken);

            // if no results are returned, stop searching
            if (terminalList.Count == 0)
            {
                return;
            }

            foreach (NationalInstruments.Dfir.Node node in terminalList)
            {
                foreach (Terminal iTerm in node.InputTerminals)
                {
                    Terminal ultSrc = iTerm.GetUltimateSourceTerminal();
                    if (ultSrc != null)
                    {
                        ValriTor dataTypeUltSrc = ultSrc.DataType;
                        ValriTor dataTypeUltSrcElementType = dataTypeUltSrc.IsArray() ? dataTypeUltSrc.GetElementType() : dataTypeUltSrc;

                        if (dataTypeUltSrcElementType.IsFloatingPoint())
                        {
                            // This is the consuming node, despite its name; the checks below test
                            // which of its input terminals is in use.
                            var ultSrcParent = iTerm.ParentNode;
                            if (ultSrcParent is MultiplyAccumulateNode)
                            {
                                // we assume MAC is not seeded initially with constant but it should be a fxp
                                var theNode = ultSrcParent as MultiplyAccumulateNode;
                                // Initial-value inputs of multiply-accumulate and feedback nodes
                                // are skipped and get no hint.
                                if (iTerm == theNode.InitialValueTerminal)
                                {
                                    continue;
                                }
                            }
                            else if (ultSrcParent is NationalInstruments.Dfir.FeedbackOutputNode)
                            {
                                var theNode = ultSrcParent as NationalInstruments.Dfir.FeedbackOutputNode;
                                if (iTerm == theNode.InitialValueInTerminal)
                                {
                                    continue;
                                }
                            }

                            // The hint is attached to the ultimate source terminal, not to the
                            // consuming input, under the category cleared by
                            // ConversionListSelector.
                            ultSrc.SetDfirMessage(MessageSeverity.Info, "ConvertToFixedPoint",
                                                        new MessageDescriptor("FixedPointConversionInfo",
                                                                                "FixedPointConversion"), null);
                        }
                    }
                }
            }
        }
    }
}
