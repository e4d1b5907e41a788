/*
 * Provides the multiple-channel statistics analysis call as a dataflow node built on
 * BaseAnalysisNode. The constructor sends the source-model call's Target to the base, CopyNodeInto
 * duplicates via the protected constructor, and DoTypePropagationAsync runs base propagation and
 * then tests ten terminals by name. It belongs to the Statistics overload group along with three
 * other statistics nodes, identified inside it by its type name.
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
    internal class StatisticsMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The fully qualified parameter type avoids clashing with this class's identical simple
        /// name; only its Target is passed on.
        /// </summary>
        public StatisticsMultipleChannelNode(NationalInstruments.Analysis.SourceModel.StatisticsMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected StatisticsMultipleChannelNode(Node parentNode, StatisticsMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// A copy made here keeps this class's terminal checks and overload ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StatisticsMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The checks start only after the awaited base propagation returns.
        /// </summary>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
           // Only L0 is tested as required; the nine that follow are tested as recommended.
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
                    // Shared with the other three statistics nodes, so they form one overload
                    // group.
                    return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics");
                }
            }

            public string OverloadGroupSubId
            {
                get
                {
                    // Type.ToString returns the full name ending in
                    // .StatisticsMultipleChannelNode, separating this node from the single-channel
                    // one.
                    return typeof(StatisticsMultipleChannelNode).ToString();
                }
            }

            public Node OriginalNode { get; set; }
    }
}
