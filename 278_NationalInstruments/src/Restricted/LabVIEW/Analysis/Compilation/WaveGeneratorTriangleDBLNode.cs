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
    internal class WaveGeneratorTriangleDBLNode : BaseAnalysisNode
    {
        /// <summary>
        /// CreateDfirFunctionalityFromDeclaration will pick the appropriate constructor below because
        /// the NodeImplementationData's constructor is of type which implements BaseAnalysisNode's 
        /// required contractor types.
        /// </summary>
        public WaveGeneratorTriangleDBLNode(AnalysisSourceModel.WaveGeneratorTriangleDBLNode viMethodCall, DFIR.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// This is a partially-defined copy constructor that calls into BaseAnalysis's copy constructor.
        /// It is protected because the derived class must supply the remaining arguments.
        /// </summary>
        protected WaveGeneratorTriangleDBLNode(Node parentNode, WaveGeneratorTriangleDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// DFIR's new way of doing copy-paste.  Called into by DFDS in the DFIR-to-DFDS conversion.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy goes through the protected copy constructor so the base copy logic in
            // BaseAnalysisNode carries over the node's state to the new parent.
            return new WaveGeneratorTriangleDBLNode(newParentNode, this, copyInfo);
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
            // Base propagation runs first so the connection checks below see terminals after types
            // have been propagated.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Each call flags its terminal only if it is unwired; the calls do not depend on one
            // another, so their order only sets the order of flags.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            // This list carries no L3, matching the sine and sawtooth nodes; names must match the
            // terminals this node declares.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
