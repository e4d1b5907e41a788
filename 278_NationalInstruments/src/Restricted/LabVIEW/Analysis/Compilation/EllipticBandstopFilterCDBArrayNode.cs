/*
 * Compiles the EllipticBandstopFilterCDBArrayNode overload of the elliptic bandstop filter into a
 * dataflow graph node. A node is made from its source model call or copied under a new parent when
 * the graph is duplicated. Type propagation defers to the base class and then tests which named
 * terminals are wired. OverloadGroup and OverloadGroupSubId tie it to the shared elliptic bandstop
 * group while keeping it distinct.
 */
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	using System;
	using Node = NationalInstruments.Dfir.Node;
	using global::System.Threading.Tasks;
	using global::NationalInstruments.Compiler;
	using global::NationalInstruments.Compiler.SemanticAnalysis;
	using global::NationalInstruments.Dfir;
	using global::NationalInstruments.Dfir.Plugin;
	using global::NationalInstruments.Design;
	using global::NationalInstruments.Core;
	using global::NationalInstruments.SourceModel;
	using global::NationalInstruments.MocCommon;
	using global::NationalInstruments.MocCommon.SourceModel;
	using global::NationalInstruments.PlatformFramework;
	partial class EllipticBandstopFilterCDBArrayNode: BaseAnalysisNode, global::NationalInstruments.Dfir.IOverloadGroup
	{
		public EllipticBandstopFilterCDBArrayNode(global::NationalInstruments.Analysis.SourceModel.EllipticBandstopFilterCDBArrayNode viMethodCall, global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo): base(viMethodCall.Target, parentNode, terminalInfo )
		{
		}
		/// <summary>
		/// Copy constructor reached only through CopyNodeInto; it adds nothing beyond what the base
		/// copy constructor does with nodeToCopy and nodeCopyInfo.
		/// </summary>
		protected EllipticBandstopFilterCDBArrayNode(global::NationalInstruments.Dfir.Node parentNode, EllipticBandstopFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo): base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// Builds the copy as this concrete type, so the duplicated graph keeps this overload's
			// type propagation and overload identity.
			return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandstopFilterCDBArrayNode(newParentNode, this, copyInfo);
		}
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base step must finish before the checks, since the terminal tests follow its
			// completion.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// Only L0 goes through the required test; L1 through B2 use the recommended test, in
			// the same order as the sibling overloads.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
		}
		// IOverloadGroup interface methods.
		public string OverloadGroup { get{ return "NI:Analysis:Signal Processing:Elliptic Bandstop Filter".NotLocalized(); }}
		/// <summary>
		/// Resolves to this class's full type name, which is unique among the overloads that share
		/// the group string.
		/// </summary>
		public string OverloadGroupSubId { get{ return typeof(global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandstopFilterCDBArrayNode).ToString(); }}
		// Fields:
		public global::NationalInstruments.Dfir.Node OriginalNode { get; set; }
	}
}
