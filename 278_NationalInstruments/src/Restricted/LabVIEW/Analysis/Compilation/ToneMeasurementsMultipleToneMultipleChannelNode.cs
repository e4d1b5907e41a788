using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	/// <summary>
	/// Overload for Multiple Tone Measurements that takes an I16/I32 DAQmx channels and outputs a U64 measurements
	/// </summary>
	internal class ToneMeasurementsMultipleToneMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary> Constructor </summary>	
		public ToneMeasurementsMultipleToneMultipleChannelNode(NationalInstruments.Analysis.SourceModel.ToneMeasurementsMultipleToneMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{

		}

		/// <summary>
		///  An internal constructor used for node cloning.
		/// </summary>
		protected ToneMeasurementsMultipleToneMultipleChannelNode(Node parentNode, ToneMeasurementsMultipleToneMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		/// <summary>
		///  Copy Function.
		/// </summary>
		/// <returns>ToneMeasurementsMultipleToneMultipleChannelNode copy of this node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// Construct this exact type, not the base type, so the copy keeps this class's
			// overload group and sub-id and goes through the cloning constructor.
			return new ToneMeasurementsMultipleToneMultipleChannelNode(newParentNode, this, copyInfo);
		}
		/// <summary>
		/// Finalize dataflow types in a node
		/// </summary>
		/// <returns>Task</returns>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Base type propagation runs first, so the connection checks below see the node as the
			// base propagation left it.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			//Test required terminals
			SemanticAnalysisTools.TestRequiredTerminalConnected(
				GetTerminalByName("L0")
				);

			//Test recommended inputs
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("L1"));
			// Recommended checks only flag unwired inputs. Unlike L0, leaving any of these unwired
			// does not stop the node from being used. This list includes L3, which the single-tone
			// variants do not check.
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("T1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("R1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("R2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("T2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(
				GetTerminalByName("R4"));
		}

		/// <summary>
		/// Overload Group as listed in the function palette
		/// </summary>
		public string OverloadGroup
		{
			// This string is an identifier, not display text, so it is kept out of localization.
			// It must match the other Multiple Tone Measurements overloads character for
			// character, or this node falls out of their palette group.
			get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Multiple Tone Measurements");}
		}

		/// <summary>
		/// Differentiates methods in the same overload group from each other
		/// </summary>
		public string OverloadGroupSubId
		{
			// This is the full type name including namespace, so renaming the class or moving its
			// namespace changes the sub-id that tells this overload apart from the others in its
			// group.
			get { return typeof(ToneMeasurementsMultipleToneMultipleChannelNode).ToString(); }
		}

		/// <summary>
		/// Exposes the original node for the overload group.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
}
