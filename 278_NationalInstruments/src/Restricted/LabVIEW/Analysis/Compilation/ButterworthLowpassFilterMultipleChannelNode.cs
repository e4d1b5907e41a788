/*
 * Compiler node created from the same-named source-model node's Target and cloned through a
 * protected constructor that forwards everything to BaseAnalysisNode. After awaiting the base
 * type-propagation pass, it checks seven named terminals, treating L0 as required. Unlike the two
 * DBL-array lowpass classes, it does not check B0. It shares the lowpass overload group string and
 * is identified within that group by its full type name.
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
    internal class ButterworthLowpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Fully qualified because the bare name inside this namespace is this class. Only Target
        /// goes to the base, so a null viMethodCall throws first.
        /// </summary>
        public ButterworthLowpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        
        protected ButterworthLowpassFilterMultipleChannelNode(Node parentNode, ButterworthLowpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies keep this concrete type; the copy constructor does not set OriginalNode.
            return new ButterworthLowpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }
        
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks run only once the base pass completes without throwing.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // L0 is required, and L1, L3, L4, T0, R0 and R4 are recommended; L2 and B0 go
            // unchecked. The terminal names are matched as strings.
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
                // The same string is used by the other three lowpass classes, so all four fall in
                // one group.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Lowpass Filter");
            }
        }
        
        public string OverloadGroupSubId
        {
            get
            {
                // Produces
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthLowpassFilterMultipleChannelNode,
                // which changes on any rename or namespace move.
                return typeof(ButterworthLowpassFilterMultipleChannelNode).ToString();
            }
        }
        
        public Node OriginalNode { get; set; }
    }
}
