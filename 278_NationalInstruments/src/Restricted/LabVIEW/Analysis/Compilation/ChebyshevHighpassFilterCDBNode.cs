/*
 * Represents the complex-double scalar overload of the Chebyshev highpass filter as a compiler
 * dataflow node, built from the same-named source-model node. After awaiting the base type
 * propagation it checks that L0 is connected as required and that eight other terminals are
 * connected as recommended. Its IOverloadGroup members return the highpass group string shared
 * with the sibling overloads and a sub-id from its own type, separating it from them within the
 * group.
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
    /// Apart from the type name this class matches the other highpass nodes shown alongside, so
    /// changes to its checks usually belong in each of them.
    /// </summary>
    internal class ChebyshevHighpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction
        //**********************************************************************
        // Construction
        //**********************************************************************

        /// <summary>
        /// Post-Load constructor
        /// </summary>
        public ChebyshevHighpassFilterCDBNode(
            NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterCDBNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy CopyNodeInto for all BaseNodes
        /// </summary>
        protected ChebyshevHighpassFilterCDBNode(Node parentNode, ChebyshevHighpassFilterCDBNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies go through the protected copy constructor so that the new node stays of this
        /// concrete type with its own checks and ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy is attached to newParentNode rather than to this node's parent.
            return new ChebyshevHighpassFilterCDBNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************************************
        // Semantic Analysis
        //**********************************************************************

        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Terminal checks follow the awaited base call, so they run only once base propagation
            // has completed without throwing.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            // The terminal names are string literals, so a name missing from the construction-time
            // terminal info is not caught by the C# compiler.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // B0 appears only in the highpass checks; the lowpass nodes shown alongside check B1
            // alone.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            // This is the eighth recommended check; L0 is the single required terminal.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        #region IOverloadGroup
        /// <summary>
        /// Shared unchanged with the other four highpass classes shown here; the lowpass classes
        /// return a different string.
        /// </summary>
        public string OverloadGroup => @"NI:Analysis:Signal Processing:Chebyshev Highpass Filter".NotLocalized();
        /// <summary>
        /// Type.ToString yields the namespace-qualified class name, so this id follows any rename
        /// or namespace move.
        /// </summary>
        public string OverloadGroupSubId => typeof(ChebyshevHighpassFilterCDBNode).ToString();
        /// <summary>
        /// Auto-property without an initializer, so it starts as null, and this class never sets
        /// it.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
