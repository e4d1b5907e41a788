/*
 * Defines the write-to-binary-file node with nine fixed terminals: three outputs followed by six
 * inputs. The terminal order set in the constructor drives the property accessors, the icon
 * hotspots and the help suffixes, which are matched by position. The XML parser factory creates
 * and initializes instances. EnsureView redraws the node on layout changes, and BuildDfirNode
 * hands compilation to a primitive. An unwired "prepend" terminal defaults to true.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel;

public class WriteToBinaryFile : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
{
	private const string ElementName = "WriteToBinaryFile";

	private readonly OwnerComponentCollection _terminals;

	/// <summary>
	/// Exposes the terminals as a fixed set, serialized with the connected fixed-reference
	/// serializer.
	/// </summary>
	public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WriteToBinaryFile>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

	private const bool PrependTerminalDefaultValue = true;

	private const string PrependTerminalIdentifier = "prepend";

	/// <summary>
	/// One suffix per terminal, in constructor order, each prefixed with a dot. For example, "error
	/// out" becomes ".error out".
	/// </summary>
	private static readonly string[] _terminalHelpIdSuffixes = new string[] {
		"error out", "cancelled", "refnum out", "prepend", "prompt", "error in", "byte order", "data", "file path"
	}.Select(n => $".{n}").ToArray();

	/// <summary>
	/// Each accessor below casts a fixed index, so the indexes must match the order of the
	/// constructor's initializer.
	/// </summary>
	public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

	public NodeTerminal CanceledTerminal => (NodeTerminal)_terminals[1];

	public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[2];

	/// <summary>
	/// Index 3 is the terminal created with the label "prepend".
	/// </summary>
	public NodeTerminal IncludeSizesTerminal => (NodeTerminal)_terminals[3];

	public NodeTerminal PromptTerminal => (NodeTerminal)_terminals[4];

	public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[5];

	public NodeTerminal ByteOrderTerminal => (NodeTerminal)_terminals[6];

	public NodeTerminal ValueInTerminal => (NodeTerminal)_terminals[7];

	public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[8];

	public override IEnumerable<Element> Components => _terminals;

	public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

	public static IReadOnlyList<string> TerminalHelpIdSuffixes => _terminalHelpIdSuffixes;

	private WriteToBinaryFile()
	{
		// Order here sets every index used by the accessors, the hotspots and the help suffixes.
		_terminals = new OwnerComponentCollection(this)
		{
			new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
			new NodeTerminal(Direction.Output, SolvaNia.Boolean, "cancelled"),
			new NodeTerminal(Direction.Output, VITypes.ByteStreamFileRefnum, "refnum out"),
			new NodeTerminal(Direction.Input, SolvaNia.Boolean, "prepend"),
			new NodeTerminal(Direction.Input, SolvaNia.String, "prompt (open existing file)"),
			new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
			new NodeTerminal(Direction.Input, NationalInstruments.Dfir.DfirTypes.ByteOrderEnum, "byte order"),
			new NodeTerminal(Direction.Input, SolvaNia.UInt8Array1D, "data"),
			new NodeTerminal(Direction.Input, SolvaNia.Path, "file (use dialog)")
		};
		SetIconViewGeometry();
	}

	[XmlParserFactoryMethod("WriteToBinaryFile", "http://www.ni.com/LabVIEW.VI")]
	public static WriteToBinaryFile Create(IElementCreateInfo elementCreateInfo)
	{
		WriteToBinaryFile writeToBinaryFile = new WriteToBinaryFile();
		writeToBinaryFile.Initialize(elementCreateInfo);
		return writeToBinaryFile;
	}

	public override void EnsureView(EnsureViewHints hints)
	{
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
		// The icon is 40 by 40. Outputs sit on the right edge (x 40), prepend and prompt on the
		// top edge (y 0), and the remaining inputs on the left edge (x 0).
		Bounds = new SMRect(Left, Top, 40f, 40f);
		NodeTerminal[] array = _terminals.OfType<NodeTerminal>().ToArray();
		array[0].Hotspot = new SMPoint(40f, 35f);
		array[1].Hotspot = new SMPoint(40f, 25f);
		array[2].Hotspot = new SMPoint(40f, 5f);
		array[3].Hotspot = new SMPoint(25f, 0f);
		array[4].Hotspot = new SMPoint(15f, 0f);
		array[5].Hotspot = new SMPoint(0f, 35f);
		array[6].Hotspot = new SMPoint(0f, 25f);
		array[7].Hotspot = new SMPoint(0f, 15f);
		array[8].Hotspot = new SMPoint(0f, 5f);
	}

	public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
	{
		return WriteToBinaryFilePrimitive.Create(null);
	}

	private string TerminalHelpIdentifier(Terminal terminal)
	{
		// The position in Terminals picks the suffix. A terminal that is not found (index -1), or
		// whose index is 9 or more, throws.
		int num = ListHelper.IndexOf(Terminals, terminal);
		if (num < 0 || num >= _terminalHelpIdSuffixes.Length)
		{
			throw new System.ArgumentException("Invalid terminal passed to node " + SpecificKind);
		}
		return _terminalHelpIdSuffixes[num];
	}

	public override string TerminalSpecificKind(Terminal terminal)
	{
		// For the data terminal this gives SpecificKind followed by ".data".
		return SpecificKind + TerminalHelpIdentifier(terminal);
	}

	public override object GetDefaultValueForTerminal(WireableTerminal terminal)
	{
		// A "prepend" terminal left unwired defaults to true. Every other terminal uses the base
		// default.
		if (terminal.TerminalIdentifier == PrependTerminalIdentifier)
		{
			return PrependTerminalDefaultValue;
		}
		return base.GetDefaultValueForTerminal(terminal);
	}
}
