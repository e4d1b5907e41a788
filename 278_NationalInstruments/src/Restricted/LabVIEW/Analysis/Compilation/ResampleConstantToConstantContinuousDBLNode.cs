/*
 * Compiles the DBL form of the constant-to-constant continuous resample call into a compiler node
 * derived from BaseAnalysisNode. Construction casts the source-model call to MethodCall and passes
 * its Target, with the parent and terminal info, to the base class. CopyNodeInto clones the node
 * through the protected copy constructor. Type propagation awaits the base step before checking
 * the wiring of eleven terminals by name. The IOverloadGroup members give a shared group string
 * and a class-specific sub-id.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class ResampleConstantToConstantContinuousDBLNode : BaseAnalysisNode,IOverloadGroup
    {
        //Constructor
        public ResampleConstantToConstantContinuousDBLNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(((NationalInstruments.SourceModel.MethodCall)viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor, all nodes need one of these
        /// </summary>
        protected ResampleConstantToConstantContinuousDBLNode(Node parentNode, ResampleConstantToConstantContinuousDBLNode
            nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returning a new instance of this class, not of a base type, keeps the copy's validation
        /// list and overload members the same as the node being copied.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ResampleConstantToConstantContinuousDBLNode(newParentNode, this, copyInfo);
        }
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base type propagation must finish before any terminal is inspected, because the
            // checks only start after the await resumes.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Input Validation:
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // L0 was tested as required just above. These ten checks on L1 through B1 are only
            // recommended and match the 2D DBL node's list exactly.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }

        /// <summary>
        /// This group string is identical to the one used by the 2D DBL and SingleChannelNew
        /// resample nodes.
        /// </summary>
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous");
        /// <summary>
        /// For this node the sub-id is
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousDBLNode,
        /// which distinguishes it within the shared group.
        /// </summary>
        public string OverloadGroupSubId => typeof(ResampleConstantToConstantContinuousDBLNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
