/*
 * Turns a Map Ranges 2D DBL method call from the source model into a compiler node. The public
 * constructor casts the call to MethodCall and passes its Target, the parent node and the terminal
 * info to BaseAnalysisNode. The copy path rebuilds the same class under a new parent. Type
 * propagation runs the base logic first and then checks which terminals are wired. The class also
 * reports an overload group string and a per-class sub-id.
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
    internal class MapRanges2DDBLNode : BaseAnalysisNode,IOverloadGroup
    {
        //Constructor
        public MapRanges2DDBLNode(NationalInstruments.Analysis.SourceModel.MapRanges2DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(((NationalInstruments.SourceModel.MethodCall)viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor, all nodes need one of these
        /// </summary>
        protected MapRanges2DDBLNode(Node parentNode, MapRanges2DDBLNode
            nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// When the graph is copied, this override builds a MapRanges2DDBLNode through the
        /// protected copy constructor. The copy therefore keeps this class's terminal checks and
        /// group identifiers instead of falling back to the base behaviour.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MapRanges2DDBLNode(newParentNode, this, copyInfo);
        }
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before the terminal checks, so those checks run only
            // after it completes. L0 is the only required terminal here; the nine terminals tested
            // after it are only recommended.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Input Validation:
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Map Ranges");
        /// <summary>
        /// Type.ToString yields the namespace-qualified name, for example
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapRanges2DDBLNode. That
        /// keeps the sub-id distinct for each node class.
        /// </summary>
        public string OverloadGroupSubId => typeof(MapRanges2DDBLNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
