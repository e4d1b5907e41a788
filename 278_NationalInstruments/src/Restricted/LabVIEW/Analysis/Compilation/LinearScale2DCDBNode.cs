/*
 * Turns a linear-scale analysis call into a Dfir node. It is constructed from the source-model
 * call's Target and cloned as the same type. During type propagation it runs the base pass, then
 * tests L0 as required and L1, L2, R0, L4 and R4 as recommended. It joins the same linear-scale
 * overload group as LinearScale1DCDBNode and LinearScaleDBLNode, separated by type name.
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
    internal class LinearScale2DCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only the Target of the same-named source-model call reaches the base constructor.
        /// </summary>
        public LinearScale2DCDBNode(NationalInstruments.Analysis.SourceModel.LinearScale2DCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected LinearScale2DCDBNode(Node parentNode, LinearScale2DCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The clone is this type rather than a base node, so it carries the checks and
            // overload ids below.
            return new LinearScale2DCDBNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited first, so the terminal tests follow the finished base pass.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the one required terminal. This check set matches the other two linear-scale
            // nodes exactly.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        /// <summary>
        /// This is the shared linear-scale group string.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Linear Scale");
        /// <summary>
        /// This class's full type name distinguishes it within the three-member linear-scale group.
        /// </summary>
        public string OverloadGroupSubId => typeof(LinearScale2DCDBNode).ToString();
        public Node OriginalNode { get; set; }
        }
} // end namespace
