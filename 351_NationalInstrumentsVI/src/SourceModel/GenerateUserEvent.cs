/*
 * Defines a diagram node with four inputs and two outputs: user event, event data, priority, error
 * in, and user event out, error out. Its terminals are created in Initialize, not in the
 * constructor, so they stay null until Create has run. Each is registered with
 * OnComponentInserted. EnsureView resets the 40×40 icon geometry and hotspots, or falls back to
 * the inherited list layout. Visitors that implement IVirtualInstrumentVisitor get a dedicated
 * callback.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
  public sealed class GenerateUserEvent : Node
  {
    private const string ElementName = "GenerateUserEvent";

    /// <summary>
    /// All terminal properties stay null until Initialize runs, so Components yields nulls on an
    /// uninitialized instance.
    /// </summary>
    private GenerateUserEvent()
    {
    }
    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
    }
    
    public NodeTerminal ErrorInTerminal { get; private set; }
    public NodeTerminal ErrorOutTerminal { get; private set; }
    public NodeTerminal ValueInTerminal { get; private set; }
    public NodeTerminal ReferenceOutTerminal { get; private set; }
    public NodeTerminal ReferenceInTerminal { get; private set; }
    public NodeTerminal PriorityTerminal { get; private set; }

    /// <summary>
    /// This yield order is the component order. It differs from the hotspot row order, where
    /// priority is row 2 and error in is row 3.
    /// </summary>
    public override IEnumerable<Element> Components
    {
      get
      {
        yield return ReferenceInTerminal;
        yield return ValueInTerminal;
        yield return ErrorInTerminal;
        yield return PriorityTerminal;
        yield return ReferenceOutTerminal;
        yield return ErrorOutTerminal;
      }
    }

    [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
    public static GenerateUserEvent Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new GenerateUserEvent();
      result.Initialize(elementCreateInfo);
      return result;
    }
    /// <summary>
    /// base.Initialize runs first. Width is set before the output hotspots because they are
    /// computed from Width (40).
    /// </summary>
    protected override void Initialize(IElementCreateInfo info)
    {
      base.Initialize(info);

      Width = 40;
      Height = 40;

      // The inputs stack down the left edge in rows 0 to 3: user event 0, event data 1, priority
      // 2, error in 3. Event data starts as an empty cluster type.
      ReferenceInTerminal = new NodeTerminal(Direction.Input, EventDataTypes.DefaultEvent, "user event", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large));
      ValueInTerminal = new NodeTerminal(Direction.Input, PFTypes.EmptyCluster, "event data", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 1));
      PriorityTerminal = new NodeTerminal(Direction.Input, EventDataTypes.EventPriority, "priority", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 2));
      ErrorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3));
      // The outputs sit on the right edge at x = Width, in rows 0 and 3, so each lines up with its
      // matching input.
      ReferenceOutTerminal = new NodeTerminal(Direction.Output, EventDataTypes.DefaultEvent, "user event out", TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width));
      ErrorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out", TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, 3));

      // Registers each new terminal as a component; this uses the same order as Components.
      OnComponentInserted(ReferenceInTerminal);
      OnComponentInserted(ValueInTerminal);
      OnComponentInserted(ErrorInTerminal);
      OnComponentInserted(PriorityTerminal);
      OnComponentInserted(ReferenceOutTerminal);
      OnComponentInserted(ErrorOutTerminal);
    }

    public override void EnsureView(EnsureViewHints hints)
    {
      if (hints.HasTemplateHint())
      {
        if (Template == ViewElementTemplate.Icon)
        {
          Width = 40;
          Height = 40;
          // Guards against EnsureView running before Initialize. Only ReferenceInTerminal is
          // checked, because Initialize creates all six terminals together.
          if(ReferenceInTerminal != null)
          {
            ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large);
            ValueInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 1);
            PriorityTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 2);
            ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);

            // The output hotspots are recomputed from the Width just reset to 40.
            ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width);
            ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, 3);
          }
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
     /// An IVirtualInstrumentVisitor gets VisitGenerateUserEvent instead of the base dispatch,
     /// never both.
     /// </summary>
     public override void AcceptVisitor(IElementVisitor visitor)
    {
      if (visitor is IVirtualInstrumentVisitor vi)
      {
        vi.VisitGenerateUserEvent(this);
      }
      else
      {
        base.AcceptVisitor(visitor);
      }
    }
  }
}
