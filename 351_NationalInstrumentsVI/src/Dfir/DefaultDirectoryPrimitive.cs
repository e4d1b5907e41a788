/*
 * Defines a DFIR primitive node with no inputs and a single output terminal, "path", of type
 * SolvaNia.Path. Create builds a new node from the shared _terminalData list. CopyNodeInto instead
 * goes through the copy constructor, which hands the original node and copyInfo to the base copy
 * constructor.
 */
namespace NationalInstruments.VI.Dfir
{
  using System.Collections.Generic;
  using System.Linq.Expressions;

  using NationalInstruments;
  using NationalInstruments.CommonModel;
  using NationalInstruments.Composition;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Dfir;
  using NationalInstruments.DynamicProperties;
  using NationalInstruments.Dfir;
  using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

  /// <summary>
  /// DFIR Primitive node for the 'Default Directory' function.
  /// </summary>
  /// <UsedByOGPlugin><c>Default Directory</c></UsedByOGPlugin>
  public sealed class DefaultDirectoryPrimitive : PluginPrimitiveNode
  {
    private DefaultDirectoryPrimitive(Diagram diagram)
    : base(diagram, _terminalData)
    {
    }
    
    private DefaultDirectoryPrimitive(Diagram newParentDiagram, DefaultDirectoryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static DefaultDirectoryPrimitive Create(Diagram diagram)
    {
      return new DefaultDirectoryPrimitive(diagram);
    }

    /// <summary>
    /// Reports only Stateful. Unlike the delete and dequeue primitives, it does not report side
    /// effects or an interruptible operation.
    /// </summary>
    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get { return RuntimeBehaviorFlags.Stateful; }
    }

    public Terminal OutputTerminal
    {
      get { return Terminals[0]; }
    }

    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The cast requires the new parent to be a Diagram; any other Node type makes it throw
      // InvalidCastException.
      return new DefaultDirectoryPrimitive((Diagram)newParentNode, this, copyInfo);
    }
    
    private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
    {
      new CommonPluginNodeTerminalInfo
      {
        Name = "path",
        Direction = Direction.Output,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Path
      },
    };

  }

}
