/*
 * Builds a compiler node from the Target of the same-named source-model node, and CopyNodeInto
 * clones it through a protected constructor that forwards everything to BaseAnalysisNode. Type
 * propagation awaits the base pass, then checks L0 as required and six more terminals as
 * recommended. B0 is left out, exactly as in the multiple-channel class. It reports the shared
 * lowpass overload group, with its full type name as the sub-id.
 */
using System;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class ButterworthLowpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The full namespace is needed because the bare name here resolves to this class. The
        /// source node is not kept, and a null argument throws on reading Target.
        /// </summary>
        public ButterworthLowpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        
        protected ButterworthLowpassFilterSingleChannelNode(Node parentNode, ButterworthLowpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns a copy of this same type; OriginalNode is not assigned by the copy
            // constructor.
            return new ButterworthLowpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }
        
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Skipping this await would let the checks run before the base pass finishes.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // This is the same seven-terminal list as the multiple-channel class. Renaming a
            // terminal means updating its string here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        
        public string OverloadGroup
        {
            get
            {
                // This matches the string returned by the other lowpass classes, placing all four
                // in one group.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Lowpass Filter");
            }
        }
        
        public string OverloadGroupSubId
        {
            get
            {
                // Returns
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthLowpassFilterSingleChannelNode.
                return typeof(ButterworthLowpassFilterSingleChannelNode).ToString();
            }
        }
        
        public Node OriginalNode { get; set; }
    }
}
