/*
 * Wraps the single-channel histogram analysis call as a dataflow node on top of BaseAnalysisNode.
 * Construction passes the source-model call's Target to the base, CopyNodeInto reproduces the node
 * through the protected constructor, and DoTypePropagationAsync lets the base propagate before
 * testing thirteen terminals by name. Through IOverloadGroup it shares the HistogramSingleShot
 * group with the multiple-channel histogram node, told apart by type name.
 */
using System;
using System.Runtime.CompilerServices;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class HistogramSingleShotWfmSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The full qualification separates the source-model class from this compilation class of
        /// the same simple name; the base receives viMethodCall.Target.
        /// </summary>
        public HistogramSingleShotWfmSingleChannelNode(NationalInstruments.Analysis.SourceModel.HistogramSingleShotWfmSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected HistogramSingleShotWfmSingleChannelNode(Node parentNode, HistogramSingleShotWfmSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies are made with this class's protected constructor, so they run the same terminal
        /// checks and report the same overload ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new HistogramSingleShotWfmSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Base propagation is awaited before any check runs; node and cancellationToken are used
        /// only in that call.
        /// </summary>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
           // Only L0 is checked as required; the remaining twelve terminals are checked as
           // recommended.
           SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R2"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R3"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            
           SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
            
        }
  
            /// <summary>
            /// This group string matches the multiple-channel histogram node's, putting both in one
            /// overload group.
            /// </summary>
            public string OverloadGroup
            {
                get
                {
                    return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics:HistogramSingleShot");
                }
            }

            public string OverloadGroupSubId
            {
                get
                {
                    // Type.ToString returns the namespace-qualified name, so this id ends in
                    // .HistogramSingleShotWfmSingleChannelNode and differs from the
                    // multiple-channel node's.
                    return typeof(HistogramSingleShotWfmSingleChannelNode).ToString();
                }
            }

            public Node OriginalNode { get; set; }
    }
}
