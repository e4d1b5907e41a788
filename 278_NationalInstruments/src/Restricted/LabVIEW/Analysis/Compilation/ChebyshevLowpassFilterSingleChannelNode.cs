/*
 * Represents the single-channel overload of the Chebyshev lowpass filter as a compiler dataflow
 * node, built from the same-named source-model node whose Target goes to the base. After awaiting
 * base type propagation it checks L0 as required and seven further terminals as recommended, with
 * no B0 check. Its IOverloadGroup members return the lowpass group string shared with the
 * multiple-channel node and a sub-id taken from its own type.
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
    /// Has the same body as the multiple-channel lowpass node shown alongside except for the type
    /// name, so changes here usually belong there as well.
    /// </summary>
    internal class ChebyshevLowpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction
        //**********************************************************************
        // Construction
        //**********************************************************************

        /// <summary>
        /// Post-Load constructor
        /// </summary>
        public ChebyshevLowpassFilterSingleChannelNode(
            NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterSingleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy CopyNodeInto for all BaseNodes
        /// </summary>
        protected ChebyshevLowpassFilterSingleChannelNode(Node parentNode, ChebyshevLowpassFilterSingleChannelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies are built with the protected copy constructor so that they keep this concrete
        /// type and its checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Passes this node as the source, and copyInfo goes on to the base constructor.
            return new ChebyshevLowpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************************************
        // Semantic Analysis
        //**********************************************************************

        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation runs to completion first; if it throws, none of the terminal
            // checks below run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            // These names are string literals, so the C# compiler does not check them against the
            // terminal info.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // B0 is left out here, as in the multiple-channel node; only the highpass nodes check
            // it.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            // The seventh and last recommended check; L0 is the only terminal that is required.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        #region IOverloadGroup
        /// <summary>
        /// Matches the multiple-channel lowpass node's string and differs from the highpass group.
        /// </summary>
        public string OverloadGroup => @"NI:Analysis:Signal Processing:Chebyshev Lowpass Filter".NotLocalized();
        /// <summary>
        /// Type.ToString gives the full namespace-qualified name, so moving or renaming the class
        /// changes this sub-id.
        /// </summary>
        public string OverloadGroupSubId => typeof(ChebyshevLowpassFilterSingleChannelNode).ToString();
        /// <summary>
        /// Starts as null with no initializer, and nothing in this class sets or reads it.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
