/*
 * Defines a diagram node with an error input and three outputs: application name, argument string
 * array, and error out. Its terminals are fixed in the private constructor and serialized as a
 * fixed list. EnsureView switches between a 40×40 icon layout and the inherited list layout.
 * BuildDfirNode creates a Dfir.GetCommandLineArguments and passes on the compiler's terminal
 * infos.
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
  public class GetCommandLineArguments : Node, IDfirBuilderNodeProvider
  {
    private const string ElementName = "GetCommandLineArguments";
    /// <summary>
    /// The order is error in, appname, args, error out. SetIconViewGeometry assigns hotspots by
    /// these indices, so reordering moves terminals on the icon.
    /// </summary>
    private readonly IReadOnlyList<NodeTerminal> _terminals;

    private GetCommandLineArguments()
    {
      var errorIn = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
       var appName = new NodeTerminal(Direction.Output, SolvaNia.String, "appname");
       var args = new NodeTerminal(Direction.Output, SolvaNia.StringArray1D, "args");
      var errorOut = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");

      _terminals = new[]
                   {
                     errorIn,
                     appName,
                     args,
                     errorOut
                   }.ToReadOnlyList();

      // Applied before Initialize, so the bounds use whatever Left/Top the node has at that
      // moment.
      SetIconViewGeometry();
    }

    public override IEnumerable<Element> Components { get { return _terminals; } }

    public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }
    
    [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
    public static GetCommandLineArguments Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new GetCommandLineArguments();
      result.Initialize(elementCreateInfo);
      return result;
    }
    
    /// <summary>
    /// A template hint chooses the icon or list layout, a bounds hint lays out only the outputs
    /// again, and with no hint nothing happens.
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
    /// On a 40×40 icon, error in sits on the left edge at y 35. The outputs sit on the right edge
    /// at y 5, 15 and 35, so error out lines up with error in.
    /// </summary>
    private void SetIconViewGeometry()
    {
      Bounds = new SMRect(Left, Top, 40, 40);

      var terminals = _terminals.OfType<NodeTerminal>().ToArray();
      terminals[0].Hotspot = new SMPoint(0, 35);
      terminals[1].Hotspot = new SMPoint(40, 5);
      terminals[2].Hotspot = new SMPoint(40, 15);
      terminals[3].Hotspot = new SMPoint(40, 35);
    }

    /// <summary>
    /// Persists the four fixed terminals and their connections through the fixed-reference
    /// serializer.
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol =
      ExposeFixedNodeTerminalsProperty<GetCommandLineArguments>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

    #region IDfirBuilderNodeProvider Members

    /// <summary>
    /// Unlike GenerateOccurrence, this passes terminalInfo.TerminalInfos so the DFIR node can map
    /// its terminals.
    /// </summary>
    public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      return Dfir.GetCommandLineArguments.Create(null, terminalInfo.TerminalInfos);
    }

    #endregion
  }
}
