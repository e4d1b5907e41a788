/*
 * Represents a scalar DBL equi-ripple highpass filter call as a compiler node built on
 * BaseAnalysisNode. The public constructor uses only the call's Target; the protected copy
 * constructor serves CopyNodeInto. Type propagation awaits the base pass before the terminal
 * tests: L0 is tested as required and eight other terminals as recommended. The overload
 * properties return the shared highpass group text and this type's namespace-qualified name.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Analysis.SourceModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class EquiRippleHighpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
	{
		public EquiRippleHighpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.EquiRippleHighpassFilterDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		protected EquiRippleHighpassFilterDBLNode(Node parentNode, EquiRippleHighpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
		: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		/// <summary>
		/// Copying as this exact type preserves the terminal tests and overload identifiers below.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new EquiRippleHighpassFilterDBLNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Awaiting first means the terminal tests run after base propagation has finished.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// L0 gets the required test, and the eight lines after it use the recommended test.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}

		public string OverloadGroup
		{
			get
			{
				return "NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter".NotLocalized();
			}
		}

		public string OverloadGroupSubId
		{
			get
			{
				// Type.ToString yields the full name including the namespace, unique per class.
				return typeof(EquiRippleHighpassFilterDBLNode).ToString();
			}
		}
		/// <summary>
		/// Nothing in this class assigns it; it remains null until a caller sets it.
		/// </summary>
		public Node OriginalNode
		{
			get;
			set;
		}
	}
}
