/*
 * Models a diagram node that takes one complex-double input and produces two double outputs, r and
 * theta, of which only the two outputs are configurable terminals. The three terminals live in
 * fixed slots of _terminals, and Components, SetIconViewGeometry and AddParsedComponent all rely
 * on that slot order. When loading from XML, Create builds the default terminals and then calls
 * Init. AddParsedComponent swaps each parsed configurable terminal into the slot whose identifier
 * matches. EnsureView later re-lays out the node according to the hints it is given.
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
  /// A node that represents the ComplexToPolar function.
  /// </summary>
  [ExportOverloadInformation("NI:ComplexToPolar")]
  public class ComplexToPolar : ConfigurablePrimitive
  {
    /// <summary>
    /// XML element name for this class.
    /// </summary>
    public const string ElementName = "ComplexToPolar";
    /// <summary>
    /// Slot order is Item0 = complex input, Item1 = r, Item2 = theta; changing it breaks the
    /// hotspot indices and the parse matching.
    /// </summary>
    private ThreeItemEnumerable<Element> _terminals;

    /// <summary>
    /// See <see cref="ComplexToPolar"/>.
    /// </summary>
    public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
    {
      // Each output reports its own capability, which fits ConfigureTerminalsIndependently
      // returning true.
      if (terminal.TerminalIdentifier == "r")
      {
        return ConfigurableTerminalCapabilities.Magnitude;
      }

      if (terminal.TerminalIdentifier == "theta")
      {
        return ConfigurableTerminalCapabilities.InverseTangent2;
      }

      // Reached for any other identifier, such as the complex input, which is a plain NodeTerminal
      // and has no capability.
      throw new InvalidStateException(terminal.TerminalIdentifier + " terminal not know for this node (ComplexToPlar)");
    }

    /// <summary>
    /// <inheritdoc cref="ConfigurableNode.ConfigureTerminalsIndependently" />
    /// </summary>
    public override bool ConfigureTerminalsIndependently
    {
      get { return true; }
    }

    /// <inheritdoc cref="Primitive.TerminalSpecificKind" />
    public override string TerminalSpecificKind(Terminal terminal)
    {
      // The complex input's long identifier maps to the short suffix "z", giving SpecificKind +
      // ".z"; r and theta fall through to the base naming.
      if (terminal.TerminalIdentifier == "r * e^(i*theta)")
      {
        return SpecificKind + "." + "z";
      }

      return base.TerminalSpecificKind(terminal);
    }

    /// <summary>
    /// Constructor of <see cref="ComplexToPolar" />
    /// </summary>
    protected ComplexToPolar()
    {
      // These identifiers are what AddParsedComponent compares parsed terminals against, so they
      // must match the persisted names.
      _terminals = default(ThreeItemEnumerable<Element>);
      _terminals.Item0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "r * e^(i*theta)");
      _terminals.Item1 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "r");
      _terminals.Item2 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "theta");
      // Geometry is set here so a freshly built node has icon bounds and hotspots before any
      // EnsureView call.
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
      if (terminal != null)
      {
        // A parsed terminal named "r" replaces Item1 and one named "theta" replaces Item2; other
        // identifiers are ignored. OnComponentInserted runs after each swap so the replacement is
        // registered as a component.
        if (((NodeTerminal)_terminals.Item1).TerminalIdentifier == terminal.TerminalIdentifier)
        {
          _terminals.Item1 = terminal;
          this.OnComponentInserted(_terminals.Item1);
        }

        if (((NodeTerminal)_terminals.Item2).TerminalIdentifier == terminal.TerminalIdentifier)
        {
          _terminals.Item2 = terminal;
          this.OnComponentInserted(_terminals.Item2);
        }
      }
    }

    /// <summary>
    /// See <see cref="Primitive.PrimitiveKind" />.
    /// </summary>
    public override PrimitiveKind Kind
    {
      get { return PrimitiveKind.ComplexToPolar; }
    }

    /// <summary>
    /// XML parser factory method for ComplexToPolar.
    /// </summary>
    /// <param name="elementCreateInfo"> See <see cref="IElementCreateInfo" />.</param>
    [XmlParserFactoryMethod(ElementName, XmlSourceDefinition.XmlElementNamespace)]
    public static ComplexToPolar Create(IElementCreateInfo elementCreateInfo)
    {
      // The constructor fills all three slots before Init runs, so parsed terminals replace
      // defaults rather than add to them.
      var result = new ComplexToPolar();
      result.Init(elementCreateInfo);
      return result;
    }

    /// <summary>
    /// See <see cref="PrimitiveNode" />.
    /// </summary>
    public override void EnsureView(EnsureViewHints hints)
    {
      // A template hint picks icon or list layout; a bounds-only hint only rearranges list
      // outputs; any other hint changes nothing.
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
      // Keeps the current Left/Top. The input sits at the left middle (0,15), r at the upper right
      // (30,5) and theta at the lower right (30,20).
      Bounds = new SMRect(Left, Top, 30, 30);
      var terminals = _terminals.OfType<NodeTerminal>().ToArray();
      terminals[0].Hotspot = new SMPoint(0.0f, 15.0f);
      terminals[1].Hotspot = new SMPoint(30.0f, 5.0f);
      terminals[2].Hotspot = new SMPoint(30.0f, 20.0f);
    }
  }
}
