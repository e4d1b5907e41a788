using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// Represents a block diagram node that sets properties in a tdms file.
  /// </summary>
  public class TDMSSetProperties : Node, IDfirBuilderNodeProvider
  {
    /// <summary>The element name for TDMS set properties.</summary>
    public const string ElementName = "TDMSSetProperties";
    /// <summary>
    /// Terminals are stored in a fixed order that SetIconViewGeometry indexes into by position.
    /// </summary>
    private readonly OwnerComponentCollection _terminals;

    /// <summary>Initializes a new instance of the TDMSSetProperties class.</summary>
    protected TDMSSetProperties()
    {
      this._terminals = new OwnerComponentCollection((Element) this);
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.String, "channel name out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.String, "group name out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, PFTypes.VariantArray1D, "property values"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, PFTypes.StringArray1D, "property names"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, PFTypes.String, "channel name"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, PFTypes.String, "group name"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file"));
      this.SetIconViewGeometry();
    }

    /// <summary>The terminals for this node.</summary>
    public override IEnumerable<Element> Components
    {
      get
      {
        return (IEnumerable<Element>) this._terminals;
      }
    }

    /// <summary>The name of the element in the XML file.</summary>
    public override XName XmlElementName
    {
      get
      {
        return XName.Get(TDMSSetProperties.ElementName, "http://www.ni.com/LabVIEW.VI");
      }
    }

    /// <summary>Creates a tdms set properties element.</summary>
    /// <param name="elementCreateInfo">Information for how to create the element for deserialization.</param>
    /// <returns>The tdms set properties element.</returns>
    [XmlParserFactoryMethod("TDMSSetProperties", "http://www.ni.com/LabVIEW.VI")]
    public static TDMSSetProperties Create(IElementCreateInfo elementCreateInfo)
    {
      TDMSSetProperties tdmsSetProperties = new TDMSSetProperties();
      ((Element) tdmsSetProperties).Init(elementCreateInfo);
      return tdmsSetProperties;
    }

    /// <summary>
    /// Ensures the view of this <see cref="T:NationalInstruments.VI.SourceModel.TDMSSetProperties" />.
    /// </summary>
    /// <param name="hints">The iconize hints.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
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
      // Outputs 0 to 3 go on the right edge and inputs 6 to 9 on the left edge, with y at 35, 25,
      // 15, 5. The property values (4) and property names (5) inputs sit on the top edge at x = 27
      // and x = 13.
      NodeTerminal[] array = this._terminals.OfType<NodeTerminal>().ToArray<NodeTerminal>();
      array[0].Hotspot = new SMPoint(40f, 35f);
      array[1].Hotspot = new SMPoint(40f, 25f);
      array[2].Hotspot = new SMPoint(40f, 15f);
      array[3].Hotspot = new SMPoint(40f, 5f);
      array[4].Hotspot = new SMPoint(27f, 0.0f);
      array[5].Hotspot = new SMPoint(13f, 0.0f);
      array[6].Hotspot = new SMPoint(0.0f, 35f);
      array[7].Hotspot = new SMPoint(0.0f, 25f);
      array[8].Hotspot = new SMPoint(0.0f, 15f);
      array[9].Hotspot = new SMPoint(0.0f, 5f);
    }

    /// <summary>
    /// Implement this to specify that a node builds into a specific primitive.
    /// </summary>
    /// <remarks>Any node that is not an IDirectBuildNode must implement this interface.</remarks>
    /// <param name="terminalInfo">A mapping of terminals to dfir wire definitions.</param>
    /// <param name="helper">Helper class for building dfir.</param>
    /// <returns>Created Node.</returns>
    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // The primitive is created without arguments, so the terminal mapping and helper are not
      // used when building.
      return (NationalInstruments.Dfir.Node) TDMSSetPropertiesPrimitive.Create(null);
    }

    /// <summary>
    /// The fixed node terminals property for the <see cref="T:NationalInstruments.VI.SourceModel.TDMSSetProperties" /> element.
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<TDMSSetProperties>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
  }
}
