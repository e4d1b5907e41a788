/*
 * Represents the scalar double overload of the Chebyshev highpass filter as a compiler dataflow
 * node, created from the same-named source-model node by passing its Target to the base. During
 * type propagation it awaits the base logic, then checks L0 as a required terminal and eight
 * others as recommended. Through IOverloadGroup it returns the highpass group string shared with
 * its sibling overloads and a sub-id from its own type name.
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
    /// Identical to the other highpass node classes shown alongside except for the type name, so
    /// any change to the checks here usually needs repeating in each.
    /// </summary>
    internal class ChebyshevHighpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction
        //**********************************************************************
        // Construction
        //**********************************************************************

        /// <summary>
        /// Post-Load constructor
        /// </summary>
        public ChebyshevHighpassFilterDBLNode(
            NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterDBLNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy CopyNodeInto for all BaseNodes
        /// </summary>
        protected ChebyshevHighpassFilterDBLNode(Node parentNode, ChebyshevHighpassFilterDBLNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Uses the protected copy constructor so that copies are of this concrete type, with its
        /// terminal checks and overload ids.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new node is given newParentNode as its parent, and this node serves as the copy
            // source.
            return new ChebyshevHighpassFilterDBLNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************************************
        // Semantic Analysis
        //**********************************************************************

        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks come after the awaited base call and are skipped if that call throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            // Names are string literals, so a typo is not caught by the C# compiler.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // B0 is part of the highpass checks only; the lowpass nodes shown alongside check B1
            // without B0.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            // This is the last of eight recommended checks, with L0 the single required terminal.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        #region IOverloadGroup
        /// <summary>
        /// The same group string is returned by all five highpass classes shown here.
        /// </summary>
        public string OverloadGroup => @"NI:Analysis:Signal Processing:Chebyshev Highpass Filter".NotLocalized();
        /// <summary>
        /// Type.ToString returns the full namespace-qualified class name, so this id changes if the
        /// class is renamed or moved.
        /// </summary>
        public string OverloadGroupSubId => typeof(ChebyshevHighpassFilterDBLNode).ToString();
        /// <summary>
        /// Starts as null because it has no initializer, and nothing in this class assigns it.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
