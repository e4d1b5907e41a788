/*
 * Wraps a XilinxIPComponent as a diagram node and lets callers feed its XCO parameters in as
 * string constants. Port data types come from each port's high-level type, and copying a node
 * yields another node of this type on the new diagram.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Fpga.IP;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
  public class XilinxIPComponentNode : XilinxCoregenComponent
  {
    protected XilinxIPComponentNode(Diagram parentDiagram, XilinxIPComponent component)
      : base(parentDiagram, component)
    {
    }

    protected XilinxIPComponentNode(Diagram diagram, XilinxIPComponentNode nodeToCopy, NodeCopyInfo copyInfo)
      : base(diagram, nodeToCopy, copyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new XilinxIPComponentNode((Diagram) newParentNode, this, copyInfo);
    }

    public static XilinxIPComponentNode Create(Diagram parentDiagram, XilinxIPComponent component)
    {
      return new XilinxIPComponentNode(parentDiagram, component);
    }

    protected override ValriTor PortDataType(IPort port)
    {
      // Throws InvalidCastException for a port that does not implement IParameter;
      // XilinxIPComponentPort does implement it.
      return ((IParameter)port).HighLevelDataType;
    }

    public void CreateParameterConstants(Dictionary<string, string> xcoParameters)
    {
      foreach (var xcoParameter in xcoParameters)
      {
        var parameterName = xcoParameter.Key;
        var parameterValue = xcoParameter.Value;

        // Matches on the generic's name; a parameter name with no generic terminal leaves
        // targetTerminal null.
        var targetTerminal = GenericTerminals.FirstOrDefault((term) => GetGeneric(term).Name == parameterName);

        // Constants created and wired for earlier dictionary entries remain in the diagram when a
        // later entry throws here.
        if (targetTerminal == null || WiringHelpers.GetUltimateSourceTerminal(targetTerminal) != null)
          throw new InvalidOperationException("Expected unconnected generic terminal for XCO parameter: " + parameterName);

        var constant = Constant.Create(ParentDiagram, parameterValue, PFTypes.String);
        constant.OutputTerminal.DataType = PFTypes.String;

        WiringHelpers.WireTogether(constant.OutputTerminal, targetTerminal, SourceModelIdCollection.Empty, true);
      }
    }
  }
}
