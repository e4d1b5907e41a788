using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// ToComplexFixedPoint class represents convert numeric <ref val="NationalInstruments.DataTypes.ValriTorCode.Double">Double</ref> value into complex fixed-point.
  /// </summary>
  public class ToComplexFixedPoint : ConfigurableNode
  {
    /// <summary>
    /// Type Definitions for Node terminal of ToComplexFixedPoint
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol =
      Node.ExposeFixedNodeTerminalsProperty<ToComplexFixedPoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

    // XML element name string constant
    private const string ElementName = "ToComplexFixedPoint";

    // Private fields for terminal of ToComplexFixedPoint
    private readonly NodeTerminal _number = new NodeTerminal(Direction.Input, PFTypes.Double, "number");
    /// <summary>
    /// This has the same default type as the output terminal, so both start out matching until they
    /// are configured.
    /// </summary>
    private readonly NodeTerminal _complexFixedPointType = new NodeTerminal(Direction.Input, PFTypes.Factory.MakeComplexFixedPoint(true, (short)(16), (short)(16)), "complex fixed-point type");
    /// <summary>
    /// This field is not readonly because parsing may replace it with the terminal that was saved
    /// in the file.
    /// </summary>
    private ConfigurableTerminal _complexFixedPoint = new ConfigurableTerminal(Direction.Output, PFTypes.Factory.MakeComplexFixedPoint(true, (short)(16), (short)(16)), "complex fixed-point");
    private readonly NodeTerminal _overflow = new NodeTerminal(Direction.Output, PFTypes.Boolean, "overflow");

    /// <summary>
    /// Constructor of <see cref="ToComplexFixedPoint" />.
    /// </summary>
    protected ToComplexFixedPoint()
    {
      SetIconViewGeometry();
    }

    /// <inheritdoc />
    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, XmlSourceDefinition.XmlElementNamespace); }
    }

    /// <summary>
    /// XML parser factory method for ToComplexFixedPoint.
    /// </summary>
    /// <param name="elementCreateInfo"> See <see cref="IElementCreateInfo" />.</param>
    [XmlParserFactoryMethod(ElementName, XmlSourceDefinition.XmlElementNamespace)]
    public static ToComplexFixedPoint Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new ToComplexFixedPoint();
      result.Init(elementCreateInfo);
      return result;
    }

    /// <inheritdoc/>
    protected override void Init(IElementCreateInfo info)
    {
      base.Init(info);
      // This re-raises insertion for every component after parsing, including any output terminal
      // that the parser put in place.
      Components.ForEach(component => OnComponentInserted(component));
    }

    /// <summary>
    /// See <see cref="NationalInstruments.SourceModel.Terminal" />.
    /// </summary>
    public Terminal Number
    {
      get { return _number; }
    }

    /// <summary>
    /// See <see cref="NationalInstruments.SourceModel.Terminal" />.
    /// </summary>
    public Terminal ComplexFixedPointType
    {
      get { return _complexFixedPointType; }
    }

    /// <summary>
    /// See <see cref="NationalInstruments.SourceModel.Terminal" />.
    /// </summary>
    public Terminal ComplexFixedPoint
    {
      get { return _complexFixedPoint; }
      set
      {
        if (_complexFixedPoint != value)
        {
          // The cast throws if the value is not a ConfigurableTerminal. Setting the same instance
          // again does nothing and raises no extra insertion.
          _complexFixedPoint = (ConfigurableTerminal)value;
          OnComponentInserted(_complexFixedPoint);
        }
      }
    }

    /// <summary>
    /// See <see cref="NationalInstruments.SourceModel.Terminal" />.
    /// </summary>
    public Terminal Overflow
    {
      get { return _overflow; }
    }

    /// <inheritdoc />
    protected override void AddParsedComponent(Element component)
    {
      if (component is ConfigurableTerminal)
      {
        // The output is the only configurable terminal on this node, so any parsed
        // ConfigurableTerminal is taken to be it.
        ComplexFixedPoint = (ConfigurableTerminal)component;
      }
      else
      {
        base.AddParsedComponent(component);
      }
    }

    /// <summary>
    /// See <see cref="PrimitiveNode" />.
    /// </summary>
    public override void EnsureView(EnsureViewHints hints)
    {
      // A template change rebuilds the whole layout. A bounds change only rearranges the outputs
      // of the list view.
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

    /// <inheritdoc/>
    public override void AcceptVisitor(IElementVisitor visitor)
    {
      // First, see if this visitor is a VI visitor. If not, accept this visitor
      // rather than calling the VI visitor method.
      var viVisitor = visitor as IVirtualInstrumentVisitor;

      if (viVisitor != null)
      {
        // The visitor's BaseCalling decides whether the base traversal runs before or after the
        // node-specific visit. A non-VI visitor gets the base traversal only.
        if (viVisitor.BaseCalling == ElementVisitorBaseCalling.PreOrder)
        {
          base.AcceptVisitor(visitor);
        }

        viVisitor.VisitToComplexFixedPoint(this);
        if (viVisitor.BaseCalling == ElementVisitorBaseCalling.PostOrder)
        {
          base.AcceptVisitor(visitor);
        }
      }
      else
      {
        base.AcceptVisitor(visitor);
      }
    }

    /// <summary>
    /// See <see cref="NationalInstruments.SourceModel.Element"/>.
    /// </summary>
    public override IEnumerable<Element> Components
    {
      get
      {
        // The order is number, type, output, overflow. The output is read through the property, so
        // a replaced terminal is the one that is yielded.
        yield return Number;
        yield return ComplexFixedPointType;
        yield return ComplexFixedPoint;
        yield return Overflow;
      }
    }

    /// <summary>
    /// See <see cref="ConfigurableNode.GetConfigurableTerminalCapabilities(ConfigurableTerminal)"/>.
    /// </summary>
    public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
    {
      // This ignores the terminal argument, because only the output is configurable.
      return ConfigurableTerminalCapabilities.ToFixedPoint;
    }

    /// <summary>
    /// See <see cref="ConfigurableNode.IsTypeConfigurationDisabled(IConfigurableTerminal)"/>.
    /// </summary>
    public override bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
    {
      //If the dataType is contextually defined, the Polymorphic context is disabled.
      return ComplexFixedPointType.Connected;
    }

    private void SetIconViewGeometry()
    {
      // The icon is 50 wide by 10 tall. The output hotspot uses the same 50 by 10, so it stays
      // centred on the right edge.
      Bounds = new SMRect(Left, Top, 50, 10);

      _number.Hotspot = TerminalHotspots.CreateSingleCenteredInputTerminalHotspot(10);
      _complexFixedPointType.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small3px, 1);
      _complexFixedPoint.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(50, 10);
      _overflow.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small3px, 3, 10);
    }
  }
}
