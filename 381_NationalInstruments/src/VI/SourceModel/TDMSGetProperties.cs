using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// Represents a block diagram node that gets properties from a tdms file.
  /// </summary>
  public class TDMSGetProperties : Node, IDfirBuilderNodeProvider
  {
    /// <summary>The element name for TDMS get properties.</summary>
    public const string ElementName = "TDMSGetProperties";
    private static readonly string PropertyValueIdentifier = LocalizationHelpers.NotLocalized("property value");
    private static readonly string FoundIdentifier = LocalizationHelpers.NotLocalized("found");
    /// <summary>
    /// Terminal order is fixed and interleaves inputs and outputs: indices 4 and 6 are outputs, 5
    /// and 7 are inputs. The index-based terminal properties and SetIconViewGeometry depend on this
    /// order, so entries cannot be regrouped by direction without updating both.
    /// </summary>
    private readonly OwnerComponentCollection _terminals;
    /// <summary>
    /// Defaults to true, so a newly created node converts CR, LF and CRLF to LF unless the setting
    /// is turned off.
    /// </summary>
    private bool _convertEndOfLine = true;

    /// <summary>Initializes a new instance of the TDMSGetProperties class.</summary>
    protected TDMSGetProperties()
    {
      this._terminals = new OwnerComponentCollection((Element) this);
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.String, "channel name out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.String, "group name out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.VariantArray1D, "property values"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, PFTypes.String, "data type"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.StringArray1D, "property names"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, PFTypes.String, "property name"));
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
        return XName.Get(TDMSGetProperties.ElementName, "http://www.ni.com/LabVIEW.VI");
      }
    }

    /// <summary>Creates a tdms get properties element.</summary>
    /// <param name="elementCreateInfo">Information for how to create the element for deserialization.</param>
    /// <returns>The tdms get properties element.</returns>
    [XmlParserFactoryMethod("TDMSGetProperties", "http://www.ni.com/LabVIEW.VI")]
    public static TDMSGetProperties Create(IElementCreateInfo elementCreateInfo)
    {
      TDMSGetProperties tdmsGetProperties = new TDMSGetProperties();
      ((Element) tdmsGetProperties).Init(elementCreateInfo);
      return tdmsGetProperties;
    }

    /// <summary>
    /// Ensures the view of this <see cref="T:NationalInstruments.VI.SourceModel.TDMSGetProperties" />.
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
      // Right edge holds outputs 0 to 3 and left edge holds inputs 8 to 11, each at y = 35, 25,
      // 15, 5. The middle terminals pair up by column: property values out (4) at the bottom and
      // data type in (5) at the top share x = 27; property names out (6) at the bottom and
      // property name in (7) at the top share x = 13.
      NodeTerminal[] array = this._terminals.OfType<NodeTerminal>().ToArray<NodeTerminal>();
      array[0].Hotspot = new SMPoint(40f, 35f);
      array[1].Hotspot = new SMPoint(40f, 25f);
      array[2].Hotspot = new SMPoint(40f, 15f);
      array[3].Hotspot = new SMPoint(40f, 5f);
      array[4].Hotspot = new SMPoint(27f, 40f);
      array[5].Hotspot = new SMPoint(27f, 0.0f);
      array[6].Hotspot = new SMPoint(13f, 40f);
      array[7].Hotspot = new SMPoint(13f, 0.0f);
      array[8].Hotspot = new SMPoint(0.0f, 35f);
      array[9].Hotspot = new SMPoint(0.0f, 25f);
      array[10].Hotspot = new SMPoint(0.0f, 15f);
      array[11].Hotspot = new SMPoint(0.0f, 5f);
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
      return (NationalInstruments.Dfir.Node) TDMSGetPropertiesPrimitive.Create(null);
    }

    /// <summary>Gets the property values output terminal.</summary>
    /// <value>The terminal.</value>
    public Terminal PropertyValuesTerminal
    {
      get
      {
        return Enumerable.ElementAt<Terminal>(this.Terminals, 4);
      }
    }

    /// <summary>Gets the property names output terminal.</summary>
    /// <value>The terminal.</value>
    public Terminal PropertyNamesOutTerminal
    {
      get
      {
        return Enumerable.ElementAt<Terminal>(this.Terminals, 6);
      }
    }

    /// <summary>Gets the property name input terminal.</summary>
    /// <value>The terminal.</value>
    public Terminal PropertyNameTerminal
    {
      get
      {
        return Enumerable.ElementAt<Terminal>(this.Terminals, 7);
      }
    }

    /// <inheritdoc />
    public override string TerminalSpecificKind(Terminal terminal)
    {
      // With a single property name wired, the names output reports whether it was found and the
      // values output holds that one property value, so both get distinct specific kinds.
      if (terminal == this.PropertyNamesOutTerminal && this.PropertyNameTerminal.Connected)
        return this.SpecificKind + "." + TDMSGetProperties.FoundIdentifier;
      if (terminal == this.PropertyValuesTerminal && this.PropertyNameTerminal.Connected)
        return this.SpecificKind + "." + TDMSGetProperties.PropertyValueIdentifier;
      return base.TerminalSpecificKind(terminal);
    }

    /// <inheritDoc />
    public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
    {
      // Only terminals owned by this node are documented here; any other terminal throws.
      if (terminal.Owner != this)
        throw new InvalidOperationException();
      if (terminal == this.PropertyNamesOutTerminal || terminal == this.PropertyValuesTerminal)
      {
        // The key is the resource base name, an underscore, then the mode identifier. For example,
        // the names output with a property name wired resolves to "<base>_found".
        string path2 = string.Empty;
        if (terminal == this.PropertyNamesOutTerminal)
          path2 = this.PropertyNameTerminal.Connected ? TDMSGetProperties.FoundIdentifier : terminal.TerminalIdentifier;
        else if (terminal == this.PropertyValuesTerminal)
          path2 = this.PropertyNameTerminal.Connected ? TDMSGetProperties.PropertyValueIdentifier : terminal.TerminalIdentifier;
        return (IDocumentation) new Documentation((IDocumentation) StaticDocumentation.RetrieveForTerminal((Element) this, DocumentationResourceHelpers.GetResourceBaseName((Element) this) + "_" + path2));
      }
      return base.CreateDocumentationForTerminal(terminal);
    }

    /// <summary>Gets or sets whether CR, LF, CRLF are to be converted to LF</summary>
    /// <value>True if conversion is to occur.</value>
    public bool ConvertEndOfLine
    {
      get
      {
        return this._convertEndOfLine;
      }
      set
      {
        // The old value is captured before assignment so the transaction records both values. The
        // setter lambda restores either value on undo or redo without enlisting again.
        bool convertEndOfLine = this._convertEndOfLine;
        this._convertEndOfLine = value;
        this.TransactionRecruiter.EnlistPropertyItem<bool>((Element) this, "ConvertEndOfLine", convertEndOfLine, this._convertEndOfLine, (PropertySetter<bool>) ((p, _) => this._convertEndOfLine = p), TransactionHints.Semantic);
      }
    }

    /// <summary>
    /// The fixed node terminals property for the <see cref="T:NationalInstruments.VI.SourceModel.TDMSGetProperties" /> element.
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<TDMSGetProperties>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
  }
}
