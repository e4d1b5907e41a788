/*
 * Compiler node for the same-named source-model node. It is constructed from that node's Target,
 * and CopyNodeInto clones it through a protected constructor that forwards everything to
 * BaseAnalysisNode. Once the awaited base type propagation finishes, it tests L0 as required and
 * seven more terminals as recommended. It joins the lowpass overload group together with three
 * other classes in this folder, and each of them is told apart by its full type name.
 */
using System;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using Node = NationalInstruments.Dfir.Node;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class ButterworthLowpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Written with the full namespace because the bare name here denotes this class. The
        /// source node is dropped after its Target is read, and a null argument throws at that
        /// read.
        /// </summary>
        public ButterworthLowpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        
        protected ButterworthLowpassFilterDBLArrayNode(Node parentNode, ButterworthLowpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Overridden so a copied node stays this type; the copy constructor leaves
            // OriginalNode unset.
            return new ButterworthLowpassFilterDBLArrayNode(newParentNode, this, copyInfo);
        }
        
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // If the base pass throws, the checks below are skipped.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // This list matches the 2D lowpass class, including B0; the channel variants omit B0.
            // Each lookup is by name, so the strings must follow any terminal rename.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }
        
        public string OverloadGroup
        {
            get
            {
                // Shared verbatim with the other three lowpass classes in this folder.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Lowpass Filter");
            }
        }
        
        public string OverloadGroupSubId
        {
            get
            {
                // Returns
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthLowpassFilterDBLArrayNode,
                // which is the only value distinguishing it within that shared group.
                return typeof(ButterworthLowpassFilterDBLArrayNode).ToString();
            }
        }
        
        public Node OriginalNode { get; set; }
    }
}
