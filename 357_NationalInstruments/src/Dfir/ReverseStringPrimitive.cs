using System;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
  /// <summary>
  /// LabVIEW Execution System node class.
  /// </summary>
  public sealed class ReverseStringPrimitive : Primitive
{
    /// <summary>
    /// Entry order fixes the terminal indexes: the reversed string is 0 and the input string is 1.
    /// The properties below depend on that order, so keep them in step with this array.
    /// </summary>
    private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
    {
      new CommonPluginNodeTerminalInfo() { Name = "reversed", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.String},
      new CommonPluginNodeTerminalInfo() { Name = "string", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.String},
    };
    ///<summary>
    /// Creates a new ReverseString WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private ReverseStringPrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Used by CopyNodeInto. The base copies the source node's terminals, so the static table is
    /// not consulted again.
    /// </summary>
    private ReverseStringPrimitive(Diagram newParentDiagram, ReverseStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new ReverseString WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new ReverseString WPA node instance.
    /// </returns>
    public static ReverseStringPrimitive Create(Diagram diagram)
    {
      return new ReverseStringPrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitReverseStringPrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Casting the parent to Diagram means a non-diagram parent throws rather than producing a
        // node.
        return new ReverseStringPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region public properties
    /// <summary>
    /// Index 0 is the output, as declared first in the table.
    /// </summary>
    public Terminal OutputTerminal => Terminals[0];
    public Terminal InputTerminal => Terminals[1];

    #endregion

      public Terminal ReversedTerminal => Terminals[0];
      public Terminal StringTerminal => Terminals[1];

      public override int ResourceId => 1537;
  }
}
