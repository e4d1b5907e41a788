/*
 * Models a configurable diagram node with one Double input and a configurable Double output,
 * covering terminal setup, icon layout, XML identity, visitor dispatch and terminal capabilities.
 * Create pairs the private constructor with the base Initialize. During parsing,
 * AddParsedComponent may swap the constructed output terminal for the one read from XML, so the
 * terminal list can change after construction. Every accessor reads the list by position, with the
 * output at 0 and the input at 1.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel;

/// <summary>
/// The export key is "NI:" joined to ElementName, giving "NI:RoundToNearest".
/// </summary>
[ExportOverloadInformation("NI:" + ElementName)]
public class RoundToNearest : ConfigurablePrimitive
{
    internal const string ElementName = "RoundToNearest";

    /// <summary>
    /// Not readonly because AddParsedComponent replaces the whole list when a saved output terminal
    /// is parsed.
    /// </summary>
    private IReadOnlyList<NodeTerminal> _terminals;

    private RoundToNearest()
    {
        var nearestIntegerValue = new ConfigurableTerminal(Direction.Output, NationalInstruments.DataTypes.SolvaNia.Double,
            "nearest integer value");

        var number = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.SolvaNia.Double,
            "number");

        // The explicit NodeTerminal type argument lets the ConfigurableTerminal output and the
        // plain input share one list.
        _terminals = ReadOnlyList.Create<NodeTerminal>(nearestIntegerValue, number);

        SetIconViewGeometry();
    }

    public NodeTerminal OutputTerminal => _terminals[0];

    public NodeTerminal InputTerminal => _terminals[1];

    public override IEnumerable<Element> Components => _terminals;

    public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

    /// <summary>
    /// Accepts only a ConfigurableTerminal whose identifier equals the current output terminal's
    /// identifier. That terminal replaces index 0, the constructed input at index 1 is kept, and
    /// OnComponentInserted reports the new terminal to the base. Any other parsed component is
    /// ignored here.
    /// </summary>
    protected override void AddParsedComponent(Element component)
    {
        if (component is ConfigurableTerminal terminal && _terminals[0].TerminalIdentifier == terminal.TerminalIdentifier)
        {
            _terminals = ReadOnlyList.Create<NodeTerminal>(terminal, _terminals[1]);
            OnComponentInserted(terminal);
        }
    }

    [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
    public static RoundToNearest Create(IElementCreateInfo elementCreateInfo)
    {
        var roundToNearest = new RoundToNearest();
        roundToNearest.Initialize(elementCreateInfo);
        return roundToNearest;
    }

    public override void AcceptVisitor(IElementVisitor visitor)
    {
        if (visitor is IVirtualInstrumentVisitor vivisitor)
        {
            vivisitor.VisitRoundToNearest(this);
        }
        else
        {
            base.AcceptVisitor(visitor);
        }
    }

    public override void EnsureView(EnsureViewHints hints)
    {
        if (hints.HasTemplateHint())
        {
            if (Template == ViewElementTemplate.Classic)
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
        // The 30 by 30 box puts both hotspots at y 15, vertically centred, on the right and left
        // edges.
        Bounds = new Core.SMRect(Left, Top, 30, 30);

        var classicTerminals = _terminals.OfType<NodeTerminal>().ToArray();
        classicTerminals[0].Hotspot = new Core.SMPoint(30, 15);   // "nearest integer value" - right edge
        classicTerminals[1].Hotspot = new Core.SMPoint(0, 15);    // "number" - left edge
    }

    /// <summary>
    /// Returns None for any terminal passed in, whatever its identifier.
    /// </summary>
    public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
    {
        return ConfigurableTerminalCapabilities.None;
    }
}
