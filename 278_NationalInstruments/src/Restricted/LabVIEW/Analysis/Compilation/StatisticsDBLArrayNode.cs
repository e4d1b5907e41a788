/*
 * Turns the statistics analysis call for DBL arrays into a dataflow node derived from
 * BaseAnalysisNode. At construction the source-model call's Target is passed to the base.
 * CopyNodeInto clones through the protected constructor, and DoTypePropagationAsync checks ten
 * terminals once base propagation completes. The node sits in the Statistics overload group shared
 * by four node classes, and its type name serves as its sub-id.
 */
using System;
using System.Runtime.CompilerServices;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class StatisticsDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base receives viMethodCall.Target rather than the call object itself.
        /// </summary>
        public StatisticsDBLArrayNode(NationalInstruments.Analysis.SourceModel.StatisticsDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected StatisticsDBLArrayNode(Node parentNode, StatisticsDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Building the copy with this constructor keeps it a StatisticsDBLArrayNode with the same
        /// checks and ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StatisticsDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The checks below wait on the base propagation; the cancellation token is passed only to
        /// that call.
        /// </summary>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
           // L0 is the one required terminal; the other nine checks are recommendations.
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
                    // The same literal is used by the 2D array and channel statistics nodes,
                    // grouping all four.
                    return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics");
                }
            }

            public string OverloadGroupSubId
            {
                get
                {
                    // Gives the namespace-qualified name ending in .StatisticsDBLArrayNode, unique
                    // among the four nodes sharing the group.
                    return typeof(StatisticsDBLArrayNode).ToString();
                }
            }

            public Node OriginalNode { get; set; }
    }
}
