/*
 * Compiler node made from the same-named source-model node: the public constructor passes that
 * node's Target to BaseAnalysisNode, and CopyNodeInto clones it through a protected constructor.
 * Type propagation awaits the base pass and then checks fourteen named terminals, the longest list
 * in this folder. Only L0 goes through the required test. Its overload-group string is used by no
 * other class shown here, and the sub-id is its full type name.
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
    internal class HistogramContinuousDBLArrayMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The type is written fully qualified because the bare name inside this namespace means
        /// this class. Only viMethodCall.Target reaches the base, so a null viMethodCall throws
        /// before the base constructor runs.
        /// </summary>
        public HistogramContinuousDBLArrayMultipleChannelNode(NationalInstruments.Analysis.SourceModel.HistogramContinuousDBLArrayMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        
        protected HistogramContinuousDBLArrayMultipleChannelNode(Node parentNode, HistogramContinuousDBLArrayMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Overriding this keeps copies as this exact type rather than whatever a base copy
            // would build. The copy constructor forwards only to BaseAnalysisNode and does not set
            // OriginalNode.
            return new HistogramContinuousDBLArrayMultipleChannelNode(newParentNode, this, copyInfo);
        }
        
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // All checks below wait for the base pass to finish, and an exception from it skips
            // every one of them.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // L0 is the one required terminal. The other thirteen, L1 to L4, T0, T1, R0 to R4, B0
            // and B2, are all recommended, so their order has no bearing on which test applies.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            // L4, R4 and B2 sit after B0 rather than with their letter groups. Each terminal is
            // still found by its name, so a renamed terminal must have its string changed here.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        
        public string OverloadGroup
        {
            get
            {
                // The group string differs from the Butterworth classes in this folder, so this
                // node is not grouped with them.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics:HistogramContinuous");
            }
        }
        
        public string OverloadGroupSubId
        {
            get
            {
                // Evaluates to
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.HistogramContinuousDBLArrayMultipleChannelNode,
                // which changes if the class is renamed or moved to another namespace.
                return typeof(HistogramContinuousDBLArrayMultipleChannelNode).ToString();
            }
        }
        
        /// <summary>
        /// A plain auto-property; nothing in this class reads or writes it.
        /// </summary>
        public Node OriginalNode { get; set; }
    }
}
