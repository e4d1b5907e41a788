namespace NationalInstruments.VI.SourceModel
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Linq;
  using Core;
  using Dfir;
  using NationalInstruments.Dfir.Plugin;
  using NationalInstruments;
  using NationalInstruments.Compiler;
  using NationalInstruments.DynamicProperties;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Persistence;
  using VI.Dfir;

  /// <summary>
  /// BuildDigitalData primitive node
  /// </summary>
  public class BuildDigitalData : Node,
                                  NationalInstruments.Compiler.IDfirBuilderNodeProvider
  {
    /// <summary>
    /// Name of the XML element associated with the 'BuildDigitalData' node
    /// </summary>
    public const string ElementName = "BuildDigitalData";

    /// <summary>
    /// Holds exactly three terminals; their order here is the order the fixed-terminals property
    /// exposes and the index order the icon hotspots rely on.
    /// </summary>
    private readonly NationalInstruments.SourceModel.ThreeItemEnumerable<Element> _terminals;

    /// <summary>
    /// Protected no-args constructor for the node.  This constructor is used
    /// for all creation (including pasting).
    /// </summary>
    protected BuildDigitalData()
    {
      // Item0 must stay the 2D byte array input, since SetIconViewGeometry places index 0 at the
      // top left of the icon.
      _terminals.Item0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.UInt8Array2D, "data");

      _terminals.Item1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.UInt32Array1D, "transitions");

      // The only output, placed on the right edge at mid height so the wire leaves the icon
      // centre.
      _terminals.Item2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.DigitalTable, "digital data out");

      // Runs after all three terminals exist, because the hotspot assignment indexes 0 to 2 and
      // would throw on a missing terminal.
      SetIconViewGeometry();
    }

    /// <summary>
    /// Returns the terminals and controls associated with this node.
    /// </summary>
    public override IEnumerable<Element> Components => _terminals;

    /// <summary>
    /// Gets the name of the XML element associated with this node.
    /// </summary>
    public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

    /// <summary>
    /// Creation function that is called by the XML parser when created
    /// </summary>
    [XmlParserFactoryMethod("BuildDigitalData", "http://www.ni.com/LabVIEW.VI")]
    public static BuildDigitalData Create(IElementCreateInfo elementCreateInfo)
    {
      var bdd = new BuildDigitalData();
      bdd.Init(elementCreateInfo);

      return bdd;
    }

    /// <summary>
    /// Instructs the node to make sure that the View is as correct and
    /// up-to-date as possible.
    /// </summary>
    /// <param name="hints">Helpful hint flags that specify which parts of the View
    /// have changed and may need to be checked.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
      // A template change rebuilds the whole layout, while a bare bounds change only needs the
      // list view outputs moved, so the template check must come first.
      if (hints.HasTemplateHint())
      {
        if (Template == ViewElementTemplate.Icon)
        {
          SetIconViewGeometry();
        }
        else
        {
          this.ArrangeListView();
        }
      }
      else if (hints.HasBoundsHint())
      {
        this.ArrangeListViewOutputs();
      }
    }

    private void SetIconViewGeometry()
    {
      // The icon is a fixed 40 by 40 square; the hotspots below are edge coordinates inside it, so
      // x 0 is the left edge and x 40 the right.
      Bounds = new SMRect(Left, Top, 40, 40);
      // OfType keeps the terminal order, so array index n is Item n.
      var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
      nodeTerminals[0].Hotspot = new Core.SMPoint(0, 10);
      nodeTerminals[1].Hotspot = new Core.SMPoint(0, 30);
      nodeTerminals[2].Hotspot = new Core.SMPoint(40, 20);
    }

    #region IDfirBuilderNodeProvider Implementaion

    /// <summary>
    /// Explicit implementation, unlike the other nodes, so this builder is reachable only through
    /// the interface; the terminal info is passed on to the plugin node.
    /// </summary>
    NationalInstruments.Dfir.Node IDfirBuilderNodeProvider.BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      return new BuildDigitalDataDfirPlugin(null, terminalInfo);
    }

    #endregion

    /// <summary>
    /// Access the exposed property for getting the terminals that should be connected to this node and the order they should be in
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NationalInstruments.VI.SourceModel.BuildDigitalData>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
  }
}
