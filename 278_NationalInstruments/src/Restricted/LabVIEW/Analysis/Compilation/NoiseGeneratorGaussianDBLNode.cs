/*
 * Compiler node for the Gaussian noise generator. It is built from a source-model call's Target
 * and copies itself as the same type. Once base type propagation finishes, it passes seven named
 * terminals to SemanticAnalysisTools.TestRecommendedTerminalConnected.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
#pragma warning disable 618
    internal class NoiseGeneratorGaussianDBLNode:BaseAnalysisNode
    {
        /// <summary>
        /// The parameter type is fully qualified because the bare class name resolves to this class
        /// inside this namespace. Only the call's Target reaches the base, and a null argument
        /// throws when Target is read.
        /// </summary>
        public NoiseGeneratorGaussianDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorGaussianDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo){}
        protected NoiseGeneratorGaussianDBLNode(Node parentNode, NoiseGeneratorGaussianDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
                : base(parentNode, nodeToCopy, nodeCopyInfo) { }
        /// <summary>
        /// Returning this concrete type keeps the override below on copied nodes; a base-typed copy
        /// would lose the terminal checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorGaussianDBLNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // This is awaited first, so the checks run only after base propagation completes and
            // are skipped if it throws. The cancellation token goes to this call alone.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The seven terminals checked here are L0, L3, T0, T1, R0, L4 and R4.
            SemanticAnalysisTools.TestRecommendedTerminalConnected (GetTerminalByName ("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R4"));
        }
    }
#pragma warning restore 618
}
