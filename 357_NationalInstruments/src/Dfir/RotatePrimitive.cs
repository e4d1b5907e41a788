using System;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
  /// <summary>
  /// LabVIEW Execution System node class.
  /// </summary>
  public sealed class RotatePrimitive : Primitive
{
    /// <summary>
    /// x, y and the result are all Int16. Indexes are 0 for the output, 1 for x and 2 for y,
    /// matching the properties below.
    /// </summary>
    private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
    {
      new CommonPluginNodeTerminalInfo() { Name = "x rotated left by y", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.Int16},
      new CommonPluginNodeTerminalInfo() { Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Int16},
      new CommonPluginNodeTerminalInfo() { Name = "y", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Int16},
    };
    ///<summary>
    /// Creates a new Rotate WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private RotatePrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Used only by CopyNodeInto; terminals are copied from the source node.
    /// </summary>
    private RotatePrimitive(Diagram newParentDiagram, RotatePrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new Rotate WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new Rotate WPA node instance.
    /// </returns>
    public static RotatePrimitive Create(Diagram diagram)
    {
      return new RotatePrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitRotatePrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The parent must be a Diagram or the cast throws.
        return new RotatePrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region public properties
    /// <summary>
    /// Index 0 is the "x rotated left by y" output, as declared first in the table.
    /// </summary>
    public Terminal OutputTerminal => Terminals[0];
    /// <summary>
    /// x is at index 1 and y at 2; swapping the table entries would swap these.
    /// </summary>
    public Terminal XTerminal => Terminals[1];
    public Terminal YTerminal => Terminals[2];

    #endregion

      public override int ResourceId => 1082;

      public Terminal XRotatedLeftByYTerminal => Terminals[0];
  }
}
