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
  /// AutomationOpen primitive node
  /// </summary>
  public class AutomationOpen : Node,
                                NationalInstruments.Compiler.IDfirBuilderNodeProvider
  {
    /// <summary>
    /// Name of the XML element associated with the 'AutomationOpen' node
    /// </summary>
    public const string ElementName = "AutomationOpen";

    /// <summary>
    /// Six terminals, outputs first at indexes 0 and 1, then four inputs; the hotspot code indexes
    /// all six by these positions.
    /// </summary>
    private readonly NationalInstruments.SourceModel.SixItemEnumerable<Element> _terminals;

    /// <summary>
    /// Protected no-args constructor for the node.  This constructor is used
    /// for all creation (including pasting).
    /// </summary>
    protected AutomationOpen()
    {
      _terminals.Item0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "error out");

      // Starts with an empty automation type; the output and input refnum share it.
      _terminals.Item1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.NativeTarget.ActiveXNITypeHelper.EmptyActiveXType, "Automation Refnum Output");

      _terminals.Item2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "error in (no error)");
      _terminals.Item3 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "open new instance (false)");
      // The label states that an empty machine name opens a local reference.
      _terminals.Item4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.String, "machine name (\"\":  open local reference)");
      // Refnum input at index 5, placed top left opposite the refnum output at top right.
      _terminals.Item5 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.NativeTarget.ActiveXNITypeHelper.EmptyActiveXType, "Automation Refnum Input");

      // Runs after all six terminals are set, since the hotspot code indexes 0 to 5 and throws if
      // one is missing.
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
    [XmlParserFactoryMethod("AutomationOpen", "http://www.ni.com/LabVIEW.VI")]
    public static AutomationOpen Create(IElementCreateInfo elementCreateInfo)
    {
      var ao = new AutomationOpen();
      ao.Init(elementCreateInfo);

      return ao;
    }

    /// <summary>
    /// Instructs the node to make sure that the View is as correct and
    /// up-to-date as possible.
    /// </summary>
    /// <param name="hints">Helpful hint flags that specify which parts of the View
    /// have changed and may need to be checked.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
      // The template check comes first; a bounds-only change just rearranges list view outputs.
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
      // In the 40 by 40 icon the outputs sit on the right at y 5 and 35, and the inputs run down
      // the left at 5, 15, 25 and 35, 10 apart, so each refnum and error pair lines up across the
      // icon.
      Bounds = new SMRect(Left, Top, 40, 40);
      var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
      nodeTerminals[0].Hotspot = new Core.SMPoint(40, 35);
      nodeTerminals[1].Hotspot = new Core.SMPoint(40, 5);
      nodeTerminals[2].Hotspot = new Core.SMPoint(0, 35);
      nodeTerminals[3].Hotspot = new Core.SMPoint(0, 25);
      nodeTerminals[4].Hotspot = new Core.SMPoint(0, 15);
      nodeTerminals[5].Hotspot = new Core.SMPoint(0, 5);
    }

    #region IDfirBuilderNodeProvider Implementaion

    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // No terminal info is passed, so the refnum type set on the terminals is not handed to the
      // primitive here.
      return AutomationOpenPrimitive.Create(null);
    }

    #endregion

    /// <summary>
    /// Access the exposed property for getting the terminals that should be connected to this node and the order they should be in
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NationalInstruments.VI.SourceModel.AutomationOpen>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
  }
}
