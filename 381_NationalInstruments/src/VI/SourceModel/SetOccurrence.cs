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
  /// SetOccurrence primitive node
  /// </summary>
  public class SetOccurrence : Node,
                               NationalInstruments.Compiler.IDfirBuilderNodeProvider
  {
    /// <summary>
    /// Name of the XML element associated with the 'SetOccurrence' node
    /// </summary>
    public const string ElementName = "SetOccurrence";

    /// <summary>
    /// A single input terminal, so index 0 in SetIconViewGeometry is always it.
    /// </summary>
    private readonly NationalInstruments.SourceModel.OneItemEnumerable<Element> _terminals;

    /// <summary>
    /// Protected no-args constructor for the node.  This constructor is used
    /// for all creation (including pasting).
    /// </summary>
    protected SetOccurrence()
    {
      // Takes the 32-bit integer occurrence produced by the generate node; this node has no
      // outputs.
      _terminals.Item0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "occurrence");

      // Must follow terminal creation, since the hotspot code reads index 0.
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
    [XmlParserFactoryMethod("SetOccurrence", "http://www.ni.com/LabVIEW.VI")]
    public static SetOccurrence Create(IElementCreateInfo elementCreateInfo)
    {
      var so = new SetOccurrence();
      so.Init(elementCreateInfo);

      return so;
    }

    /// <summary>
    /// Instructs the node to make sure that the View is as correct and
    /// up-to-date as possible.
    /// </summary>
    /// <param name="hints">Helpful hint flags that specify which parts of the View
    /// have changed and may need to be checked.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
      // A template change relayouts everything; a bounds-only change only moves list view outputs.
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
      // Fixed 40 by 40 icon with the single input on the left edge at mid height, y 20.
      Bounds = new SMRect(Left, Top, 40, 40);
      var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
      nodeTerminals[0].Hotspot = new Core.SMPoint(0, 20);
    }

    #region IDfirBuilderNodeProvider Implementaion

    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // The primitive is created without terminal info, so wiring does not affect it.
      return SetOccurrencePrimitive.Create(null);
    }

    #endregion

    /// <summary>
    /// Access the exposed property for getting the terminals that should be connected to this node and the order they should be in
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NationalInstruments.VI.SourceModel.SetOccurrence>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
  }
}
