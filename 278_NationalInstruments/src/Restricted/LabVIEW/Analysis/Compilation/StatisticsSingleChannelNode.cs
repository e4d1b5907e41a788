/*
 * Wraps the single-channel statistics analysis call as a dataflow node derived from
 * BaseAnalysisNode. The Target of the source-model call goes to the base at construction,
 * CopyNodeInto clones through the protected constructor, and DoTypePropagationAsync awaits the
 * base before running ten terminal checks. It belongs to the Statistics overload group shared by
 * four statistics nodes, with its type name as the sub-id.
 */
using System.Runtime.CompilerServices;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class StatisticsSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source-model type is fully qualified because it shares this class's simple name; the
        /// base gets its Target.
        /// </summary>
        public StatisticsSingleChannelNode(NationalInstruments.Analysis.SourceModel.StatisticsSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected StatisticsSingleChannelNode(Node parentNode, StatisticsSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copying with this class's constructor preserves its concrete type, checks and overload
        /// ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StatisticsSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The base propagation is awaited before the checks; node and token are used only there.
        /// </summary>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
           // L0 is the only required terminal; the nine below go to the recommended check.
           SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R2"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
            
        }
  
            public string OverloadGroup
            {
                get
                {
                    // Matches the other statistics nodes' group string, so all four are grouped
                    // together.
                    return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics");
                }
            }

            public string OverloadGroupSubId
            {
                get
                {
                    // The namespace-qualified type name, ending in .StatisticsSingleChannelNode,
                    // keeps this id apart from the multiple-channel node's.
                    return typeof(StatisticsSingleChannelNode).ToString();
                }
            }

            public Node OriginalNode { get; set; }
    }
}
