/*
 * Defines seven compiler-side node classes for Resample Constant to Variable. They share one
 * overload group and differ only in the source-model type they accept and in the sub-id they
 * report. Each public constructor passes the source node's Target, the parent node and the
 * terminal info to BaseAnalysisNode. The protected copy constructor and CopyNodeInto together let
 * the graph copy a node under a new parent while keeping its concrete class. During type
 * propagation every class first awaits the base pass, then runs the same terminal checks: one
 * required and eight recommended. The IOverloadGroup members return the same group string in all
 * seven classes and a different type-name sub-id in each.
 */
using System;
using System.Threading.Tasks;
using Compiler = NationalInstruments.Compiler;
using Dfir = NationalInstruments.Dfir;
using Core = NationalInstruments.Core;
using NationalInstruments.Compiler.SemanticAnalysis;
using SyntaxTree = NationalInstruments.SourceModel;
using Convert = System.Convert;
using Diag = System.Diagnostics;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	/// <summary>
	/// Adds no state beyond OriginalNode. The target, parent and terminals are held by
	/// BaseAnalysisNode, which receives them from the two constructors below.
	/// </summary>
	internal class ResampleConstantToVariableCDBNode : BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		/// <summary>
		/// The base receives viMethodCall.Target, not the source node itself, so this class keeps
		/// no reference to viMethodCall. The empty body means all setup happens in
		/// BaseAnalysisNode.
		/// </summary>
		public ResampleConstantToVariableCDBNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableCDBNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{

		}

		/// <summary>
		/// Called from CopyNodeInto. It forwards nodeToCopy and nodeCopyInfo to the base unchanged,
		/// so whatever copying the node needs is done there.
		/// </summary>
		protected ResampleConstantToVariableCDBNode(NationalInstruments.Dfir.Node parentNode, ResampleConstantToVariableCDBNode nodeToCopy,
					NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{ }

		/// <summary>
		/// Builds a new instance of this exact class under newParentNode. Each class's sub-id and
		/// check list are tied to its own type, so a copy of another class would report a different
		/// OverloadGroupSubId.
		/// </summary>
		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			return new ResampleConstantToVariableCDBNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Validates wiring only after the base propagation completes. The returned task finishes
		/// after both steps, so a caller awaiting it sees the terminal checks applied.
		/// </summary>
		public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// Awaited before the checks so they run on the node as the base pass leaves it. Moving
			// the checks above this line would run them before base propagation had finished.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 is the only terminal given the required test. The eight lookups that follow all
			// use the recommended test.
			this.GetTerminalByName("L0").TestRequiredTerminalConnected();
			// Terminals are looked up by string, so these names must match the terminal info given
			// to the constructor. A renamed terminal is not caught by the compiler.
			this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
			// The semicolon on the next line ends this call. The list of nine terminals is
			// identical in all seven classes, so a change to it has to be made in each one.
			this.GetTerminalByName("B1").TestRecommendedTerminalConnected()
				;
		}

		#region IOverloadGroup Members
		/// <summary>
		/// The value is the same in all seven classes, so it alone does not tell the variants
		/// apart. OverloadGroupSubId does that.
		/// </summary>
		public string OverloadGroup
		{
			get
			{
				// Wrapped in NotLocalized, not read from resources, so the text works as a fixed
				// key. Editing it here but not in the sibling classes would give this class a
				// group value that differs from theirs.
				return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Variable");
			}
		}

		/// <summary>
		/// Distinguishes this variant within the shared group by its type.
		/// </summary>
		public string OverloadGroupSubId
		{
			get
			{
				// For this non-generic class, Type.ToString gives the namespace-qualified name:
				// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToVariableCDBNode.
				// Renaming the class or changing its namespace therefore changes this value.
				return typeof(ResampleConstantToVariableCDBNode).ToString();
			}
		}

		/// <summary>
		/// A plain auto-property with no logic. It holds whatever node a caller assigns, and
		/// neither the constructors nor CopyNodeInto in this class set it.
		/// </summary>
		public NationalInstruments.Dfir.Node OriginalNode { get; set; }
		#endregion
	}

	/// <summary>
	/// Same shape as ResampleConstantToVariableCDBNode. Only the accepted source-model type and the
	/// sub-id differ.
	/// </summary>
	internal class ResampleConstantToVariable2DDBLNode : BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		/// <summary>
		/// The parameter type has the same simple name as this class but lives in
		/// NationalInstruments.Analysis.SourceModel. It must stay fully qualified, or it would
		/// resolve to this compilation class instead.
		/// </summary>
		public ResampleConstantToVariable2DDBLNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToVariable2DDBLNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{

		}

		protected ResampleConstantToVariable2DDBLNode(NationalInstruments.Dfir.Node parentNode, ResampleConstantToVariable2DDBLNode nodeToCopy,
					NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{ }

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// Constructs this class itself, so the copy's OverloadGroupSubId equals the
			// original's.
			return new ResampleConstantToVariable2DDBLNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			this.GetTerminalByName("L0").TestRequiredTerminalConnected();
			this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B1").TestRecommendedTerminalConnected()
				;
		}

		#region IOverloadGroup Members
		public string OverloadGroup
		{
			get
			{
				return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Variable");
			}
		}

		public string OverloadGroupSubId
		{
			get
			{
				// Gives the namespace-qualified name ending in
				// ResampleConstantToVariable2DDBLNode. It differs from the first class's sub-id
				// only in that final segment.
				return typeof(ResampleConstantToVariable2DDBLNode).ToString();
			}
		}

		public NationalInstruments.Dfir.Node OriginalNode { get; set; }
		#endregion
	}

	/// <summary>
	/// Its behavior matches the other six classes line for line, except for the source-model type
	/// and the sub-id.
	/// </summary>
	internal class ResampleConstantToVariable2DCDBNode : BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		public ResampleConstantToVariable2DCDBNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToVariable2DCDBNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{

		}

		protected ResampleConstantToVariable2DCDBNode(NationalInstruments.Dfir.Node parentNode, ResampleConstantToVariable2DCDBNode nodeToCopy,
					NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{ }

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// Keeps the copy a ResampleConstantToVariable2DCDBNode, so the copy runs the same
			// checks and reports the same sub-id.
			return new ResampleConstantToVariable2DCDBNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			this.GetTerminalByName("L0").TestRequiredTerminalConnected();
			this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B1").TestRecommendedTerminalConnected()
				;
		}

		#region IOverloadGroup Members
		public string OverloadGroup
		{
			get
			{
				// This text must stay character-for-character equal to the group string in the
				// other six classes for their OverloadGroup values to match.
				return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Variable");
			}
		}

		public string OverloadGroupSubId
		{
			get
			{
				return typeof(ResampleConstantToVariable2DCDBNode).ToString();
			}
		}

		public NationalInstruments.Dfir.Node OriginalNode { get; set; }
		#endregion
	}

	/// <summary>
	/// Has no state of its own, so two instances differ only in what BaseAnalysisNode and
	/// OriginalNode hold.
	/// </summary>
	internal class ResampleConstantToVariableSingleChannelNode : BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		public ResampleConstantToVariableSingleChannelNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{

		}

		protected ResampleConstantToVariableSingleChannelNode(NationalInstruments.Dfir.Node parentNode, ResampleConstantToVariableSingleChannelNode nodeToCopy,
					NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{ }

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// If this line built a different class, a copied node would take its terminal checks
			// and sub-id from that class.
			return new ResampleConstantToVariableSingleChannelNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// As in every variant, the base call comes first. If it throws, the exception
			// propagates through the await and the terminal checks below are skipped.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			this.GetTerminalByName("L0").TestRequiredTerminalConnected();
			this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B1").TestRecommendedTerminalConnected()
				;
		}

		#region IOverloadGroup Members
		public string OverloadGroup
		{
			get
			{
				return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Variable");
			}
		}

		public string OverloadGroupSubId
		{
			get
			{
				// Returns a name ending in ResampleConstantToVariableSingleChannelNode, distinct
				// from the SingleChannelCDB variant's name ending in
				// ResampleConstantToVariableSingleChannelCDBNode.
				return typeof(ResampleConstantToVariableSingleChannelNode).ToString();
			}
		}

		public NationalInstruments.Dfir.Node OriginalNode { get; set; }
		#endregion
	}

	/// <summary>
	/// Has the same members and logic as the classes above, with its own source-model type and
	/// sub-id.
	/// </summary>
	internal class ResampleConstantToVariableSingleChannelCDBNode : BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		public ResampleConstantToVariableSingleChannelCDBNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableSingleChannelCDBNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{

		}

		protected ResampleConstantToVariableSingleChannelCDBNode(NationalInstruments.Dfir.Node parentNode, ResampleConstantToVariableSingleChannelCDBNode nodeToCopy,
					NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{ }

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			return new ResampleConstantToVariableSingleChannelCDBNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// The required test applies only to L0. Which test each terminal gets is fixed by
			// these lines and does not depend on how the node is wired.
			this.GetTerminalByName("L0").TestRequiredTerminalConnected();
			this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B1").TestRecommendedTerminalConnected()
				;
		}

		#region IOverloadGroup Members
		public string OverloadGroup
		{
			get
			{
				return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Variable");
			}
		}

		public string OverloadGroupSubId
		{
			get
			{
				return typeof(ResampleConstantToVariableSingleChannelCDBNode).ToString();
			}
		}

		/// <summary>
		/// Nothing in this class sets it on a node made by CopyNodeInto, so any value it needs
		/// after copying must come from elsewhere.
		/// </summary>
		public NationalInstruments.Dfir.Node OriginalNode { get; set; }
		#endregion
	}

	/// <summary>
	/// Handles the multiple-channel case with the same logic as the others, only a different
	/// source-model type and sub-id.
	/// </summary>
	internal class ResampleConstantToVariableMultipleChannelNode : BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		/// <summary>
		/// viMethodCall must not be null, because its Target is read while the base constructor's
		/// arguments are built, and reading it from null would throw.
		/// </summary>
		public ResampleConstantToVariableMultipleChannelNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{

		}

		protected ResampleConstantToVariableMultipleChannelNode(NationalInstruments.Dfir.Node parentNode, ResampleConstantToVariableMultipleChannelNode nodeToCopy,
					NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{ }

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			return new ResampleConstantToVariableMultipleChannelNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// The cancellation token is only forwarded to the base pass. The terminal checks after
			// it do not look at the token.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			this.GetTerminalByName("L0").TestRequiredTerminalConnected();
			this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B1").TestRecommendedTerminalConnected()
				;
		}

		#region IOverloadGroup Members
		public string OverloadGroup
		{
			get
			{
				return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Variable");
			}
		}

		public string OverloadGroupSubId
		{
			get
			{
				return typeof(ResampleConstantToVariableMultipleChannelNode).ToString();
			}
		}

		public NationalInstruments.Dfir.Node OriginalNode { get; set; }
		#endregion
	}

	/// <summary>
	/// The last of the seven classes, repeating the pattern exactly.
	/// </summary>
	internal class ResampleConstantToVariableMultipleChannelCDBNode : BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		public ResampleConstantToVariableMultipleChannelCDBNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableMultipleChannelCDBNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{

		}

		protected ResampleConstantToVariableMultipleChannelCDBNode(NationalInstruments.Dfir.Node parentNode, ResampleConstantToVariableMultipleChannelCDBNode nodeToCopy,
					NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{ }

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// Keeps the concrete class on copy, as every other CopyNodeInto in this namespace
			// does.
			return new ResampleConstantToVariableMultipleChannelCDBNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			this.GetTerminalByName("L0").TestRequiredTerminalConnected();
			this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
			this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
			this.GetTerminalByName("B1").TestRecommendedTerminalConnected()
				;
		}

		#region IOverloadGroup Members
		public string OverloadGroup
		{
			get
			{
				// This is the same group string as in the six classes above. All seven share one
				// group value and differ only by sub-id.
				return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Variable");
			}
		}

		public string OverloadGroupSubId
		{
			get
			{
				// Returns a name ending in ResampleConstantToVariableMultipleChannelCDBNode. Each
				// of the seven sub-ids ends in its own class name, so no two are equal.
				return typeof(ResampleConstantToVariableMultipleChannelCDBNode).ToString();
			}
		}

		/// <summary>
		/// Like the other six, this is a plain settable property that no code in its class reads or
		/// writes.
		/// </summary>
		public NationalInstruments.Dfir.Node OriginalNode { get; set; }
		#endregion
	}
}
