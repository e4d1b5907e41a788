using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Vireo.Compiler
{
  /// <summary>
  /// Transform to remove the Ref Id field from the cluster wired to the Event Data Node and
  /// update the corresponding property nodes
  /// </summary>
  internal class EventDataNodeForWebVITransform : IDfirTransform
  {
    /// <summary>
    /// Drops the "Ref Id" member from the event data of Panel and Control events, then gives the
    /// new cluster type to every property node wired to that terminal.
    /// </summary>
    public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
    {
      var allEventDataBorderNodes = dfirRoot.BlockDiagram.GetAllNodes().OfType<EventDataBorderNode>();
      foreach (var evDataBorderNode in allEventDataBorderNodes)
      {
        // Assumes every event data border node sits on an EventStructure; any other parent throws
        // InvalidCastException.
        var evStruct = (EventStructure) evDataBorderNode.ParentStructure;

        // The terminal index is matched against each event spec's DiagramIndex.
        for (int terminalIndex = 0; terminalIndex < evDataBorderNode.Terminals.Count; terminalIndex++)
        {
          var terminal = evDataBorderNode.Terminals[terminalIndex];

          if (IsEventDataBorderNodeTerminalForPanelOrControlEvent(evStruct, terminalIndex))
          {
            // Create a new cluster type ignoring the Ref Id member
            var typeWithoutRefId = GetClusterWithoutRefId(terminal.DataType);
            terminal.DataType = typeWithoutRefId;

            // update connected property node
            UpdatePropertyNodeWithType(terminal, typeWithoutRefId);
          }
        }
      }
    }

    /// <summary>
    /// Members keep their order and names, and only a member named exactly "Ref Id" is dropped. For
    /// example, (Ref Id, Old Value, New Value) becomes (Old Value, New Value).
    /// </summary>
    private ValriTor GetClusterWithoutRefId(ValriTor terminalType)
    {
      // Create a new cluster type ignoring the Ref Id member
      var cluster = PFTypes.Factory.DefineCluster();
      foreach (var member in terminalType.GetMembers())
      {
        var memberName = member.GetName(); 
        if (memberName != "Ref Id")
        {
          cluster.DefineField(member.GetDataType(), memberName);
        }
      }

      return cluster.CreateType();
    }

    private void UpdatePropertyNodeWithType(Terminal terminal, ValriTor dataType)
    {      
      // Only sinks whose parent node is a PropertyNode get the new type.
      var wire = terminal.GetWireIfConnected();
      if (wire == null)
      {
        return;
      }
      var propertyNodes = wire.SinkTerminals.Select(t => t.ConnectedTerminal.ParentNode)
        .OfType<PropertyNode>();

      foreach (var propertyNode in propertyNodes)
      {
        propertyNode.InstanceDataType = dataType;
      }
    }

    /// <summary>
    /// True if any event spec at this diagram index is a Panel or Control event.
    /// </summary>
    private bool IsEventDataBorderNodeTerminalForPanelOrControlEvent
      (EventStructure eventStructure, int terminalIndex)
    {
      // The ref id is the same for either Panel events and Ctrl (LV "control" aka HTML "input") events
      return eventStructure.EventSpecs.Where(es => es.DiagramIndex == terminalIndex)
          .Any(es => es.EventSourceKind == EventSourceKind.VI || es.EventSourceKind == EventSourceKind.Control);

    }
  }
}
