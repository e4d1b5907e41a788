/*
 * Turns the same-named source-model node into a compiler node by passing its Target to
 * BaseAnalysisNode, and clones itself through a protected copy constructor. Type propagation
 * awaits the base pass and then tests eight terminals by name: L0 with the required check and the
 * rest with the recommended one. Its overload-group string is shared with three other lowpass
 * classes in this folder, and each of them uses its own full type name as the sub-id.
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
    internal class ButterworthLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Full qualification is needed because the bare name inside this namespace means this
        /// class. Only Target is forwarded, so a null viMethodCall throws before the base runs.
        /// </summary>
        public ButterworthLowpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        
        protected ButterworthLowpassFilter2DDBLArrayNode(Node parentNode, ButterworthLowpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Each copy is created as this exact type by the protected constructor, which does not
            // set OriginalNode.
            return new ButterworthLowpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }
        
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks follow the awaited base pass and are skipped if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // B0 is checked here, unlike in the multiple- and single-channel lowpass classes,
            // which stop at R4. Renaming a terminal requires updating its string here.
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
                // Identical to the group string of ButterworthLowpassFilterDBLArrayNode,
                // ButterworthLowpassFilterMultipleChannelNode and
                // ButterworthLowpassFilterSingleChannelNode, so all four report one group.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Lowpass Filter");
            }
        }
        
        public string OverloadGroupSubId
        {
            get
            {
                // Evaluates to
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthLowpassFilter2DDBLArrayNode.
                return typeof(ButterworthLowpassFilter2DDBLArrayNode).ToString();
            }
        }
        
        public Node OriginalNode { get; set; }
    }
}
