/*
 * Defines a diagram node that takes a double analog waveform and outputs an unsigned 32-bit
 * integer analog waveform. The constructor passes the output terminal first and the input second,
 * which fixes the terminal order the base class and the icon layout rely on. The XML parser
 * factory creates instances and runs Initialize. EnsureView redraws the node when its view
 * changes, and BuildDfirNode hands compilation to a separate DFIR node.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel;

[ExportOverloadInformation("NI:ToUnsigned32BitInteger")]
public class WaveformToUnsigned32BitInteger : WaveformUnaryOperation
{
	private const string ElementName = "WaveformToUnsigned32BitInteger";

	private WaveformToUnsigned32BitInteger() : base(
		new NodeTerminal(Direction.Output, SolvaNia.UInt32AnalogWaveform, "unsigned 32bit integer"),
		new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
	{
		// Icon geometry is set in the constructor, so the node has bounds and hotspots before
		// Create calls Initialize.
		SetIconViewGeometry();
	}

	public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

	/// <summary>
	/// Unlike XmlElementName, this name has no "Waveform" prefix.
	/// </summary>
	protected override string RootElementName => "ToUnsigned32BitInteger";

	[XmlParserFactoryMethod("WaveformToUnsigned32BitInteger", "http://www.ni.com/LabVIEW.VI")]
	public static WaveformToUnsigned32BitInteger Create(IElementCreateInfo elementCreateInfo)
	{
		WaveformToUnsigned32BitInteger waveformToUnsigned32BitInteger = new WaveformToUnsigned32BitInteger();
		waveformToUnsigned32BitInteger.Initialize(elementCreateInfo);
		return waveformToUnsigned32BitInteger;
	}

	public override void EnsureView(EnsureViewHints hints)
	{
		// A template change triggers a full relayout for the chosen view. A bounds-only change
		// rearranges only the output terminals.
		if (hints.HasTemplateHint())
		{
			if (Template == ViewElementTemplate.Icon)
			{
				SetIconViewGeometry();
			}
			else
			{
				ArrangeListView();
			}
		}
		else if (hints.HasBoundsHint())
		{
			ArrangeListViewOutputs();
		}
	}

	private void SetIconViewGeometry()
	{
		// Keeps the current Left/Top position and resizes the node to 30 by 10.
		Bounds = new SMRect(Left, Top, 30, 10);
		NodeTerminal[] array = NodeTerminals.ToArray();
		// The first terminal (the output) gets its hotspot on the right edge at x 30. The input
		// sits near the left edge at x 3. Both use y 5, half of the 10-unit height.
		array[0].Hotspot = new SMPoint(30, 5);
		array[1].Hotspot = new SMPoint(3, 5);
	}

	public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
	{
		return WaveformToUnsigned32BitIntegerNode.Create(null);
	}
}
