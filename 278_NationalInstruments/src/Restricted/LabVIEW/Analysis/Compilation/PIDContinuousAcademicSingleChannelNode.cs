/*
 * Compile-time analysis node for the single-channel PID Academic call. The public constructor
 * takes the source call's target, and copying produces the same type under a new parent. Type
 * propagation waits for the base step and then tests twelve named terminals for connection. For
 * overload listing it reports the PID Academic key, which it shares with the multiple-gain
 * multiple-channel node, and uses its full type name as the sub id.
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
    internal class PIDContinuousAcademicSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base constructor receives only the source call's Target along with the parent and
        /// terminal info; the call object is not stored.
        /// </summary>
        public PIDContinuousAcademicSingleChannelNode(NationalInstruments.Analysis.SourceModel.PIDContinuousAcademicSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {

        }

        protected PIDContinuousAcademicSingleChannelNode(Node parentNode, PIDContinuousAcademicSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // By returning this exact type through the protected copy constructor, the copy keeps
            // the checks and overload values defined here.
            return new PIDContinuousAcademicSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Implement this CAS method for type propagation.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before any terminal is tested, and if it throws, no
            // terminal check runs.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Required checks apply to L0, L1, L2 and B0 only; the other eight terminal names get
            // the recommended check, and the calls run in the order the terminals are listed.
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
            // This key is shared with the multiple-gain multiple-channel PID Academic node, so the
            // sub id below is needed to tell the two apart.
            get { return LocalizationHelpers.NotLocalized("NI:Control:PID:PID:Academic"); }
        }

        /// <summary>
        /// Returns the overload group sub id
        /// </summary>
        public string OverloadGroupSubId
        {
            // The full, namespace-qualified type name makes this id unique among the nodes that
            // share the PID Academic key.
            get { return typeof(PIDContinuousAcademicSingleChannelNode).ToString(); }
        }

        /// <summary>
        /// If this node is a copy of an OverloadGroup source node, this will contain the original node.
        /// </summary>
        public Node OriginalNode
        {
            // This auto-property has no backing logic and stays null until something sets it.
            get;
            set;
        }
        #endregion
    }
}
