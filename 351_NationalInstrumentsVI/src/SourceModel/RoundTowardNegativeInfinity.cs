/*
 * Models a configurable diagram node with a Double input labelled x and a configurable Double
 * output. It handles terminal setup, icon layout, XML identity, visitor dispatch and terminal
 * capabilities, and leaves the arithmetic to visitors. The XML factory Create runs the private
 * constructor and then the base Initialize. While components are parsed, a saved output terminal
 * can replace the constructed one. The accessors and the hotspot code read the terminal list by
 * position, so the output must stay at index 0 and the input at index 1.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel;

/// <summary>
/// Overload information is exported under "NI:RoundTowardNegativeInfinity".
/// </summary>
[ExportOverloadInformation("NI:" + ElementName)]
public class RoundTowardNegativeInfinity : ConfigurablePrimitive
{
    internal const string ElementName = "RoundTowardNegativeInfinity";

    /// <summary>
    /// Reassigned in AddParsedComponent, so it cannot be readonly, and Components reflects
    /// whichever output terminal is current.
    /// </summary>
    private IReadOnlyList<NodeTerminal> _terminals;

    private RoundTowardNegativeInfinity()
    {
        var value = new ConfigurableTerminal(Direction.Output, NationalInstruments.DataTypes.SolvaNia.Double,
            "floor(x): largest int <= x");

        var number = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.SolvaNia.Double,
            "x");

        // Typed as NodeTerminal so the configurable output and the plain input fit in one indexed
        // list.
        _terminals = ReadOnlyList.Create<NodeTerminal>(value, number);

        SetIconViewGeometry();
    }

    public NodeTerminal OutputTerminal => _terminals[0];

    public NodeTerminal InputTerminal => _terminals[1];

    public override IEnumerable<Element> Components => _terminals;

    public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

    protected override void AddParsedComponent(Element component)
    {
        // The identifier check ties a parsed terminal to the output slot. A ConfigurableTerminal
        // with any other identifier, or any non-terminal component, is not added.
        if (component is ConfigurableTerminal terminal && _terminals[0].TerminalIdentifier == terminal.TerminalIdentifier)
        {
            _terminals = ReadOnlyList.Create<NodeTerminal>(terminal, _terminals[1]);
            // Tells the base element that the new output terminal is now a component.
            OnComponentInserted(terminal);
        }
    }

    [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
    public static RoundTowardNegativeInfinity Create(IElementCreateInfo elementCreateInfo)
    {
        var roundTowardNegativeInfinity = new RoundTowardNegativeInfinity();
        roundTowardNegativeInfinity.Initialize(elementCreateInfo);
        return roundTowardNegativeInfinity;
    }

    public override void AcceptVisitor(IElementVisitor visitor)
    {
        if (visitor is IVirtualInstrumentVisitor vivisitor)
        {
            // Only IVirtualInstrumentVisitor implementations receive the type-specific call;
            // everything else takes the base route.
            vivisitor.VisitRoundTowardNegativeInfinity(this);
        }
        else
        {
            base.AcceptVisitor(visitor);
        }
    }

    public override void EnsureView(EnsureViewHints hints)
    {
        // The template branch rebuilds the whole layout for the chosen template; a bounds-only
        // hint only touches outputs.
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
        // Fixed 30 by 30 size while keeping Left and Top; the hotspots below use 30 for the right
        // edge and 15 for mid-height.
        Bounds = new Core.SMRect(Left, Top, 30, 30);

        var classicTerminals = _terminals.OfType<NodeTerminal>().ToArray();
        classicTerminals[0].Hotspot = new Core.SMPoint(30, 15);   // "floor(x)" - right edge
        classicTerminals[1].Hotspot = new Core.SMPoint(0, 15);    // "x" - left edge
    }

    /// <summary>
    /// No terminal capability is offered, regardless of which terminal is asked about.
    /// </summary>
    public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
    {
        return ConfigurableTerminalCapabilities.None;
    }
}
