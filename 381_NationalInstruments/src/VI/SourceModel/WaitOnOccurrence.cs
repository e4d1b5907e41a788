namespace NationalInstruments.VI.SourceModel
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Linq;
  using Core;
  using Dfir;
  using NationalInstruments;
  using NationalInstruments.Compiler;
  using NationalInstruments.DynamicProperties;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Persistence;
  using VI.Dfir;
  using NationalInstruments.Dfir.Plugin;

  /// <summary>
  /// WaitOnOccurrence primitive node
  /// </summary>
  public class WaitOnOccurrence : Node,
                                  NationalInstruments.Compiler.IDfirBuilderNodeProvider
  {
    /// <summary>
    /// Name of the XML element associated with the 'WaitOnOccurrence' node
    /// </summary>
    public const string ElementName = "WaitOnOccurrence";

    /// <summary>
    /// Four terminals in the order output first, then inputs; GetDefaultValueForTerminal and the
    /// hotspot code both depend on these index positions.
    /// </summary>
    private readonly NationalInstruments.SourceModel.FourItemEnumerable<Element> _terminals;

    /// <summary>
    /// Protected no-args constructor for the node.  This constructor is used
    /// for all creation (including pasting).
    /// </summary>
    protected WaitOnOccurrence()
    {
      // Index 0 is the only output; moving it would shift every input index and break the defaults
      // keyed on 1 and 3.
      _terminals.Item0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Boolean, "timed out");

      _terminals.Item1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "ignore previous");
      _terminals.Item2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "occurrence");
      // Timeout is in milliseconds as a 32-bit integer; its unwired default is given in
      // GetDefaultValueForTerminal.
      _terminals.Item3 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "timeout in milliseconds");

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
    /// Gets the underlying value for the specified terminal when it is not connected.
    /// </summary>
    public override object GetDefaultValueForTerminal(WireableTerminal terminal)
    {
      // Defaults are chosen by position, not name, so they follow the constructor order: 1 is
      // ignore previous, 3 is the timeout.
      var terminalIndex = terminal.Index;
      if (terminalIndex == 1)
      {
        // With nothing wired, ignore previous defaults to true.
        return true;
      }
      else if (terminalIndex == 3)
      {
        // With nothing wired, the timeout defaults to -1 rather than the base default.
        return -1;
      }
      // Any other index, including the occurrence input, uses the base default.
      return base.GetDefaultValueForTerminal(terminal);
    }

    /// <summary>
    /// Creation function that is called by the XML parser when created
    /// </summary>
    [XmlParserFactoryMethod("WaitOnOccurrence", "http://www.ni.com/LabVIEW.VI")]
    public static WaitOnOccurrence Create(IElementCreateInfo elementCreateInfo)
    {
      var wo = new WaitOnOccurrence();
      wo.Init(elementCreateInfo);

      return wo;
    }

    /// <summary>
    /// Instructs the node to make sure that the View is as correct and
    /// up-to-date as possible.
    /// </summary>
    /// <param name="hints">Helpful hint flags that specify which parts of the View
    /// have changed and may need to be checked.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
      // The template check comes first; bounds-only hints just rearrange outputs.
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
      // In the 40 by 40 icon the output sits on the right at mid height and the three inputs run
      // down the left edge at y 30, 20 and 10.
      Bounds = new SMRect(Left, Top, 40, 40);
      var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
      nodeTerminals[0].Hotspot = new Core.SMPoint(40, 20);
      nodeTerminals[1].Hotspot = new Core.SMPoint(0, 30);
      nodeTerminals[2].Hotspot = new Core.SMPoint(0, 20);
      nodeTerminals[3].Hotspot = new Core.SMPoint(0, 10);
    }

    #region IDfirBuilderNodeProvider Implementaion

    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // Built without terminal info, like the other occurrence nodes.
      return WaitOnOccurrencePrimitive.Create(null);
    }

    #endregion

    /// <summary>
    /// Access the exposed property for getting the terminals that should be connected to this node and the order they should be in
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NationalInstruments.VI.SourceModel.WaitOnOccurrence>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
  }
}
