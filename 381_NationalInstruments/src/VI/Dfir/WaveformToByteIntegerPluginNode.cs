using System;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Provides overloading primitive functionality based for Type conversion of the
	/// analog wave types to ByteInteger Type.
	/// </summary>
	// !!! Must have NIAnalysisOnlyAttribute -- we are already running in the BuiltInCompileCycle.
	//     If we create another one and run it again we will end up in an infinite loop. !!!
	[NIAnalysisOnly]
	public class WaveformToByteIntegerPluginNode : WaveformConversionPluginNode, IOverloadGroup
	{
		/// <summary>
		/// Terminal ID for the output terminal.
		/// </summary>
		public const string OutputTerminalId = "8bit integer";

		/// <summary>
		/// conversionType goes unread; the output type comes from terminalInfo.
		/// </summary>
		private WaveformToByteIntegerPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor conversionType)
			: base(parentNode, terminalInfo)
		{
		}

		private WaveformToByteIntegerPluginNode(Node parentNode, WaveformConversionPluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		/// <summary>
		/// Factory method to instantiate this plugin node type.
		/// </summary>
		/// <param name="diagram">Diagram in which to instantiate the plugin node.</param>
		/// <returns>Newly created plugin node.</returns>
		public static WaveformToByteIntegerPluginNode Create(Diagram diagram)
		{
			// The default input is a double waveform; propagation accepts any analog waveform
			// element.
			var terminals = CreateTerminalData(InputTerminalId, OutputTerminalId, PFTypes.DoubleAnalogWaveform, PFTypes.Int8AnalogWaveform);
			// Int8 is passed twice; the base constructor reads only the terminal data.
			return new WaveformToByteIntegerPluginNode(diagram, terminals, PFTypes.Int8AnalogWaveform);
		}

		/// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The base copy constructor carries over the output type.
			return new WaveformToByteIntegerPluginNode(newParentNode, this, copyInfo);
		}

		#region IOverloadGroup Implementation
		/// <inheritDoc/>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:ToByteInteger");

		/// <inheritDoc/>
		public string OverloadGroupSubId => typeof(WaveformToByteIntegerPluginNode).ToString();

		/// <inheritDoc/>
		public Node OriginalNode { get; set; }
		#endregion
	}
}
