using System;
using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
  /// <summary>
  /// LabVIEW Execution System node class.
  /// </summary>
  public sealed class RotateLeftWithCarryPrimitive : Primitive
{
    /// <summary>
    /// Both outputs come before both inputs, and the two terminals named "value" differ only by
    /// direction. Code must therefore use the indexed properties, not the names, to tell them
    /// apart.
    /// </summary>
    private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
    {
      new CommonPluginNodeTerminalInfo() { Name = "value", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.Int32},
      new CommonPluginNodeTerminalInfo() { Name = "msb carry out", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.Boolean},
      new CommonPluginNodeTerminalInfo() { Name = "value", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Int32},
      new CommonPluginNodeTerminalInfo() { Name = "carry", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Boolean},
    };
    ///<summary>
    /// Creates a new RotateLeftWithCarry WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private RotateLeftWithCarryPrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {
      // The types declared in the table are cleared once the terminals exist, so the Int32 and
      // Boolean entries only describe intent. Actual types are left for later inference.
      ClearTerminalTypes();}

    /// <summary>
    /// The copy takes its terminals from the source node and does not call ClearTerminalTypes
    /// again, so whatever types the source holds are carried over.
    /// </summary>
    private RotateLeftWithCarryPrimitive(Diagram newParentDiagram, RotateLeftWithCarryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new RotateLeftWithCarry WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new RotateLeftWithCarry WPA node instance.
    /// </returns>
    public static RotateLeftWithCarryPrimitive Create(Diagram diagram)
    {
      return new RotateLeftWithCarryPrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitRotateLeftWithCarryPrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new RotateLeftWithCarryPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region public properties
    /// <summary>
    /// Output value at 0 and carry out at 1; the inputs start at 2.
    /// </summary>
    public Terminal ValueOutTerminal => Terminals[0];
    public Terminal CarryOutTerminal => Terminals[1];
    public Terminal ValueInTerminal => Terminals[2];
    public Terminal CarryInTerminal => Terminals[3];

    #endregion

      public override int ResourceId => 1606;

      public Terminal CarryTerminal => Terminals[3];
      public Terminal InputValueTerminal => Terminals[2];
      public Terminal MsbCarryOutTerminal => Terminals[1];
      public Terminal OutputValueTerminal => Terminals[0];
  }
}
