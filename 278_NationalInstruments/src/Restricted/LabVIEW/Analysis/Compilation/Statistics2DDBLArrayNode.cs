/*
 * Represents the statistics analysis call for 2D DBL arrays as a dataflow node derived from
 * BaseAnalysisNode. The source-model call's Target goes to the base at construction, CopyNodeInto
 * duplicates through the protected constructor, and DoTypePropagationAsync awaits the base before
 * checking ten named terminals. It joins the Statistics overload group, which the other three
 * statistics node classes use too, with its type name as the sub-id.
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
    internal class Statistics2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only the Target of the source-model call is given to the base constructor.
        /// </summary>
        public Statistics2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.Statistics2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected Statistics2DDBLArrayNode(Node parentNode, Statistics2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copying through this constructor keeps the concrete type, and with it the terminal
        /// checks and overload ids below.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new Statistics2DDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The awaited base call comes first, so the checks run after base propagation has
        /// finished.
        /// </summary>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
           // L0 alone goes to the required check; the nine terminals below are only recommended.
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
                    // The same string is returned by the other three statistics nodes, so all four
                    // share one group.
                    return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics");
                }
            }

            public string OverloadGroupSubId
            {
                get
                {
                    // Type.ToString gives the full name ending in .Statistics2DDBLArrayNode, which
                    // keeps this id distinct inside the shared group.
                    return typeof(Statistics2DDBLArrayNode).ToString();
                }
            }

            public Node OriginalNode { get; set; }
    }
}
