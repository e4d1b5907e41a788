/*
 * Represents the complex-double-array overload of the Chebyshev highpass filter as a dataflow
 * graph node, constructed from the matching source-model node by passing its Target to the base.
 * Type propagation defers to the base class, then requires terminal L0 and checks eight other
 * terminals as recommended. The IOverloadGroup members give the shared highpass group string plus
 * a sub-id built from this type's full name, which keeps this overload distinct within that group.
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
    /// The body matches the other highpass node classes shown alongside except for the type name,
    /// so terminal or group changes usually need repeating in each of them.
    /// </summary>
    internal class ChebyshevHighpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction
        //**********************************************************************
        // Construction
        //**********************************************************************

        /// <summary>
        /// Post-Load constructor
        /// </summary>
        public ChebyshevHighpassFilterCDBArrayNode(
            NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterCDBArrayNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy CopyNodeInto for all BaseNodes
        /// </summary>
        protected ChebyshevHighpassFilterCDBArrayNode(Node parentNode, ChebyshevHighpassFilterCDBArrayNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Overriding the copy hook keeps copies of this node of this concrete type, carrying the
        /// same terminal checks and overload ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Passes this node as nodeToCopy so the base copy constructor can take its state into
            // the new node under the new parent.
            return new ChebyshevHighpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************************************
        // Semantic Analysis
        //**********************************************************************

        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before any terminal check, so the checks see its
            // finished result and are skipped if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            // Each lookup uses a string literal that the C# compiler cannot match against the
            // terminal info, so a misspelt name is not caught at build time.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // The lowpass nodes shown alongside skip this B0 check and keep only B1.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            // Eight terminals get the recommended check in total; L0 alone gets the required one.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        #region IOverloadGroup
        /// <summary>
        /// This exact group string is returned by each of the five highpass classes shown here.
        /// </summary>
        public string OverloadGroup => @"NI:Analysis:Signal Processing:Chebyshev Highpass Filter".NotLocalized();
        /// <summary>
        /// Type.ToString returns the full name including the namespace, so moving or renaming the
        /// class changes this sub-id.
        /// </summary>
        public string OverloadGroupSubId => typeof(ChebyshevHighpassFilterCDBArrayNode).ToString();
        /// <summary>
        /// Has no initial value, so it stays null until something outside this class assigns it.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
