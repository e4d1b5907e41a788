/*
 * Compile-time analysis node for the source-model call of the same name. It is built from that
 * call's target, can be copied into a new parent, and during type propagation awaits the base
 * propagation before checking twelve named terminals for connection. Through IOverloadGroup it
 * reports a fixed group key, a sub id taken from its own type name, and a settable reference to an
 * original node.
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
    internal class PDContinuousAcademicSingleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only the source call's Target is handed to the base constructor, together with the
        /// parent and terminal info; this class keeps no reference to the call object itself.
        /// </summary>
        public PDContinuousAcademicSingleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PDContinuousAcademicSingleGainMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {

        }

        protected PDContinuousAcademicSingleGainMultipleChannelNode(Node parentNode, PDContinuousAcademicSingleGainMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {

        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Builds the copy through the protected copy constructor, so the result is again this
            // exact type and keeps this class's terminal checks and overload values.
            return new PDContinuousAcademicSingleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Implement this CAS method for type propagation.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited first, so the checks below run only after it
            // completes; if it throws, none of them run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0, L1, L2 and B0 get the required check, while L3, T0, T1, R0, R1, R2, B1 and T2
            // get the recommended one, so the calls follow the terminal order rather than being
            // grouped by kind of check.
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
            // The key is a fixed string that is wrapped as not localized and so is kept exactly as
            // written.
            get { return LocalizationHelpers.NotLocalized("NI:Control:PID:PD:Academic"); }
        }

        /// <summary>
        /// Returns the overload group sub id
        /// </summary>
        public string OverloadGroupSubId
        {
            // Type.ToString returns the full type name including its namespace, so the value is
            // specific to this class and changes if the class is renamed or moved.
            get { return typeof(PDContinuousAcademicSingleGainMultipleChannelNode).ToString(); }
        }

        /// <summary>
        /// If this node is a copy of an OverloadGroup source node, this will contain the original node.
        /// </summary>
        public Node OriginalNode
        {
            // This is a plain auto-property with no logic of its own, and it stays null until
            // something assigns it.
            get;
            set;
        }
        #endregion
    }
}
