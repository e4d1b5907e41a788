/*
 * Represents the double-array overload of the Chebyshev highpass filter as a node in the
 * compiler's dataflow graph, constructed from the matching source-model node whose Target is
 * handed to the base. Type propagation runs the base logic first, then requires terminal L0 and
 * gives eight further terminals the recommended check. It joins the shared highpass overload group
 * through IOverloadGroup, with a sub-id from its own full type name keeping it apart from the
 * other overloads.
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
    /// Its body matches the other highpass node classes shown alongside except for the type name,
    /// so edits to checks or ids usually need making in each of them.
    /// </summary>
    internal class ChebyshevHighpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction
        //**********************************************************************
        // Construction
        //**********************************************************************

        /// <summary>
        /// Post-Load constructor
        /// </summary>
        public ChebyshevHighpassFilterDBLArrayNode(
            NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterDBLArrayNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy CopyNodeInto for all BaseNodes
        /// </summary>
        protected ChebyshevHighpassFilterDBLArrayNode(Node parentNode, ChebyshevHighpassFilterDBLArrayNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This override makes graph copies of the node keep this concrete type and therefore its
        /// terminal checks and overload ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Hands this node to the copy constructor as the source, with copyInfo passed through
            // to the base.
            return new ChebyshevHighpassFilterDBLArrayNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************************************
        // Semantic Analysis
        //**********************************************************************

        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base before the checks orders them after base propagation; an exception
            // from the base stops them running.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            // The string literals are not checked by the C# compiler against the terminal info
            // given at construction.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // Only the highpass nodes check B0; the lowpass nodes shown alongside check B1 but not
            // B0.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            // Ends the list of eight recommended terminals; L0 is the only one required.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        #region IOverloadGroup
        /// <summary>
        /// Each of the five highpass classes shown here returns this same string; the lowpass
        /// classes use another.
        /// </summary>
        public string OverloadGroup => @"NI:Analysis:Signal Processing:Chebyshev Highpass Filter".NotLocalized();
        /// <summary>
        /// Type.ToString gives the namespace-qualified name, so renaming or moving the class alters
        /// the sub-id.
        /// </summary>
        public string OverloadGroupSubId => typeof(ChebyshevHighpassFilterDBLArrayNode).ToString();
        /// <summary>
        /// Null until assigned, since there is no initializer and this class never sets it.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
