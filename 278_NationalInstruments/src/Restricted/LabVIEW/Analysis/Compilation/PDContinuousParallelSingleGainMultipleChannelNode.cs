/*
 * Compile-time analysis node for the PD Parallel call that takes a single gain and multiple
 * channels. It is created from the source call's target and can be copied under a new parent as
 * the same type. Its type propagation awaits the base step and then tests twelve named terminals
 * for connection. It reports the shared PD Parallel group key for overload listing, its full type
 * name as the sub id, and an assignable original node.
 */
using System;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class PDContinuousParallelSingleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source call only contributes its Target here; the parent and terminal info go
        /// straight through to the base constructor.
        /// </summary>
        public PDContinuousParallelSingleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PDContinuousParallelSingleGainMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {

        }

        protected PDContinuousParallelSingleGainMultipleChannelNode(Node parentNode, PDContinuousParallelSingleGainMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Goes through the protected copy constructor so that the copy is again this exact
            // type, with the same checks and overload values as this node.
            return new PDContinuousParallelSingleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Implement this CAS method for type propagation.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base propagation first puts every terminal check after it, and if the
            // base throws, the checks never run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // As in the other PD and PID nodes, L0, L1, L2 and B0 use the required check and the
            // other eight terminals use the recommended one.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        }

        #region IOverloadGroup Members
        /// <summary>
        /// Return the overload group to listed under
        /// </summary>
        public string OverloadGroup
        {
            // This key is shared with the other two PD Parallel nodes, so it cannot identify this
            // node on its own without the sub id.
            get { return LocalizationHelpers.NotLocalized("NI:Control:PID:PD:Parallel"); }
        }

        /// <summary>
        /// Returns the overload group sub id
        /// </summary>
        public string OverloadGroupSubId
        {
            // The namespace-qualified type name keeps this sub id distinct within the shared PD
            // Parallel group.
            get { return typeof(PDContinuousParallelSingleGainMultipleChannelNode).ToString(); }
        }

        /// <summary>
        /// If this node is a copy of an OverloadGroup source node, this will contain the original node.
        /// </summary>
        public Node OriginalNode
        {
            // Auto-property with no added logic; it reads null until it is assigned.
            get;
            set;
        }
        #endregion
    }
}
