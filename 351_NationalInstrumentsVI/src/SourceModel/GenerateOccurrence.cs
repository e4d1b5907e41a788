/*
 * Defines a diagram node with a single Int32 output terminal, "occurrence", created in the private
 * constructor and exposed as a fixed terminal list for serialization. EnsureView switches between
 * a 40×40 icon layout and the inherited list layout. BuildDfirNode turns the node into a
 * GenerateOccurrencePrimitive for compilation.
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
  public class GenerateOccurrence : Node, IDfirBuilderNodeProvider
  {
    const string ElementName = "GenerateOccurrence";

    private readonly IReadOnlyList<NodeTerminal> _terminals;

    /// <summary>
    /// The terminal list is fixed at construction and never changes afterward. The icon geometry is
    /// applied here, before Initialize runs in Create.
    /// </summary>
    private GenerateOccurrence()
    {
      var occurrenceTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int32, "occurrence");

      _terminals = new[]
      {
        occurrenceTerminal
      }.ToReadOnlyList();
      SetIconViewGeometry();
    }

    /// <summary>
    /// Index 0 is valid because the list always holds exactly one terminal.
    /// </summary>
    public NodeTerminal OutputTerminal => _terminals[0];

    public static readonly PropertySymbol NodeTerminalsPropertySymbol =
      ExposeFixedNodeTerminalsProperty<GenerateOccurrence>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

    public override IEnumerable<Element> Components => _terminals;


    public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

    [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
    public static GenerateOccurrence Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new GenerateOccurrence();
      result.Initialize(elementCreateInfo);
      return result;
    }
    
     /// <summary>
     /// A template hint picks the icon or list arrangement, a bounds hint only lays out the outputs
     /// again, and with neither hint nothing changes.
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
    /// Keeps the current Left/Top but forces a 40×40 size. The hotspot (40, 20) puts the output at
    /// the middle of the right edge.
    /// </summary>
    private void SetIconViewGeometry()
    {
      Bounds = new SMRect(Left, Top, 40, 40);

      var terminals = _terminals.OfType<NodeTerminal>().ToArray();
      terminals[0].Hotspot = new SMPoint(40, 20);
    }

    #region IDfirBuilderNodeProvider Members
    public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // terminalInfo and helper are not used; the primitive is created with a null argument and no
      // terminal mapping.
      var generateOccurrence = GenerateOccurrencePrimitive.Create(null);

      return generateOccurrence;
    }
    #endregion
  }
}
