/*
 * Models a diagram node that combines two double inputs, theta and r, into one complex-double
 * output. That output is the only configurable terminal. The terminals sit in fixed slots that the
 * icon layout indexes by position. AddParsedComponent replaces the default output when a parsed
 * configurable terminal carries the same identifier. RelatedInputTerminals ties the configurable
 * output back to its r and theta inputs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;



namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// A node that represents the PolarToComplex function.
  /// </summary>
  public class PolarToComplex : ConfigurablePrimitive
  {
    /// <summary>
    /// XML element name for this class.
    /// </summary>
    public const string ElementName = "PolarToComplex";
    /// <summary>
    /// Slot order is Item0 = complex output, Item1 = theta, Item2 = r, which is the reverse of
    /// ComplexToPolar's arrangement.
    /// </summary>
    private ThreeItemEnumerable<Element> _terminals;

    /// <inheritdoc cref="Primitive.TerminalSpecificKind" />
    public override string TerminalSpecificKind(Terminal terminal)
    {
      // The output's long identifier maps to the suffix "z", e.g. SpecificKind + ".z".
      if (terminal.TerminalIdentifier == "r * e^(i*theta)")
      {
        return SpecificKind + "." + "z";
      }

      return base.TerminalSpecificKind(terminal);
    }

    /// <summary>
    /// Constructor of <see cref="PolarToComplex" />
    /// </summary>
    protected PolarToComplex()
    {
      _terminals = default(ThreeItemEnumerable<Element>);
      // Only this output is a ConfigurableTerminal; the two inputs are fixed double terminals.
      _terminals.Item0 = (Element)new ConfigurableTerminal(Direction.Output, PFTypes.ComplexDouble, "r * e^(i*theta)");
      _terminals.Item1 = (Element)new NodeTerminal(Direction.Input, PFTypes.Double, "theta");
      _terminals.Item2 = (Element)new NodeTerminal(Direction.Input, PFTypes.Double, "r");
      SetIconViewGeometry();
    }

    /// <summary>
    /// See <see cref="Element.Components" />.
    /// </summary>
    public override IEnumerable<Element> Components
    {
      get { return _terminals; }
    }

    /// <summary>
    /// See <see cref="Element.XmlElementName" />.
    /// </summary>
    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, XmlSourceDefinition.XmlElementNamespace); }
    }

    /// <inheritdoc />
    protected override void AddParsedComponent(Element component)
    {
      var terminal = component as ConfigurableTerminal;
      // Only a configurable terminal whose identifier equals the output's replaces Item0. Anything
      // else is ignored here.
      if (terminal != null && ((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier)
      {
        _terminals.Item0 = terminal;
        this.OnComponentInserted(_terminals.Item0);
      }
    }

    /// <summary>
    /// See <see cref="Primitive.PrimitiveKind" />.
    /// </summary>
    public override PrimitiveKind Kind
    {
      get { return PrimitiveKind.PolarToComplex; }
    }

    /// <summary>
    /// XML parser factory method for PolarToComplex.
    /// </summary>
    /// <param name="elementCreateInfo"> See <see cref="IElementCreateInfo" />.</param>
    [XmlParserFactoryMethod(ElementName, XmlSourceDefinition.XmlElementNamespace)]
    public static PolarToComplex Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new PolarToComplex();
      result.Init(elementCreateInfo);
      return result;
    }

    /// <summary>
    /// See <see cref="PrimitiveNode" />.
    /// </summary>
    public override void EnsureView(EnsureViewHints hints)
    {
      // Same dispatch as ComplexToPolar: a template hint chooses icon or list layout, and a
      // bounds-only hint rearranges outputs.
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
      Bounds = new SMRect(Left, Top, 30, 30);
      var terminals = _terminals.OfType<NodeTerminal>().ToArray();
      // On a 30x30 icon, the output is at the right middle (30,15), theta at the lower left (0,20)
      // and r at the upper left (0,5).
      terminals[0].Hotspot = new SMPoint(30, 15.0f);
      terminals[1].Hotspot = new SMPoint(0.0f, 20.0f);
      terminals[2].Hotspot = new SMPoint(0.0f, 5.0f);
    }

    /// <inheritdoc />
    public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
    {
      // One capability is returned for any terminal, since the output is the only configurable
      // one.
      return ConfigurableTerminalCapabilities.PolarToComplex;
    }

    /// <inheritdoc />
    public override IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
    {
      // Yields r first, then theta. A name with no matching input yields null rather than being
      // skipped, so the sequence always has two entries.
      return "r,theta".Split(',').Select(name =>
        InputTerminals.FirstOrDefault(x => x.TerminalIdentifier.Equals(name)));
    }
  }
}
