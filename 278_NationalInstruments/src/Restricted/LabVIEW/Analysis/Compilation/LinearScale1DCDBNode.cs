/*
 * Turns a linear-scale analysis call into a Dfir node that can be copied into a new parent. After
 * awaiting base type propagation, it tests L0 as a required terminal and L1, L2, R0, L4 and R4 as
 * recommended. It joins the linear-scale overload group, which it shares with LinearScale2DCDBNode
 * and LinearScaleDBLNode.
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
    internal class LinearScale1DCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Forwards the source-model call's Target to the base. The source-model class is fully
        /// qualified because it shares this simple name.
        /// </summary>
        public LinearScale1DCDBNode(NationalInstruments.Analysis.SourceModel.LinearScale1DCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected LinearScale1DCDBNode(Node parentNode, LinearScale1DCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies as this same type, so the overrides here stay in effect on the clone.
            return new LinearScale1DCDBNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation completes before any terminal test.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Only L0 is required. The same six-terminal check list appears in both other
            // linear-scale nodes.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        /// <summary>
        /// Three linear-scale nodes return this exact string.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Linear Scale");
        /// <summary>
        /// The type name is what tells this overload apart from LinearScale2DCDBNode and
        /// LinearScaleDBLNode.
        /// </summary>
        public string OverloadGroupSubId => typeof(LinearScale1DCDBNode).ToString();
        public Node OriginalNode { get; set; }
        }
} // end namespace
