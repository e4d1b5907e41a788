/*
 * Wraps the same-named source-model node as a compiler node. The public constructor passes that
 * node's Target to BaseAnalysisNode, and CopyNodeInto clones this node through the protected copy
 * constructor. Type propagation first awaits the base pass and then checks eight named terminals
 * for connections. Its overload-group string is the same one ButterworthHighpassFilterDBLArrayNode
 * returns, and the full type name tells the two classes apart.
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
    internal class ButterworthHighpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The parameter type is written fully qualified because, inside this namespace, the simple
        /// name resolves to this class. Only Target is handed to the base, so a null viMethodCall
        /// throws before the base constructor runs.
        /// </summary>
        public ButterworthHighpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        
        protected ButterworthHighpassFilter2DDBLArrayNode(Node parentNode, ButterworthHighpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns a copy of this exact type, built from this instance by the copy constructor,
            // which adds no state of its own and does not set OriginalNode.
            return new ButterworthHighpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }
        
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The connection checks below run only after the base pass completes; if it throws,
            // none of them run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // L0 is the only terminal sent to the required test, and the other seven use the
            // recommended one. Each terminal is found by its string name, so renaming a terminal
            // means changing its string here too.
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
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Highpass Filter");
            }
        }
        
        public string OverloadGroupSubId
        {
            get
            {
                // Yields the namespace-qualified name,
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthHighpassFilter2DDBLArrayNode,
                // so renaming or moving the class changes this id.
                return typeof(ButterworthHighpassFilter2DDBLArrayNode).ToString();
            }
        }
        
        public Node OriginalNode { get; set; }
    }
}
