/*
 * Compiler-side counterpart of the same-named source-model node. It is built from that node's
 * Target and copied through a protected constructor that forwards everything to BaseAnalysisNode.
 * After the base type-propagation pass, it runs one required and seven recommended connection
 * checks on named terminals. It reports the same overload group as
 * ButterworthHighpassFilter2DDBLArrayNode and uses its own full type name as the sub-id.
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
    internal class ButterworthHighpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source-model type is spelled out in full because inside this namespace the bare name
        /// refers to this class. The source node itself is not kept; only its Target reaches the
        /// base, and a null argument throws there.
        /// </summary>
        public ButterworthHighpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        
        protected ButterworthHighpassFilterDBLArrayNode(Node parentNode, ButterworthHighpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Because each concrete class overrides this method, a copy keeps this type.
            // OriginalNode is left unset by the copy constructor.
            return new ButterworthHighpassFilterDBLArrayNode(newParentNode, this, copyInfo);
        }
        
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited before the checks, so they never run if the base pass throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // Only L0 is required here, and L1, L3, L4, T0, R0, R4 and B0 are recommended; L2 is
            // not checked at all. The lookups are by string name and must track any terminal
            // rename.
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
                // Gives
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthHighpassFilterDBLArrayNode,
                // which changes with any rename or namespace move.
                return typeof(ButterworthHighpassFilterDBLArrayNode).ToString();
            }
        }
        
        public Node OriginalNode { get; set; }
    }
}
