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
    internal class WaveGeneratorSawtoothDBLNode : BaseAnalysisNode
    {
        /// <summary>
        /// CreateDfirFunctionalityFromDeclaration will pick the appropriate constructor below because
        /// the NodeImplementationData's constructor is of type which implements BaseAnalysisNode's 
        /// required contractor types.
        /// </summary>
        public WaveGeneratorSawtoothDBLNode(AnalysisSourceModel.WaveGeneratorSawtoothDBLNode viMethodCall, DFIR.Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// This is a partially-defined copy constructor that calls into BaseAnalysis's copy constructor.
        /// It is protected because the derived class must supply the remaining arguments.
        /// </summary>
        protected WaveGeneratorSawtoothDBLNode(Node parentNode, WaveGeneratorSawtoothDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// DFIR's new way of doing copy-paste.  Called into by DFDS in the DFIR-to-DFDS conversion.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy goes through the protected copy constructor so the base copy logic keeps
            // the node's state under the new parent.
            return new WaveGeneratorSawtoothDBLNode(newParentNode, this, copyInfo);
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
            // Base propagation must finish before the terminal checks, which rely on the terminals
            // as they stand after propagation.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Each check only flags an unwired terminal and does not stop the rest, so the order
            // of calls affects only the order of flags.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            // The checked set matches the sine and triangle nodes; names must match the terminals
            // this node declares, or that terminal goes unchecked.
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
