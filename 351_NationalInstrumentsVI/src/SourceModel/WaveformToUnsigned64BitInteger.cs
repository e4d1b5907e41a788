/*
 * Defines a diagram node that turns a double analog waveform into an unsigned 64-bit integer
 * analog waveform. Its two terminals go to the unary base in output-then-input order. The XML
 * parser factory builds instances and initializes them. EnsureView refreshes the icon or list
 * layout, and BuildDfirNode returns a separate DFIR node for compilation.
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

[ExportOverloadInformation("NI:ToUnsigned64BitInteger")]
public class WaveformToUnsigned64BitInteger : WaveformUnaryOperation
{
	private const string ElementName = "WaveformToUnsigned64BitInteger";

	private WaveformToUnsigned64BitInteger() : base(
		new NodeTerminal(Direction.Output, SolvaNia.UInt64AnalogWaveform, "unsigned 64bit integer"),
		new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
	{
		// Setting geometry here gives every instance its icon bounds and terminal hotspots before
		// Initialize runs in Create.
		SetIconViewGeometry();
	}

	public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

	/// <summary>
	/// This root name omits the "Waveform" prefix that XmlElementName carries.
	/// </summary>
	protected override string RootElementName => "ToUnsigned64BitInteger";

	[XmlParserFactoryMethod("WaveformToUnsigned64BitInteger", "http://www.ni.com/LabVIEW.VI")]
	public static WaveformToUnsigned64BitInteger Create(IElementCreateInfo elementCreateInfo)
	{
		WaveformToUnsigned64BitInteger waveformToUnsigned64BitInteger = new WaveformToUnsigned64BitInteger();
		waveformToUnsigned64BitInteger.Initialize(elementCreateInfo);
		return waveformToUnsigned64BitInteger;
	}

	public override void EnsureView(EnsureViewHints hints)
	{
		// Switching template relays out the whole view. A bounds-only hint just rearranges the
		// outputs in the list view.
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
		// Only the size changes, to 30 wide by 10 high. Left and Top stay as they are.
		Bounds = new SMRect(Left, Top, 30, 10);
		NodeTerminal[] array = NodeTerminals.ToArray();
		// Index 0 is the output, so its hotspot is on the right edge (x 30). The input is at x 3.
		// Both are at y 5, the vertical middle.
		array[0].Hotspot = new SMPoint(30, 5);
		array[1].Hotspot = new SMPoint(3, 5);
	}

	public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
	{
		return WaveformToUnsigned64BitIntegerNode.Create(null);
	}
}
