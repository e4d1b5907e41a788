/*
 * Defines a diagram node with a single Path output terminal and no inputs, fixed in the private
 * constructor. EnsureView switches between a 30×30 icon layout and the inherited list layout.
 * BuildDfirNode turns the node into a Dfir.GetComponentDirectory that receives the compiler's
 * terminal infos.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
  public class GetComponentDirectory : Node, IDfirBuilderNodeProvider
  {
    private const string ElementName = "GetComponentDirectory";
    private readonly IReadOnlyList<NodeTerminal> _terminals;

    /// <summary>
    /// The only terminal is the "Path" output, so its index is 0.
    /// </summary>
    private GetComponentDirectory()
    {
      var path = new NodeTerminal(Direction.Output, SolvaNia.Path, "Path");

      _terminals = new[]
                   {
                     path
                   }.ToReadOnlyList();

      SetIconViewGeometry();
    }

    /// <summary>
    /// Safe to index 0 because the list is built with exactly one entry and never changes.
    /// </summary>
    public NodeTerminal OutputTerminal => _terminals[0];

    public override IEnumerable<Element> Components => _terminals;

    public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

    [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
    public static GetComponentDirectory Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new GetComponentDirectory();
      result.Initialize(elementCreateInfo);
      return result;
    }
    /// <summary>
    /// With a template hint it switches between icon and list layout; with only a bounds hint it
    /// rearranges the outputs; otherwise it leaves the view unchanged.
    /// </summary>
    public override void EnsureView(EnsureViewHints hints)
    {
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
    
    /// <summary>
    /// Uses a smaller 30×30 icon than the other nodes. The hotspot (30, 15) puts the output at the
    /// middle of the right edge.
    /// </summary>
    private void SetIconViewGeometry()
    {
      Bounds = new SMRect(Left, Top, 30, 30);

      var terminals = _terminals.OfType<NodeTerminal>().ToArray();
      terminals[0].Hotspot = new SMPoint(30, 15);
    }

    /// <summary>
    /// Serializes the fixed single-terminal list and its connections.
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol =
      ExposeFixedNodeTerminalsProperty<GetComponentDirectory>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

    #region IDfirBuilderNodeProvider Members
    /// <summary>
    /// The node is created with a null first argument and the terminal infos, which map the Path
    /// output to the DFIR node.
    /// </summary>
    public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      return new Dfir.GetComponentDirectory(null, terminalInfo.TerminalInfos);
    }
    #endregion
  }
}
