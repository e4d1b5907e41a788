/*
 * Builds and copies the dataflow graph node for the double-precision overload of the
 * constant-to-variable resample analysis call. It is created from the source-model node's Target
 * and duplicated through CopyNodeInto and the protected constructor. DoTypePropagationAsync runs
 * base propagation and then tests nine terminals, L0 required and eight recommended. Unlike the
 * constant-to-constant nodes, it tests neither L2 nor L3. Its overload group string is used by no
 * other class here.
 */
using System;
using NationalInstruments.Core;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class ResampleConstantToVariableDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// If viMethodCall is null, reading Target throws before the base constructor runs.
        /// </summary>
        public ResampleConstantToVariableDBLNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ResampleConstantToVariableDBLNode(Node parentNode, ResampleConstantToVariableDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) 
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies stay of this class, so they keep its nine-terminal check.
            return new ResampleConstantToVariableDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor,
            NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The terminal tests run only after the awaited base propagation has completed without
            // error.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The set is L0, L1, L4, T0, R0, R1, R4, B0 and B1. L2 and L3 are not tested here,
            // unlike in every constant-to-constant variant.
            this.GetTerminalByName("L0").TestRequiredTerminalConnected();
            this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B1").TestRecommendedTerminalConnected();
        }

        public string OverloadGroup
        {
            // This group name differs from both constant-to-constant group names.
            get { return "NI:Analysis:Signal Processing:Resample Constant to Variable".NotLocalized(); }
        }

        public string OverloadGroupSubId
        {
            // The namespace-qualified type name serves as the sub-id within this group.
            get { return typeof(ResampleConstantToVariableDBLNode).ToString(); }
        }

        public Node OriginalNode { get; set; }
    }
}
