using System;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
  /// <summary>
  /// LabVIEW Execution System node class.
  /// </summary>
  public sealed class RoundTowardNegativeInfinityPrimitive : Primitive, IOverloadGroup
{
    /// <summary>
    /// Group key for the floor node. It must stay distinct from the ceiling and nearest keys, or
    /// those overloads would merge into one group.
    /// </summary>
    public const string RoundTowardNegativeInfinityOverloadGroup = "NI:RoundTowardNegativeInfinity";
    /// <summary>
    /// Output on the left and input on the right, each at side slot 0. The output label defines
    /// floor as the largest integer not above x: for example -1.5 gives -2 and 1.5 gives 1.
    /// </summary>
    private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
    {
      new CommonPluginNodeTerminalInfo() { Name = "floor(x): largest int <= x", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Left, 0)},
      new CommonPluginNodeTerminalInfo() { Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 0)},
    };
    ///<summary>
    /// Creates a new RoundTowardNegativeInfinity WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private RoundTowardNegativeInfinityPrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Copy path for CopyNodeInto. The terminals are copied, but OriginalNode is not, so it starts
    /// null on the copy.
    /// </summary>
    private RoundTowardNegativeInfinityPrimitive(Diagram newParentDiagram, RoundTowardNegativeInfinityPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new RoundTowardNegativeInfinity WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new RoundTowardNegativeInfinity WPA node instance.
    /// </returns>
    public static RoundTowardNegativeInfinityPrimitive Create(Diagram diagram)
    {
      return new RoundTowardNegativeInfinityPrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitRoundTowardNegativeInfinityPrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The parent must be a Diagram or the cast throws.
        return new RoundTowardNegativeInfinityPrimitive((Diagram)newParentNode, this, copyInfo);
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
        return RoundTowardNegativeInfinityOverloadGroup;
      }
    }

    /// <summary>
    /// Used to distinguish between WPA nodes or activities that belong to an overload group.
    /// </summary>
    public string OverloadGroupSubId
    {
      get
      {
        // The sub id is the fully qualified type name, so it follows any rename or namespace move
        // of this class.
        return GetType().ToString();
      }
    }

    /// <summary>
    /// Null unless a caller assigns it; nothing in this class reads or writes it.
    /// </summary>
    public Node OriginalNode{ get; set; }
    #endregion

  }
}
