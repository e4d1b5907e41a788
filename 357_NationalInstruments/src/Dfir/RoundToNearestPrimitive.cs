using System;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
  /// <summary>
  /// LabVIEW Execution System node class.
  /// </summary>
  public sealed class RoundToNearestPrimitive : Primitive, IOverloadGroup
{
    /// <summary>
    /// Overload group key returned by OverloadGroup. Nodes sharing this string are treated as one
    /// overload group, so changing it detaches this node from that group.
    /// </summary>
    public const string RoundToNearestOverloadGroup = "NI:RoundToNearest";
    /// <summary>
    /// The output is placed on the left side and the input on the right, both at slot 0. Array
    /// order still fixes the indexes: output 0, input 1.
    /// </summary>
    private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
    {
      new CommonPluginNodeTerminalInfo() { Name = "nearest integer value", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Left, 0)},
      new CommonPluginNodeTerminalInfo() { Name = "number", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 0)},
    };
    ///<summary>
    /// Creates a new RoundToNearest WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private RoundToNearestPrimitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Copy path for CopyNodeInto; OriginalNode is not set here, so a copy starts with it null.
    /// </summary>
    private RoundToNearestPrimitive(Diagram newParentDiagram, RoundToNearestPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new RoundToNearest WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new RoundToNearest WPA node instance.
    /// </returns>
    public static RoundToNearestPrimitive Create(Diagram diagram)
    {
      return new RoundToNearestPrimitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitRoundToNearestPrimitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The parent must be a Diagram or the cast throws.
        return new RoundToNearestPrimitive((Diagram)newParentNode, this, copyInfo);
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
        return RoundToNearestOverloadGroup;
      }
    }

    /// <summary>
    /// Used to distinguish between WPA nodes or activities that belong to an overload group.
    /// </summary>
    public string OverloadGroupSubId
    {
      get
      {
        // The full runtime type name gives each node type its own sub id within the group.
        // Renaming or moving the class changes this value.
        return GetType().ToString();
      }
    }

    /// <summary>
    /// Auto-property that this class never sets itself; it stays null until a caller assigns it.
    /// </summary>
    public Node OriginalNode{ get; set; }
    #endregion

      public override int ResourceId => 1055;

      public Terminal NearestIntegerValueTerminal => Terminals[0];
      public Terminal NumberTerminal => Terminals[1];
  }
}
