/*
 * Defines a block-diagram node with seven fixed terminals: four outputs and three inputs, one of
 * which is group name. When group name is wired, the two name outputs report a different kind
 * string and different help documentation. The terminal accessors pick terminals by position, so
 * the order of additions in the constructor fixes which terminal each accessor,
 * TerminalSpecificKind and CreateDocumentationForTerminal see. Create is the XML factory; it
 * constructs the node and then calls Init. EnsureView switches between icon and list layouts.
 */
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
  public class TDMSListContents : Node, IDfirBuilderNodeProvider
  {
    public const string ElementName = "TDMSListContents";
    /// <summary>
    /// Suffix used for the group names output's kind and documentation key while group name is
    /// wired; the string is left unlocalized because it forms part of a key.
    /// </summary>
    private static readonly string GroupNameOutIdentifier = LocalizationHelpers.NotLocalized("group name out");
    /// <summary>
    /// Suffix used for the group/channel names output's kind and documentation key while group name
    /// is wired.
    /// </summary>
    private static readonly string ChannelNamesIdentifier = LocalizationHelpers.NotLocalized("channel names");
    /// <summary>
    /// The order of additions to this collection sets the indices used by SetIconViewGeometry and
    /// by the position-based terminal accessors below.
    /// </summary>
    private readonly OwnerComponentCollection _terminals;

    /// <summary>Initializes a new instance of the TDMSListContents class.</summary>
    protected TDMSListContents()
    {
      this._terminals = new OwnerComponentCollection((Element) this);
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.StringArray2D, "group/channel names"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, PFTypes.StringArray1D, "group names"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, PFTypes.String, "group name"));
      this._terminals.Add((Element) new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file"));
      // Setting geometry here gives a newly created node its icon bounds and hotspots before any
      // EnsureView call.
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
        return XName.Get(TDMSListContents.ElementName, "http://www.ni.com/LabVIEW.VI");
      }
    }

    [XmlParserFactoryMethod("TDMSListContents", "http://www.ni.com/LabVIEW.VI")]
    public static TDMSListContents Create(IElementCreateInfo elementCreateInfo)
    {
      TDMSListContents tdmsListContents = new TDMSListContents();
      ((Element) tdmsListContents).Init(elementCreateInfo);
      return tdmsListContents;
    }

    /// <summary>
    /// Ensures the view of this <see cref="T:NationalInstruments.VI.SourceModel.TDMSListContents" />.
    /// </summary>
    /// <param name="hints">The iconize hints.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
      // A template hint wins over a bounds hint; with neither hint nothing is rearranged.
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
      // Indices 0 to 3 are the outputs, placed down the right edge at x=40. Indices 4 to 6 are the
      // inputs, placed on the left edge at y=35, 15 and 5, with y=25 left empty on that side.
      NodeTerminal[] array = this._terminals.OfType<NodeTerminal>().ToArray<NodeTerminal>();
      array[0].Hotspot = new SMPoint(40f, 35f);
      array[1].Hotspot = new SMPoint(40f, 25f);
      array[2].Hotspot = new SMPoint(40f, 15f);
      array[3].Hotspot = new SMPoint(40f, 5f);
      array[4].Hotspot = new SMPoint(0.0f, 35f);
      array[5].Hotspot = new SMPoint(0.0f, 15f);
      array[6].Hotspot = new SMPoint(0.0f, 5f);
    }

    /// <inheritdoc />
    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      return (NationalInstruments.Dfir.Node) TDMSListContentsPrimitive.Create(null);
    }

    /// <summary>Gets the group or channel names output terminal.</summary>
    /// <value>The terminal.</value>
    public Terminal GroupOrChannelNamesTerminal
    {
      get
      {
        // Position 1 is the second terminal added in the constructor, group/channel names;
        // reordering the constructor changes what this returns.
        return Enumerable.ElementAt<Terminal>(this.Terminals, 1);
      }
    }

    /// <summary>Gets the  group name's output terminal.</summary>
    /// <value>The terminal.</value>
    public Terminal GroupNamesTerminal
    {
      get
      {
        // Position 2 corresponds to the group names output added third in the constructor.
        return Enumerable.ElementAt<Terminal>(this.Terminals, 2);
      }
    }

    /// <summary>Gets the group name input terminal.</summary>
    /// <value>The terminal.</value>
    public Terminal GroupNameInTerminal
    {
      get
      {
        // Position 5 corresponds to the group name input; its Connected state drives the kind and
        // documentation switches below.
        return Enumerable.ElementAt<Terminal>(this.Terminals, 5);
      }
    }

    /// <inheritdoc />
    public override string TerminalSpecificKind(Terminal terminal)
    {
      // For example, with group name wired, the group names output reports SpecificKind + ".group
      // name out"; when it is unwired, the base kind is returned.
      if (terminal == this.GroupNamesTerminal && this.GroupNameInTerminal.Connected)
        return this.SpecificKind + "." + TDMSListContents.GroupNameOutIdentifier;
      if (terminal == this.GroupOrChannelNamesTerminal && this.GroupNameInTerminal.Connected)
        return this.SpecificKind + "." + TDMSListContents.ChannelNamesIdentifier;
      return base.TerminalSpecificKind(terminal);
    }

    /// <inheritDoc />
    public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
    {
      // Only this node's own terminals are accepted; a terminal owned by another element throws.
      if (terminal.Owner != this)
        throw new InvalidOperationException();
      if (terminal == this.GroupNamesTerminal || terminal == this.GroupOrChannelNamesTerminal)
      {
        // The outer check guarantees that one of the branches below assigns this, so the empty
        // initial value is only a placeholder.
        string path2 = string.Empty;
        if (terminal == this.GroupNamesTerminal)
          path2 = this.GroupNameInTerminal.Connected ? TDMSListContents.GroupNameOutIdentifier : terminal.TerminalIdentifier;
        else if (terminal == this.GroupOrChannelNamesTerminal)
          path2 = this.GroupNameInTerminal.Connected ? TDMSListContents.ChannelNamesIdentifier : terminal.TerminalIdentifier;
        // The key is the resource base name, "_", and the chosen suffix. For example, with group
        // name wired, the group/channel names output looks up base + "_channel names"; when it is
        // unwired, it uses its own terminal identifier.
        return (IDocumentation) new Documentation((IDocumentation) StaticDocumentation.RetrieveForTerminal((Element) this, DocumentationResourceHelpers.GetResourceBaseName((Element) this) + "_" + path2));
      }
      // Terminals other than the two name outputs keep the default documentation lookup.
      return base.CreateDocumentationForTerminal(terminal);
    }

    /// <summary>
    /// The fixed node terminals property for the <see cref="T:NationalInstruments.VI.SourceModel.TDMSListContents" /> element.
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<TDMSListContents>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
  }
}
