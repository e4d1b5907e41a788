using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
  /// <summary>
  /// LabVIEW Execution System node class.
  /// </summary>
  public sealed class Reverse1DArrayPrimitive : Primitive
{
    /// <summary>
    /// The order of entries sets the terminal indexes: the output is index 0 and the input is index
    /// 1, which the properties below rely on. Reordering this array silently swaps what those
    /// properties return.
    /// </summary>
    private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
    {
      new CommonPluginNodeTerminalInfo() { Name = "reversed array", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.DoubleArray1D},
      new CommonPluginNodeTerminalInfo() { Name = "array", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.DoubleArray1D},
    };
    ///<summary>
    /// Creates a new Reverse1DArray WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private Reverse1DArrayPrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Copy constructor used only by CopyNodeInto; the base copies the terminals from the source
    /// node rather than rebuilding them from the table.
    /// </summary>
    private Reverse1DArrayPrimitive(Diagram newParentDiagram, Reverse1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new Reverse1DArray WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new Reverse1DArray WPA node instance.
    /// </returns>
    public static Reverse1DArrayPrimitive Create(Diagram diagram)
    {
      return new Reverse1DArrayPrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitReverse1DArrayPrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The new parent is cast to Diagram, so copying into any other kind of node throws an
        // InvalidCastException.
        return new Reverse1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region public properties
    /// <summary>
    /// Index 0 matches the first entry of the terminal table.
    /// </summary>
    public Terminal OutputTerminal => Terminals[0];
    public Terminal InputTerminal => Terminals[1];

    #endregion

      public Terminal ArrayTerminal => Terminals[1];
      public Terminal ReversedArrayTerminal => Terminals[0];

      public override int ResourceId => 1900;
  }
}
