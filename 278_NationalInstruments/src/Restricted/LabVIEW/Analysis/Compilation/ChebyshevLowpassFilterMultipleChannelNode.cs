/*
 * Represents the multiple-channel overload of the Chebyshev lowpass filter as a dataflow graph
 * node, constructed from the matching source-model node's Target. Type propagation awaits the base
 * logic, then checks L0 as required and seven other terminals as recommended, one fewer than the
 * highpass nodes because B0 is absent. IOverloadGroup gives it the lowpass group string, shared
 * with the single-channel node, and a sub-id from its own full type name.
 */
using System;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using static NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// This class matches the single-channel lowpass node shown alongside apart from the type name,
    /// so edits to the checks usually need making in both.
    /// </summary>
    internal class ChebyshevLowpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction
        //**********************************************************************
        // Construction
        //**********************************************************************

        /// <summary>
        /// Post-Load constructor
        /// </summary>
        public ChebyshevLowpassFilterMultipleChannelNode(
            NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterMultipleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy CopyNodeInto for all BaseNodes
        /// </summary>
        protected ChebyshevLowpassFilterMultipleChannelNode(Node parentNode, ChebyshevLowpassFilterMultipleChannelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Keeps copies of this node of this concrete type through the protected copy constructor,
        /// so they keep the same checks and ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This node is the copy source and newParentNode becomes the copy's parent.
            return new ChebyshevLowpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************************************
        // Semantic Analysis
        //**********************************************************************

        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The terminal checks wait for base propagation to finish and do not run if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            // The terminal names are string literals that the C# compiler does not check against
            // the terminal info.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // Unlike the highpass nodes, there is no B0 check here; B1 is the only B terminal
            // checked.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            // Closes the seven recommended checks; L0 is the only required terminal.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        #region IOverloadGroup
        /// <summary>
        /// A separate string from the highpass nodes, shared with the single-channel lowpass node.
        /// </summary>
        public string OverloadGroup => @"NI:Analysis:Signal Processing:Chebyshev Lowpass Filter".NotLocalized();
        /// <summary>
        /// Type.ToString produces the namespace-qualified class name, which keeps the multiple- and
        /// single-channel nodes distinct within the shared group.
        /// </summary>
        public string OverloadGroupSubId => typeof(ChebyshevLowpassFilterMultipleChannelNode).ToString();
        /// <summary>
        /// No initializer, so it is null until assigned, and this class never assigns it.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
