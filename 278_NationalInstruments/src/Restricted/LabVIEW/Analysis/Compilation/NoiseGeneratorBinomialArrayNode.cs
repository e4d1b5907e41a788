/*
 * Turns the source-model NoiseGeneratorBinomialArrayNode into a compiler node whose type
 * propagation adds recommended-connection checks. The public constructor builds it from the source
 * node's Target, and CopyNodeInto uses the protected copy constructor to clone it under a new
 * parent. DoTypePropagationAsync awaits the base pass, then looks up eight terminals by name and
 * passes each one to SemanticAnalysisTools.TestRecommendedTerminalConnected.
 */
#pragma warning disable 436
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using SourceModel = NationalInstruments.Analysis.SourceModel;
using Microsoft.CSharp;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    [ComVisible(false)]
    internal class NoiseGeneratorBinomialArrayNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only the source node's Target goes to the base constructor, and this class does not keep
        /// the source node itself.
        /// </summary>
        public NoiseGeneratorBinomialArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorBinomialArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorBinomialArrayNode(Node parentNode, NoiseGeneratorBinomialArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this concrete type means the copy still runs these terminal checks.
            return new NoiseGeneratorBinomialArrayNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks start only after the base pass has completed. The node argument is used
            // only here, and the terminals below are looked up on this instance.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The eight names are L0, L1, L3, L4, T0, R0, R4 and B1. They are written out here
            // rather than read from terminalInfo.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
