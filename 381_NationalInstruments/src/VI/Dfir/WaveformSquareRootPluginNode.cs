using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Plugin node implementation for alternate in and out versions that we need for overloading.
	/// </summary>
	public class WaveformSquareRootPluginNode : WaveformUnaryPluginNode, IOverloadGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformSquareRootPluginNode"/> class.
		/// </summary>
		/// <param name="parentNode">
		/// The parent node of this plugin node.
		/// </param>
		/// <param name="terminalInfo">
		/// Data definition structures of the terminals that should be built for this node.
		/// </param>
		WaveformSquareRootPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformSquareRootPluginNode"/> class by copying the given node.
		/// </summary>
		/// <param name="parentNode">
		/// The parent node of this plugin node.
		/// </param>
		/// <param name="nodeToCopy">
		/// The node to copy.
		/// </param>
		/// <param name="nodeCopyInfo">
		/// Information about the specific copy operation taking place.
		/// </param>
		WaveformSquareRootPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}


		/// <summary>
		/// Function that creates an instance of this object.
		/// </summary>
		/// <param name="diagram">
		/// The diagram to which the node will be added.
		/// </param>
		/// <returns>
		/// A new instance of the chosen PluginNode type.
		/// </returns>
		public static WaveformSquareRootPluginNode Create(Diagram diagram)
		{
			// These names are used as association keys during decomposition.
			PluginNodeTerminalInfo terminalInfo = CreateTerminalData("x", "sqrt(x)");

			return new WaveformSquareRootPluginNode(diagram, terminalInfo);
		}

		/// <summary>
		/// Called when a copy of this node is required.
		/// </summary>
		/// <param name="newParentNode">
		/// The parent node for the new node.
		/// </param>
		/// <param name="copyInfo">
		/// Information about the specific copy operation taking place.
		/// </param>
		/// <returns>
		/// A copy of the node.
		/// </returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new WaveformSquareRootPluginNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Creates the primitive that computes the result waveform from the input waveform.
		/// </summary>
		protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
		{
			// Takes the square root of the Y array fed in from the unary base class.
			SquareRootPrimitive sqrt = SquareRootPrimitive.Create(diagram);

			WiringHelpers.WireTogether(inputTerminal, sqrt.XTerminal, SourceModelIdSource.StructureBoundary);

			outputTerminal = sqrt.SqrtOfXTerminal;
		}

		/// <summary>
		/// Gets the overload group.
		/// </summary>
		public string OverloadGroup
		{
			// Overloads in this group are selected by type; this node handles the waveform case.
			get { return "NI:SquareRoot".NotLocalized(); }
		}

		/// <summary>
		/// Gets an overload group sub-id that will uniquely identify this plugin node within the group. We return
		/// the type name to make it unique.
		/// </summary>
		public string OverloadGroupSubId
		{
			// The full type name keeps the sub-id unique within the group.
			get { return typeof(WaveformSquareRootPluginNode).ToString(); }
		}

		/// <summary>
		/// Gets the node this node's been copied from.
		/// </summary>
		/// <remarks>The compiler transfers this information through copies and decompositions.</remarks>
		public Node OriginalNode { get; set; }
	}
}
