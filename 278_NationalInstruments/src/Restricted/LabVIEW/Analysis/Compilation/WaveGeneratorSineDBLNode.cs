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
    internal class WaveGeneratorSineDBLNode : BaseAnalysisNode
    {
        /// <summary>
        /// CreateDfirFunctionalityFromDeclaration will pick the appropriate constructor below because
        /// the NodeImplementationData's constructor is of type which implements BaseAnalysisNode's 
        /// required contractor types.
        /// </summary>
        public WaveGeneratorSineDBLNode(AnalysisSourceModel.WaveGeneratorSineDBLNode viMethodCall, DFIR.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// This is a partially-defined copy constructor that calls into BaseAnalysis's copy constructor.
        /// It is protected because the derived class must supply the remaining arguments.
        /// </summary>
        protected WaveGeneratorSineDBLNode(Node parentNode, WaveGeneratorSineDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// DFIR's new way of doing copy-paste.  Called into by DFDS in the DFIR-to-DFDS conversion.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy is built through the protected copy constructor so that the base copy logic
            // in BaseAnalysisNode carries over state; returning this node or a fresh node from the
            // public constructor would lose that copy information.
            return new WaveGeneratorSineDBLNode(newParentNode, this, copyInfo);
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
            // Base propagation must finish before the terminal checks run, so each check sees the
            // terminals as they stand after types have been propagated.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // Each call flags its terminal only when it is left unwired; the checks are
            // independent, so their order changes nothing but the order of the flags.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            // Terminal names must match those the node's terminal info declares; a name that is
            // not declared is not covered by these checks.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            // This list is specific to the sine node; the square node adds L3, so lists should not
            // be copied between generator nodes without checking their terminals.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
