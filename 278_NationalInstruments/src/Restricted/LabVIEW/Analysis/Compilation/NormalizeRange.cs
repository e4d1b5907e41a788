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
	/// Compiler-side node for the single-channel Normalize Range overload. It shares its overload
	/// group name with the other Normalize Range variants in this file, and only OverloadGroupSubId
	/// tells them apart.
	/// </summary>
	internal class NormalizeRangeSingleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		#region Constructor(s)
		/// <summary>
		/// Constructs a new instance of the Normalize Range node to terminal node.
		/// </summary>
		/// <param name="viMethodCall">The <see cref="NationalInstruments.Analysis.SourceModel.NormalizeRangeSingleChannelNode"/> instance used to build this node.</param>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="terminalInfo">The terminal info used to construct this node.</param>
		public NormalizeRangeSingleChannelNode(NationalInstruments.Analysis.SourceModel.NormalizeRangeSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Constructs a new instance of the Normalize Range node copying the nodes contents.
		/// </summary>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="nodeToCopy">node to copy properties from <see cref="NormalizeRangeSingleChannelNode"/> instance used to build this node.</param>
		/// <param name="nodeCopyInfo">NodeCopyInfo with CopyScope = Internal (does not copy terminals).</param>
		protected NormalizeRangeSingleChannelNode(Node parentNode, NormalizeRangeSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
			// Uses the protected copy constructor so the copy keeps this concrete type. Its
			// OverloadGroupSubId is then the same as the source node's.
			return new NormalizeRangeSingleChannelNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Runs the base type propagation first and then reports terminal connection problems for
		/// this node. Only L0 is required. The other listed terminals give warnings when left
		/// unwired, and the build goes on.
		/// </summary>
		public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass has to finish before the checks below, so the terminal lookups see the
			// terminals as the base propagation leaves them.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// An unwired L0 is reported as an error, since this node has no use without that
			// input.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			// The terminals from here on are only recommended. Each unconnected one is checked and
			// reported on its own, so several warnings can come from one node.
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
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Normalize Range");

		/// <summary>
		/// Name of the Overload Group Subid for this node. This is the namespace
		/// qualified name of the full source model node implementation.
		/// </summary>
		public string OverloadGroupSubId => typeof(NormalizeRangeSingleChannelNode).ToString();

		/// <summary>
		/// Original node to which refers the overload group.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	/// <summary>
	/// Compiler-side node for the multiple-channel Normalize Range overload. Its terminal checks
	/// and group name match the single-channel node, and only its SubId differs.
	/// </summary>
	internal class NormalizeRangeMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		#region Constructor(s)
		/// <summary>
		/// Constructs a new instance of the Normalize Range node to terminal node.
		/// </summary>
		/// <param name="viMethodCall">The <see cref="NationalInstruments.Analysis.SourceModel.NormalizeRangeMultipleChannelNode"/> instance used to build this node.</param>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="terminalInfo">The terminal info used to construct this node.</param>
		public NormalizeRangeMultipleChannelNode(NationalInstruments.Analysis.SourceModel.NormalizeRangeMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Constructs a new instance of the Normalize Range node copying the nodes contents.
		/// </summary>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="nodeToCopy">node to copy properties from <see cref="NormalizeRangeMultipleChannelNode"/> instance used to build this node.</param>
		/// <param name="nodeCopyInfo">NodeCopyInfo with CopyScope = Internal (does not copy terminals).</param>
		protected NormalizeRangeMultipleChannelNode(Node parentNode, NormalizeRangeMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
			// The copy must be built as this same type, or the copy's overload SubId would name a
			// different implementation.
			return new NormalizeRangeMultipleChannelNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// The terminal names and the required/recommended split must stay in step with the
		/// single-channel variant, because all Normalize Range overloads share one group.
		/// </summary>
		public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation must complete before the connection checks below run.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 is the only required input. Leaving it unwired is an error, while the rest only
			// warn.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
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
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Normalize Range");

		/// <summary>
		/// Name of the Overload Group Subid for this node. This is the namespace
		/// qualified name of the full source model node implementation.
		/// </summary>
		public string OverloadGroupSubId => typeof(NormalizeRangeMultipleChannelNode).ToString();

		/// <summary>
		/// Original node to which refers the overload group.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	/// <summary>
	/// Compiler-side node for the 1D DBL Normalize Range overload, in the same overload group as
	/// the channel-based variants.
	/// </summary>
	internal class NormalizeRange1DDBLNode : BaseAnalysisNode, IOverloadGroup
	{
		#region Constructor(s)
		/// <summary>
		/// Constructs a new instance of the Normalize Range node to terminal node.
		/// </summary>
		/// <param name="viMethodCall">The <see cref="NationalInstruments.Analysis.SourceModel.NormalizeRange1DDBLNode"/> instance used to build this node.</param>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="terminalInfo">The terminal info used to construct this node.</param>
		public NormalizeRange1DDBLNode(NationalInstruments.Analysis.SourceModel.NormalizeRange1DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Constructs a new instance of the Normalize Range node copying the nodes contents.
		/// </summary>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="nodeToCopy">node to copy properties from <see cref="NormalizeRange1DDBLNode"/> instance used to build this node.</param>
		/// <param name="nodeCopyInfo">NodeCopyInfo with CopyScope = Internal (does not copy terminals).</param>
		protected NormalizeRange1DDBLNode(Node parentNode, NormalizeRange1DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
			return new NormalizeRange1DDBLNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// This has the same check list as the other Normalize Range nodes. If a terminal is
		/// renamed in the source model, it must be renamed here too, because lookups go by terminal
		/// name.
		/// </summary>
		public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation has to finish before the checks.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// An unwired L0 is a compile error.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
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
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Normalize Range");

		/// <summary>
		/// Name of the Overload Group Subid for this node. This is the namespace
		/// qualified name of the full source model node implementation.
		/// </summary>
		public string OverloadGroupSubId => typeof(NormalizeRange1DDBLNode).ToString();

		/// <summary>
		/// Original node to which refers the overload group.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	/// <summary>
	/// Compiler-side node for the 2D DBL Normalize Range overload. It differs from its siblings
	/// only in its type and so in its SubId.
	/// </summary>
	internal class NormalizeRange2DDBLNode : BaseAnalysisNode, IOverloadGroup
	{
		#region Constructor(s)
		/// <summary>
		/// Constructs a new instance of the Normalize Range node to terminal node.
		/// </summary>
		/// <param name="viMethodCall">The <see cref="NationalInstruments.Analysis.SourceModel.NormalizeRange2DDBLNode"/> instance used to build this node.</param>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="terminalInfo">The terminal info used to construct this node.</param>
		public NormalizeRange2DDBLNode(NationalInstruments.Analysis.SourceModel.NormalizeRange2DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Constructs a new instance of the Normalize Range node copying the nodes contents.
		/// </summary>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="nodeToCopy">node to copy properties from <see cref="NormalizeRange2DDBLNode"/> instance used to build this node.</param>
		/// <param name="nodeCopyInfo">NodeCopyInfo with CopyScope = Internal (does not copy terminals).</param>
		protected NormalizeRange2DDBLNode(Node parentNode, NormalizeRange2DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
			return new NormalizeRange2DDBLNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// This has the same required and recommended terminal checks as the other Normalize Range
		/// variants.
		/// </summary>
		public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation has to finish before the checks.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// An unwired L0 is a compile error.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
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
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Normalize Range");

		/// <summary>
		/// Name of the Overload Group Subid for this node. This is the namespace
		/// qualified name of the full source model node implementation.
		/// </summary>
		public string OverloadGroupSubId => typeof(NormalizeRange2DDBLNode).ToString();

		/// <summary>
		/// Original node to which refers the overload group.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
}
