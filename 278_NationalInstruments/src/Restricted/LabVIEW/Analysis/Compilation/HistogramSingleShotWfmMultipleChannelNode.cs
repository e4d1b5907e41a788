/*
 * Wraps one histogram analysis call as a dataflow node built on BaseAnalysisNode. The public
 * constructor hands the source-model call's Target to the base, CopyNodeInto clones through the
 * protected constructor, and DoTypePropagationAsync runs the base propagation and then checks
 * thirteen named terminals. The IOverloadGroup members put it in the HistogramSingleShot group,
 * and its type name sets it apart within that group.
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
    internal class HistogramSingleShotWfmMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The parameter type is fully qualified because the source-model class has the same simple
        /// name as this one; only its Target reaches the base.
        /// </summary>
        public HistogramSingleShotWfmMultipleChannelNode(NationalInstruments.Analysis.SourceModel.HistogramSingleShotWfmMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected HistogramSingleShotWfmMultipleChannelNode(Node parentNode, HistogramSingleShotWfmMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Building the copy with this class's own constructor means a copied node keeps these
        /// terminal checks and overload ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new HistogramSingleShotWfmMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The node and token are only forwarded to the base call, which is awaited first so the
        /// checks see terminals as the base propagation leaves them.
        /// </summary>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
           // L0 is the only terminal sent to the required check; the twelve after it all go to the
           // recommended check.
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
            /// The same literal appears in the single-channel histogram node, so both fall in one
            /// group.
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
                    // Type.ToString yields the namespace-qualified name, for example
                    // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.HistogramSingleShotWfmMultipleChannelNode,
                    // and inside this class the simple name binds to this compilation type.
                    return typeof(HistogramSingleShotWfmMultipleChannelNode).ToString();
                }
            }

            public Node OriginalNode { get; set; }
    }
}
