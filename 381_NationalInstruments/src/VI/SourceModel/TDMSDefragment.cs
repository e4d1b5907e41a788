/*
 * Defines a block-diagram node with three fixed terminals: an error output, plus error and file
 * path inputs. Create is the XML factory; it constructs the node, which builds its terminals and
 * icon layout, and then calls Init with the deserialization info. EnsureView re-applies either the
 * 40x40 icon layout or a list layout, depending on the hints it receives. For compilation,
 * BuildDfirNode hands back a new TDMSDefragmentPrimitive.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
  public class TDMSDefragment : Node, IDfirBuilderNodeProvider
  {
    public const string ElementName = "TDMSDefragment";
    /// <summary>
    /// Fixed three-slot holder for the terminals; slot order Item0..Item2 is the order
    /// SetIconViewGeometry relies on when it indexes the array.
    /// </summary>
    private readonly ThreeItemEnumerable<Element> _terminals;

    /// <summary>Initializes a new instance of the TDMSDefragment class.</summary>
    protected TDMSDefragment()
    {
      this._terminals = new ThreeItemEnumerable<Element>();
      this._terminals.Item0 = (Element) new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
      this._terminals.Item1 = (Element) new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
      this._terminals.Item2 = (Element) new NodeTerminal(Direction.Input, PFTypes.Path, "file path");
      // Setting geometry here means a freshly built node already has bounds and hotspots before
      // any EnsureView call.
      this.SetIconViewGeometry();
    }

    public override IEnumerable<Element> Components
    {
      get
      {
        return (IEnumerable<Element>) this._terminals;
      }
    }

    public override XName XmlElementName
    {
      get
      {
        return XName.Get(TDMSDefragment.ElementName, "http://www.ni.com/LabVIEW.VI");
      }
    }

    [XmlParserFactoryMethod("TDMSDefragment", "http://www.ni.com/LabVIEW.VI")]
    public static TDMSDefragment Create(IElementCreateInfo elementCreateInfo)
    {
      TDMSDefragment tdmsDefragment = new TDMSDefragment();
      ((Element) tdmsDefragment).Init(elementCreateInfo);
      return tdmsDefragment;
    }

    /// <summary>
    /// Ensures the view of this <see cref="T:NationalInstruments.VI.SourceModel.TDMSDefragment" />.
    /// </summary>
    /// <param name="hints">The iconize hints.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
      // A template hint takes precedence, so a bounds hint is ignored when both are present; with
      // neither hint the view is left unchanged.
      if (hints.HasTemplateHint())
      {
        if (this.Template == ViewElementTemplate.Icon)
          this.SetIconViewGeometry();
        else
          this.ArrangeListView();
      }
      else if (hints.HasBoundsHint())
        this.ArrangeListViewOutputs();
    }

    private void SetIconViewGeometry()
    {
      this.Bounds = new SMRect(this.Left, this.Top, 40f, 40f);
      // Array positions follow slot order: error out sits on the right edge (40,35), error in on
      // the left edge (0,35), and file path at the upper left (0,5).
      NodeTerminal[] array = this._terminals.OfType<NodeTerminal>().ToArray<NodeTerminal>();
      array[0].Hotspot = new SMPoint(40f, 35f);
      array[1].Hotspot = new SMPoint(0.0f, 35f);
      array[2].Hotspot = new SMPoint(0.0f, 5f);
    }

    /// <inheritdoc />
    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      return (NationalInstruments.Dfir.Node) TDMSDefragmentPrimitive.Create(null);
    }

    /// <summary>
    /// The fixed node terminals property for the <see cref="T:NationalInstruments.VI.SourceModel.TDMSDefragment" /> element.
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<TDMSDefragment>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
  }
}
