using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using AnalysisSourceModel = NationalInstruments.Analysis.SourceModel;
using DFIR = NationalInstruments.Dfir;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	/// <summary>
	/// DFIR Node Implementation.
	/// </summary>
    internal class WaveGeneratorSquareDBLNode : BaseAnalysisNode
    {
        /// <summary>
        /// CreateDfirFunctionalityFromDeclaration will pick the appropriate constructor below because
        /// the NodeImplementationData's constructor is of type which implements BaseAnalysisNode's 
        /// required contractor types.
        /// </summary>
        public WaveGeneratorSquareDBLNode(AnalysisSourceModel.WaveGeneratorSquareDBLNode viMethodCall, DFIR.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// This is a partially-defined copy constructor that calls into BaseAnalysis's copy constructor.
        /// It is protected because the derived class must supply the remaining arguments.
        /// </summary>
        protected WaveGeneratorSquareDBLNode(Node parentNode, WaveGeneratorSquareDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// DFIR's new way of doing copy-paste.  Called into by DFDS in the DFIR-to-DFDS conversion.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy goes through the protected copy constructor so the base copy logic keeps
            // the node's state; the result is attached to the new parent given here.
            return new WaveGeneratorSquareDBLNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Implementation of static type propagation. After the base propagation, each recommended
        /// terminal of this node is checked for a connection.
        /// </summary>
        /// <param name="typePropagationAccessor">All type information of the FI nodes connected 
        /// to this node.</param>
        /// <param name="cancellationToken">To cancel the type propagation process.</param>
        /// <returns>Task object to support asynchronous processing activity.</returns>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation must complete before the terminal checks, so the checks run against
            // the propagated terminals.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Each check is independent and only flags an unwired terminal, so reordering the
            // calls changes only the order of reported flags.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            // L3 is checked here but not on the sine, triangle or sawtooth nodes; this list
            // follows this node's own terminal set.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            // Names must match the terminals this node declares; a name not declared there is not
            // covered by these checks.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
