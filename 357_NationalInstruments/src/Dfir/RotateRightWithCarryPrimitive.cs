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
  public sealed class RotateRightWithCarryPrimitive : Primitive
{
    /// <summary>
    /// Same layout as the left-rotate node, but the carry out is the least significant bit. Both
    /// "value" terminals share a name, so address them by index.
    /// </summary>
    private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
    {
      new CommonPluginNodeTerminalInfo() { Name = "value", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.Int32},
      new CommonPluginNodeTerminalInfo() { Name = "lsb carry out", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.Boolean},
      new CommonPluginNodeTerminalInfo() { Name = "value", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Int32},
      new CommonPluginNodeTerminalInfo() { Name = "carry", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Boolean},
    };
    ///<summary>
    /// Creates a new RotateRightWithCarry WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private RotateRightWithCarryPrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Copy path for CopyNodeInto. Unlike the left-rotate node, the constructor above keeps the
    /// declared Int32 and Boolean types.
    /// </summary>
    private RotateRightWithCarryPrimitive(Diagram newParentDiagram, RotateRightWithCarryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new RotateRightWithCarry WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new RotateRightWithCarry WPA node instance.
    /// </returns>
    public static RotateRightWithCarryPrimitive Create(Diagram diagram)
    {
      return new RotateRightWithCarryPrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitRotateRightWithCarryPrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The parent must be a Diagram or the cast throws.
        return new RotateRightWithCarryPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region public properties
    /// <summary>
    /// Outputs occupy 0 and 1, inputs 2 and 3, following the table order.
    /// </summary>
    public Terminal ValueOutTerminal => Terminals[0];
    public Terminal CarryOutTerminal => Terminals[1];
    public Terminal ValueInTerminal => Terminals[2];
    public Terminal CarryInTerminal => Terminals[3];

    #endregion

      public override int ResourceId => 1607;

      public Terminal CarryTerminal => Terminals[3];
      public Terminal InputValueTerminal => Terminals[2];
      public Terminal LsbCarryOutTerminal => Terminals[1];
      public Terminal OutputValueTerminal => Terminals[0];
  }
}
