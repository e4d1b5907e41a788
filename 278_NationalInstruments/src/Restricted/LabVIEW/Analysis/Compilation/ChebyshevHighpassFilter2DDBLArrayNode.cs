/*
 * Represents the two-dimensional double-array overload of the Chebyshev highpass filter as a node
 * in the compiler's dataflow graph, built from the source-model node of the same name. During type
 * propagation it lets the base class run first, then checks that terminal L0 is wired and that
 * eight more terminals are wired as recommended. Through IOverloadGroup it reports a group string
 * shared with the other highpass overloads and a sub-id taken from its own type name, so the
 * overloads share one group but stay distinct.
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
    /// The other highpass node classes shown alongside have the same terminal list and group
    /// string, so a change to the checks here usually needs the same change in each of them.
    /// </summary>
    internal class ChebyshevHighpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction
        //**********************************************************************
        // Construction
        //**********************************************************************

        /// <summary>
        /// Post-Load constructor
        /// </summary>
        public ChebyshevHighpassFilter2DDBLArrayNode(
            NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilter2DDBLArrayNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy CopyNodeInto for all BaseNodes
        /// </summary>
        protected ChebyshevHighpassFilter2DDBLArrayNode(Node parentNode, ChebyshevHighpassFilter2DDBLArrayNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Builds the copy through the protected copy constructor, so a copied node is again of
        /// this concrete type and keeps its terminal checks and overload ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ChebyshevHighpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************************************
        // Semantic Analysis
        //**********************************************************************

        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base first means the terminal checks run only after base type
            // propagation finishes, and they do not run at all if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            // Terminal names are plain string literals, so the C# compiler does not check them
            // against the terminal info given at construction.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // B0 is checked in the highpass nodes but not in the lowpass nodes shown alongside,
            // which check only B1.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            // R4 is the last of eight terminals given the recommended check; only L0 gets the
            // required check.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        #region IOverloadGroup
        /// <summary>
        /// All five highpass classes shown here return this same string, while the lowpass classes
        /// use a separate string.
        /// </summary>
        public string OverloadGroup => @"NI:Analysis:Signal Processing:Chebyshev Highpass Filter".NotLocalized();
        /// <summary>
        /// Type.ToString gives the namespace-qualified name,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevHighpassFilter2DDBLArrayNode,
        /// so renaming or moving the class changes this id.
        /// </summary>
        public string OverloadGroupSubId => typeof(ChebyshevHighpassFilter2DDBLArrayNode).ToString();
        /// <summary>
        /// Auto-property with no initializer, so it is null until a caller sets it; nothing in this
        /// class reads or writes it.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
