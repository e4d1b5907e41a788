using System;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
  /// <summary>
  /// LabVIEW Execution System node class.
  /// </summary>
  public sealed class RoundTowardPositiveInfinityPrimitive : Primitive, IOverloadGroup
{
    /// <summary>
    /// Group key for the ceiling node. Keep it distinct from the floor and nearest keys so the
    /// groups stay separate.
    /// </summary>
    public const string RoundTowardPositiveInfinityOverloadGroup = "NI:RoundTowardPositiveInfinity";
    /// <summary>
    /// Output on the left and input on the right, each at slot 0. Ceiling is the smallest integer
    /// not below x: for example -1.5 gives -1 and 1.2 gives 2.
    /// </summary>
    private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
    {
      new CommonPluginNodeTerminalInfo() { Name = "ceil(x): smallest int >= x", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Left, 0)},
      new CommonPluginNodeTerminalInfo() { Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 0)},
    };
    ///<summary>
    /// Creates a new RoundTowardPositiveInfinity WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private RoundTowardPositiveInfinityPrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Copy path for CopyNodeInto. OriginalNode is not copied, so it starts null on the new node.
    /// </summary>
    private RoundTowardPositiveInfinityPrimitive(Diagram newParentDiagram, RoundTowardPositiveInfinityPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new RoundTowardPositiveInfinity WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new RoundTowardPositiveInfinity WPA node instance.
    /// </returns>
    public static RoundTowardPositiveInfinityPrimitive Create(Diagram diagram)
    {
      return new RoundTowardPositiveInfinityPrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitRoundTowardPositiveInfinityPrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The parent must be a Diagram or the cast throws.
        return new RoundTowardPositiveInfinityPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region public properties
    public Terminal OutputTerminal => Terminals[0];
    public Terminal InputTerminal => Terminals[1];
    /// <summary>
    /// Overload group name.
    /// </summary>
    public string OverloadGroup
    {
      get
      {
        return RoundTowardPositiveInfinityOverloadGroup;
      }
    }

    /// <summary>
    /// Used to distinguish between WPA nodes or activities that belong to an overload group.
    /// </summary>
    public string OverloadGroupSubId
    {
      get
      {
        // The sub id is the fully qualified type name, so renaming this class changes it.
        return GetType().ToString();
      }
    }

    /// <summary>
    /// Null until assigned by a caller; this class never sets it.
    /// </summary>
    public Node OriginalNode{ get; set; }
    #endregion

  }
}
