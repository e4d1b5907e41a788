using System;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
  /// <summary>
  /// LabVIEW Execution System node class.
  /// </summary>
  public sealed class ScaleByPowerOf2Primitive : Primitive, IOverloadGroup
{
    /// <summary>
    /// Group key for the scaling node, returned by OverloadGroup. Changing the string moves the
    /// node out of any group keyed on it.
    /// </summary>
    public const string ScaleByPowerOf2OverloadGroup = "NI:ScaleByPowerOf2";
    /// <summary>
    /// x is a Double and n an Int16, so n stays between -32768 and 32767. The result is x times 2
    /// to the n: for example x = 3 and n = 2 gives 12, and n = -1 gives 1.5. Both inputs sit on the
    /// right, at slots 0 and 1.
    /// </summary>
    private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
    {
      new CommonPluginNodeTerminalInfo() { Name = "x*2^n", Direction = Direction.Output, Usage = TerminalUsage.Source, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Left, 0)},
      new CommonPluginNodeTerminalInfo() { Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 0)},
      new CommonPluginNodeTerminalInfo() { Name = "n", Direction = Direction.Input, Usage = TerminalUsage.Sink, DataType = SolvaNia.Int16, SideIndex = new SideIndex(TerminalSide.Right, 1)},
    };
    ///<summary>
    /// Creates a new ScaleByPowerOf2 WPA node instance.
    ///</summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    private ScaleByPowerOf2Primitive(Diagram diagram)
      : base(diagram, _terminalData)
    {}

    /// <summary>
    /// Copy path for CopyNodeInto. OriginalNode is not carried over, so it is null on the copy.
    /// </summary>
    private ScaleByPowerOf2Primitive(Diagram newParentDiagram, ScaleByPowerOf2Primitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
    {}
    /// <summary>
    /// Creates a new ScaleByPowerOf2 WPA node instance.
    /// </summary>
    /// <param name="diagram">
    /// A <see cref="Diagram"/> this WPA node belongs to.
    /// </param>
    /// <returns>
    /// A new ScaleByPowerOf2 WPA node instance.
    /// </returns>
    public static ScaleByPowerOf2Primitive Create(Diagram diagram)
    {
      return new ScaleByPowerOf2Primitive(diagram);
    }/// <summary>
    /// Implements <see cref="Node.AcceptVisitor"/> method.
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
        visitor.VisitScaleByPowerOf2Primitive(this);
    }
    /// <summary>
    /// Implements <see cref="Node.CopyNodeInto"/> method.
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The parent must be a Diagram or the cast throws.
        return new ScaleByPowerOf2Primitive((Diagram)newParentNode, this, copyInfo);
    }

    #region public properties
    public Terminal OutputTerminal => Terminals[0];
    /// <summary>
    /// x is at index 1 and n at 2, following the table order rather than the side slots.
    /// </summary>
    public Terminal XTerminal => Terminals[1];
    public Terminal NTerminal => Terminals[2];
    /// <summary>
    /// Overload group name.
    /// </summary>
    public string OverloadGroup
    {
      get
      {
        return ScaleByPowerOf2OverloadGroup;
      }
    }

    /// <summary>
    /// Used to distinguish between WPA nodes or activities that belong to an overload group.
    /// </summary>
    public string OverloadGroupSubId
    {
      get
      {
        // The fully qualified type name, so any rename changes this sub id.
        return GetType().ToString();
      }
    }

    /// <summary>
    /// Null until a caller assigns it; this class never sets it.
    /// </summary>
    public Node OriginalNode{ get; set; }
    #endregion

      public Terminal XTimesTwoToTheNTerminal => Terminals[0];

      public override int ResourceId => 1074;
  }
}
