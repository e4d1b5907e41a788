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
	/// Provides overloading Primitive functionality for Type conversion of the 
	/// analog wave types to WordInteger Type.
	/// </summary>
	// !!! Must have NIAnalysisOnlyAttribute -- we are already running in the BuiltInCompileCycle.
	//     If we create another one and run it again we will end up in an infinite loop. !!!
	[NIAnalysisOnly]
	public class WaveformToWordIntegerPluginNode : WaveformConversionPluginNode, IOverloadGroup
	{
		/// <summary>
		/// Terminal ID for the output terminal.
		/// </summary>
		public const string OutputTerminalId = "16bit integer";

		/// <summary>
		/// Creates a new WaveformToWordIntegerPluginNode
		/// </summary>
		/// <param name="parentNode">New node's parent node</param>
		/// <param name="terminalInfo">PluginNodeTerminalInfo to initialize the node's terminals.</param>
		private WaveformToWordIntegerPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Creates a new WaveformToWordIntegerPluginNode.
		/// </summary>
		/// <param name="parentNode">New node's parent node</param>
		/// <param name="nodeToCopy">The node to copy the properties from.</param>
		/// <param name="nodeCopyInfo">Provides useful information about the copy that is in process.</param>
		private WaveformToWordIntegerPluginNode(Node parentNode, WaveformConversionPluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		/// <summary>
		/// Factory method to instantiate this plugin node type.
		/// </summary>
		/// <param name="diagram">Diagram in which to instantiate the plugin node.</param>
		/// <returns>Newly created plugin node.</returns>
		public static WaveformToWordIntegerPluginNode Create(Diagram diagram)
		{
			// The default input is a double waveform; the target is an Int16 waveform, checked by
			// the base constructor.
			var terminals = CreateTerminalData(InputTerminalId, OutputTerminalId, PFTypes.DoubleAnalogWaveform, PFTypes.Int16AnalogWaveform);
			// The base class derives the conversion type from the terminal data.
			return new WaveformToWordIntegerPluginNode(diagram, terminals);
		}

		/// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy keeps the Int16 target through the base copy constructor.
			return new WaveformToWordIntegerPluginNode(newParentNode, this, copyInfo);
		}

		#region IOverloadGroup Implementation
		/// <inheritDoc/>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:ToWordInteger");

		/// <inheritDoc/>
		public string OverloadGroupSubId => typeof(WaveformToWordIntegerPluginNode).ToString();

		/// <inheritDoc/>
		public Node OriginalNode { get; set; }
		#endregion
	}
}
