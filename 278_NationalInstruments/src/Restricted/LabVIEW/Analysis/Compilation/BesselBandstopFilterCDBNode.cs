/*
 * Models the Bessel bandstop filter CDB call as a node in the compiler's dataflow graph and checks
 * its wiring when types are propagated. Its public constructor casts the source-model node to
 * MethodCall and forwards that call's Target, the parent node and terminal info to
 * BaseAnalysisNode. CopyNodeInto reproduces the node with the protected copy constructor during
 * graph copies. DoTypePropagationAsync finishes the base propagation before testing connections,
 * and the IOverloadGroup members place the node in the Bessel Bandstop Filter group under its full
 * type name.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// The compilation node for Berssel Bandstop Filter CDB.
    /// </summary>
    internal class BesselBandstopFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of a compilation node for the bessel bandstop filter cdb node.
        /// </summary>
        public BesselBandstopFilterCDBNode(NationalInstruments.Analysis.SourceModel.BesselBandstopFilterCDBNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
                    base(((NationalInstruments.SourceModel.MethodCall)viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="parentNode">Node containing this one.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Node copy information.</param>
        protected BesselBandstopFilterCDBNode(Node parentNode, BesselBandstopFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
                    base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        /// <summary>
        /// Reconstructing through the protected constructor keeps the copy as this class, so it
        /// keeps these terminal checks and overload values.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BesselBandstopFilterCDBNode(newParentNode, this, copyInfo);
        }
        #endregion

        #region Type Propagation
        /// <summary>
        /// L0 is tested as required; L1 to L4, T0, R0, R4 and B0 are tested as recommended, checked
        /// in this order with L4 before T0 and B0 last.
        /// </summary>
        public override async Task DoTypePropagationAsync(
           Node node,
           NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor,
           CompileCancellationToken cancellationToken)
        {
            // The base propagation runs to completion before any terminal connection is tested.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }
        #endregion

        #region IOverloadGroup
        public string OverloadGroup
        {
            // Identical to the key the other bandstop nodes in this set return, so all share one
            // overload group.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Bessel Bandstop Filter"); }
        }

        public string OverloadGroupSubId
        {
            // Evaluates to
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandstopFilterCDBNode;
            // with typeof the value stays this class's name in any subclass.
            get { return typeof(BesselBandstopFilterCDBNode).ToString(); }
        }

        /// <summary>
        /// No code in this class assigns or reads it; its value comes only from the public setter.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
