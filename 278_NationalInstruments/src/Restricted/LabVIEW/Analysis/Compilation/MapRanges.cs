using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	/// <summary>
	/// Compiler-side node for the single-channel Map Ranges overload. Unlike Normalize Range, it
	/// also recommends L1 and L2.
	/// </summary>
	internal class MapRangesSingleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		#region Constructor(s)
		/// <summary>
		/// Constructs a new instance of the Map Ranges node to terminal node.
		/// </summary>
		/// <param name="viMethodCall">The <see cref="NationalInstruments.Analysis.SourceModel.MapRangesSingleChannelNode"/> instance used to build this node.</param>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="terminalInfo">The terminal info used to construct this node.</param>
		public MapRangesSingleChannelNode(NationalInstruments.Analysis.SourceModel.MapRangesSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Constructs a new instance of the Map Ranges node copying the nodes contents.
		/// </summary>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="nodeToCopy">node to copy properties from <see cref="MapRangesSingleChannelNode"/> instance used to build this node.</param>
		/// <param name="nodeCopyInfo">NodeCopyInfo with CopyScope = Internal (does not copy terminals).</param>
		protected MapRangesSingleChannelNode(Node parentNode, MapRangesSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		#endregion

		/// <summary>
		/// Copies a node into a new location.
		/// </summary>
		/// <param name="newParentNode">New node location.</param>
		/// <param name="copyInfo">Specifies what data should be copied.</param>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy keeps the concrete type, so OverloadGroupSubId stays the same as the source
			// node's.
			return new MapRangesSingleChannelNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// L0 is required. L1, L2 and the R, B and L4/R4 terminals only raise warnings when left
		/// unconnected.
		/// </summary>
		public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation must finish before the connection checks run.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// An unwired L0 is reported as an error.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			// L1 and L2 are recommended here, while the Normalize Range nodes do not check them.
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

		/// <summary>
		/// Name of the Overload Group of this node that is persisted. This is the name of
		/// the Analysis <see cref="NationalInstruments.Analysis.SourceModel.INamedNodeDefinition.CallTarget" /> for the node.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Map Ranges");

		/// <summary>
		/// Name of the Overload Group Subid for this node. This is the namespace
		/// qualified name of the full source model node implementation.
		/// </summary>
		public string OverloadGroupSubId => typeof(MapRangesSingleChannelNode).ToString();

		/// <summary>
		/// Original node to which refers the overload group.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	/// <summary>
	/// Compiler-side node for the multiple-channel Map Ranges overload. It shares the "Map Ranges"
	/// group name with its siblings.
	/// </summary>
	internal class MapRangesMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		#region Constructor(s)
		/// <summary>
		/// Constructs a new instance of the Map Ranges node to terminal node.
		/// </summary>
		/// <param name="viMethodCall">The <see cref="NationalInstruments.Analysis.SourceModel.MapRangesMultipleChannelNode"/> instance used to build this node.</param>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="terminalInfo">The terminal info used to construct this node.</param>
		public MapRangesMultipleChannelNode(NationalInstruments.Analysis.SourceModel.MapRangesMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Constructs a new instance of the Map Ranges node copying the nodes contents.
		/// </summary>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="nodeToCopy">node to copy properties from <see cref="MapRangesMultipleChannelNode"/> instance used to build this node.</param>
		/// <param name="nodeCopyInfo">NodeCopyInfo with CopyScope = Internal (does not copy terminals).</param>
		protected MapRangesMultipleChannelNode(Node parentNode, MapRangesMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		#endregion

		/// <summary>
		/// Copies a node into a new location.
		/// </summary>
		/// <param name="newParentNode">New node location.</param>
		/// <param name="copyInfo">Specifies what data should be copied.</param>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy keeps the concrete type, so OverloadGroupSubId stays the same as the source
			// node's.
			return new MapRangesMultipleChannelNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// The terminal list must match the other Map Ranges variants, L1 and L2 included.
		/// </summary>
		public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation must finish before the connection checks run.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// An unwired L0 is reported as an error.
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

		/// <summary>
		/// Name of the Overload Group of this node that is persisted. This is the name of
		/// the Analysis <see cref="NationalInstruments.Analysis.SourceModel.INamedNodeDefinition.CallTarget" /> for the node.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Map Ranges");

		/// <summary>
		/// Name of the Overload Group Subid for this node. This is the namespace
		/// qualified name of the full source model node implementation.
		/// </summary>
		public string OverloadGroupSubId => typeof(MapRangesMultipleChannelNode).ToString();

		/// <summary>
		/// Original node to which refers the overload group.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	/// <summary>
	/// Compiler-side node for the 1D DBL Map Ranges overload, in the same group as the
	/// channel-based Map Ranges nodes.
	/// </summary>
	internal class MapRanges1DDBLNode : BaseAnalysisNode, IOverloadGroup
	{
		#region Constructor(s)
		/// <summary>
		/// Constructs a new instance of the Map Ranges node to terminal node.
		/// </summary>
		/// <param name="viMethodCall">The <see cref="NationalInstruments.Analysis.SourceModel.MapRanges1DDBLNode"/> instance used to build this node.</param>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="terminalInfo">The terminal info used to construct this node.</param>
		public MapRanges1DDBLNode(NationalInstruments.Analysis.SourceModel.MapRanges1DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Constructs a new instance of the Map Ranges node copying the nodes contents.
		/// </summary>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="nodeToCopy">node to copy properties from <see cref="MapRanges1DDBLNode"/> instance used to build this node.</param>
		/// <param name="nodeCopyInfo">NodeCopyInfo with CopyScope = Internal (does not copy terminals).</param>
		protected MapRanges1DDBLNode(Node parentNode, MapRanges1DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		#endregion

		/// <summary>
		/// Copies a node into a new location.
		/// </summary>
		/// <param name="newParentNode">New node location.</param>
		/// <param name="copyInfo">Specifies what data should be copied.</param>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy keeps the concrete type, so OverloadGroupSubId stays the same as the source
			// node's.
			return new MapRanges1DDBLNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// The checks are identical to the other Map Ranges nodes: L0 is required and the rest are
		/// recommended.
		/// </summary>
		public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation must finish before the connection checks run.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// An unwired L0 is reported as an error.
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

		/// <summary>
		/// Name of the Overload Group of this node that is persisted. This is the name of
		/// the Analysis <see cref="NationalInstruments.Analysis.SourceModel.INamedNodeDefinition.CallTarget" /> for the node.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Map Ranges");

		/// <summary>
		/// Name of the Overload Group Subid for this node. This is the namespace
		/// qualified name of the full source model node implementation.
		/// </summary>
		public string OverloadGroupSubId => typeof(MapRanges1DDBLNode).ToString();

		/// <summary>
		/// Original node to which refers the overload group.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
}
