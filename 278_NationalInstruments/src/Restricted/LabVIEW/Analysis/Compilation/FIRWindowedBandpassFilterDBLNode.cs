/*
 * Builds a compiler dataflow node for the DBL variant of the FIR windowed bandpass filter analysis
 * call, using the Target of the source-model call as its target. CopyNodeInto pairs with the
 * protected constructor so copies of the graph keep this concrete type. During type propagation
 * the base work is awaited before the terminal tests, which require L0 and recommend ten more.
 * Overload membership comes from a group string shared with the sibling bandpass nodes, with the
 * type's full name as the distinguishing sub-id.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class FIRWindowedBandpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// The as cast gives null for an object that is not a MethodCall, and then the Target
        /// access throws a NullReferenceException before base construction.
        /// </summary>
        public FIRWindowedBandpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Node(Node, Node, NodeCopyInfo)"/>
        /// </summary>
        protected FIRWindowedBandpassFilterDBLNode(Node parentNode, FIRWindowedBandpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Node.CopyNodeInto(Node, NodeCopyInfo)"/>
        /// </summary>
        /// <param name="newParentNode">The new node into which we are copying ourselves.</param>
        /// <param name="copyInfo">Information about the current copy operation.
        /// This object may be modified.</param>
        /// <returns>A copy of ourselves.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The protected copy constructor is only reached from here, and using it keeps the
            // copied node an instance of this class.
            return new FIRWindowedBandpassFilterDBLNode(newParentNode, this, copyInfo);
        }


        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // These tests follow the awaited base call; L0 gets the required check, while L1 to
            // L4, T0 to T2, R0, R4 and B0 get the recommended one.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
 
        }

        public string OverloadGroup
        {
            get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter"); }
        }

        public string OverloadGroupSubId
        {
            // Gives the full type name, so renaming the class or its namespace changes the sub-id
            // that separates it from the other bandpass overloads.
            get { return typeof(FIRWindowedBandpassFilterDBLNode).ToString(); }
        }

        /// <summary>
        /// Nothing in this class assigns it, so it is null on new nodes and on copies alike.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }


    } //FIRWindowedBandpassFilterDBLNode
} //NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
