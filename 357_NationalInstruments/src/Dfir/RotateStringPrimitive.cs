using System;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
  /// <summary>
  /// LabVIEW Execution System node class.
  /// </summary>
  public sealed class RotateStringPrimitive : Primitive
{
    /// <summary>
    /// Only a single string input is declared, with no count. The output name says the first
    /// character moves to the end, for example "abc" becomes "bca".
    /// </summary>
    private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
    {
      new CommonPluginNodeTerminalInfo() { Name = "first char last", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.String},
      new CommonPluginNodeTerminalInfo() { Name = "string", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.String},
    };
    ///<summary>
    /// Creates a new RotateString WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private RotateStringPrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Copy path used by CopyNodeInto; terminals come from the source node.
    /// </summary>
    private RotateStringPrimitive(Diagram newParentDiagram, RotateStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new RotateString WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new RotateString WPA node instance.
    /// </returns>
    public static RotateStringPrimitive Create(Diagram diagram)
    {
      return new RotateStringPrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitRotateStringPrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The parent must be a Diagram or the cast throws.
        return new RotateStringPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region public properties
    /// <summary>
    /// Index 0 is the output, 1 the input, matching the table order.
    /// </summary>
    public Terminal OutputTerminal => Terminals[0];
    public Terminal InputTerminal => Terminals[1];

    #endregion

      public Terminal FirstCharLastTerminal => Terminals[0];
      public Terminal StringTerminal => Terminals[1];

      public override int ResourceId => 1536;
  }
}
