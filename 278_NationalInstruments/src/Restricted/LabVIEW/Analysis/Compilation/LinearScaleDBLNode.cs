/*
 * Turns a linear-scale analysis call into a Dfir node. It is built from the source-model call's
 * Target, and CopyNodeInto clones it as the same type. Type propagation awaits the base pass, then
 * tests L0 as required and L1, L2, R0, L4 and R4 as recommended. It belongs to the linear-scale
 * overload group alongside LinearScale1DCDBNode and LinearScale2DCDBNode.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler.SemanticAnalysis;
using Node = NationalInstruments.Dfir.Node;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class LinearScaleDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Forwards viMethodCall.Target to the base. The parameter type is fully qualified since
        /// the source-model class shares this name.
        /// </summary>
        public LinearScaleDBLNode(NationalInstruments.Analysis.SourceModel.LinearScaleDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected LinearScaleDBLNode(Node parentNode, LinearScaleDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Cloning keeps this concrete type, so the terminal checks and overload ids survive
            // the copy.
            return new LinearScaleDBLNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass must complete before the connection tests.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is required and the five others are recommended, the same set as the 1D and 2D
            // linear-scale nodes.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        /// <summary>
        /// The same group string as LinearScale1DCDBNode and LinearScale2DCDBNode.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Linear Scale");
        /// <summary>
        /// The namespace-qualified type name makes this overload's sub-id unique in the
        /// linear-scale group.
        /// </summary>
        public string OverloadGroupSubId => typeof(LinearScaleDBLNode).ToString();
        public Node OriginalNode { get; set; }
        }
} // end namespace
