using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Provides overloading for Primitive functionality for Type conversion of the 
	/// analog wave types to QuadInteger Type.
	/// </summary>
	// !!! Must have NIAnalysisOnlyAttribute -- we are already running in the BuiltInCompileCycle.
	//     If we create another one and run it again we will end up in an infinite loop. !!!
	[NIAnalysisOnly]
	public class WaveformToQuadIntegerPluginNode : WaveformConversionPluginNode, IOverloadGroup
	{
		/// <summary>
		/// Terminal ID for the output terminal.
		/// </summary>
		public const string OutputTerminalId = "64bit integer";

		/// <summary>
		/// Creates a new WaveformToQuadIntegerPluginNode
		/// </summary>
		/// <param name="parentNode">New node's parent node</param>
		/// <param name="terminalInfo">PluginNodeTerminalInfo to initialize the node's terminals.</param>
		private WaveformToQuadIntegerPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Creates a new WaveformToQuadIntegerPluginNode.
		/// </summary>
		/// <param name="parentNode">New node's parent node</param>
		/// <param name="nodeToCopy">The node to copy the properties from.</param>
		/// <param name="nodeCopyInfo">Provides useful information about the copy that is in process.</param>
		private WaveformToQuadIntegerPluginNode(Node parentNode, WaveformConversionPluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		/// <summary>
		/// Factory method to instantiate this plugin node type.
		/// </summary>
		/// <param name="diagram">Diagram in which to instantiate the plugin node.</param>
		/// <returns>Newly created plugin node.</returns>
		public static WaveformToQuadIntegerPluginNode Create(Diagram diagram)
		{
			// The default input is a double waveform; the target is an Int64 waveform, checked by
			// the base constructor.
			var terminals = CreateTerminalData(InputTerminalId, OutputTerminalId, PFTypes.DoubleAnalogWaveform, PFTypes.Int64AnalogWaveform);
			// The conversion type comes from the terminal data.
			return new WaveformToQuadIntegerPluginNode(diagram, terminals);
		}

		/// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy keeps the Int64 target through the base copy constructor.
			return new WaveformToQuadIntegerPluginNode(newParentNode, this, copyInfo);
		}

		#region IOverloadGroup Implementation
		/// <inheritDoc/>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:ToQuadInteger");

		/// <inheritDoc/>
		public string OverloadGroupSubId => typeof(WaveformToQuadIntegerPluginNode).ToString();

		/// <inheritDoc/>
		public Node OriginalNode { get; set; }
		#endregion
	}
}
