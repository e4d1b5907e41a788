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
  /// GenerateOccurrence primitive node
  /// </summary>
  public class GenerateOccurrence : Node,
                                    NationalInstruments.Compiler.IDfirBuilderNodeProvider
  {
    /// <summary>
    /// Name of the XML element associated with the 'GenerateOccurrence' node
    /// </summary>
    public const string ElementName = "GenerateOccurrence";

    /// <summary>
    /// A single terminal, so index 0 in SetIconViewGeometry is always this output.
    /// </summary>
    private readonly NationalInstruments.SourceModel.OneItemEnumerable<Element> _terminals;

    /// <summary>
    /// Protected no-args constructor for the node.  This constructor is used
    /// for all creation (including pasting).
    /// </summary>
    protected GenerateOccurrence()
    {
      // The occurrence is carried as a 32-bit integer, the same type the wait and set nodes take
      // as input, so it can be wired straight to them.
      _terminals.Item0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Int32, "occurrence");

      // Called after the terminal is created, since the hotspot code reads index 0.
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
    [XmlParserFactoryMethod("GenerateOccurrence", "http://www.ni.com/LabVIEW.VI")]
    public static GenerateOccurrence Create(IElementCreateInfo elementCreateInfo)
    {
      var go = new GenerateOccurrence();
      go.Init(elementCreateInfo);

      return go;
    }

    /// <summary>
    /// Instructs the node to make sure that the View is as correct and
    /// up-to-date as possible.
    /// </summary>
    /// <param name="hints">Helpful hint flags that specify which parts of the View
    /// have changed and may need to be checked.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
      // Template changes take priority; a bounds-only change just repositions outputs in list
      // view.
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
      // Fixed 40 by 40 icon; the one output sits at the right edge, vertically centred at y 20.
      Bounds = new SMRect(Left, Top, 40, 40);
      var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
      nodeTerminals[0].Hotspot = new Core.SMPoint(40, 20);
    }

    #region IDfirBuilderNodeProvider Implementaion

    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // No terminal info is passed to the primitive, so it does not depend on how the terminal is
      // wired.
      return GenerateOccurrencePrimitive.Create(null);
    }

    #endregion

    /// <summary>
    /// Access the exposed property for getting the terminals that should be connected to this node and the order they should be in
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NationalInstruments.VI.SourceModel.GenerateOccurrence>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
  }
}
