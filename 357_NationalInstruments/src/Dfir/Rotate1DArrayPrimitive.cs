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
  public sealed class Rotate1DArrayPrimitive : Primitive
{
    /// <summary>
    /// Three terminals, ordered output, array, n. The properties read them as indexes 0, 1 and 2.
    /// The output name says the last n elements come first; for example, n = 2 on [a,b,c,d] gives
    /// [c,d,a,b].
    /// </summary>
    private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
    {
      new CommonPluginNodeTerminalInfo() { Name = "array (last n elements first)", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.DoubleArray1D},
      new CommonPluginNodeTerminalInfo() { Name = "array", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.DoubleArray1D},
      new CommonPluginNodeTerminalInfo() { Name = "n", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Int32},
    };
    ///<summary>
    /// Creates a new Rotate1DArray WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private Rotate1DArrayPrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Copy path for CopyNodeInto; the terminals come from the copied node, not from the table.
    /// </summary>
    private Rotate1DArrayPrimitive(Diagram newParentDiagram, Rotate1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new Rotate1DArray WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new Rotate1DArray WPA node instance.
    /// </returns>
    public static Rotate1DArrayPrimitive Create(Diagram diagram)
    {
      return new Rotate1DArrayPrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitRotate1DArrayPrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The parent must be a Diagram or the cast throws.
        return new Rotate1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region public properties
    /// <summary>
    /// Indexes 0, 1 and 2 follow the table order; reordering the table changes which wire each
    /// property returns.
    /// </summary>
    public Terminal ArrayOutTerminal => Terminals[0];
    public Terminal ArrayInTerminal => Terminals[1];
    public Terminal NTerminal => Terminals[2];

    #endregion

      public Terminal InputArrayTerminal => Terminals[1];
      public Terminal OutputArrayTerminal => Terminals[0];

      public override int ResourceId => 1906;
  }
}
