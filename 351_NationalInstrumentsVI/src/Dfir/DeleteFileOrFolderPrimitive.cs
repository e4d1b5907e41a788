/*
 * Defines a DFIR primitive for deleting a file or folder, with eight terminals taken from
 * _terminalData. Three outputs (error out, a cancelled flag and the deleted path) come first,
 * followed by five inputs (prompt, error in, the confirm and entire-hierarchy flags, and the
 * path). There is no type propagation override, so every terminal keeps the fixed type declared in
 * _terminalData. Both constructors are private, so Create and CopyNodeInto are the only ways to
 * get an instance.
 */
namespace NationalInstruments.VI.Dfir
{
  using System;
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
  /// DFIR Primitive node for the 'Delete File Or Folders' function.
  /// </summary>
  /// <UsedByOGPlugin><c>Delete File Or Folder</c></UsedByOGPlugin>
  public sealed class DeleteFileOrFolderPrimitive : PluginPrimitiveNode
  {
    private DeleteFileOrFolderPrimitive(Diagram diagram)
    : base(diagram, _terminalData)
    {
    }
    
    private DeleteFileOrFolderPrimitive(Diagram newParentDiagram, DeleteFileOrFolderPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static DeleteFileOrFolderPrimitive Create(Diagram diagram)
    {
      return new DeleteFileOrFolderPrimitive(diagram);
    }

		/// <summary>
		/// Each index equals the entry's position in _terminalData, with outputs at 0 to 2 and
		/// inputs at 3 to 7. Reordering the array without updating these getters would bind the
		/// wrong terminals.
		/// </summary>
		public Terminal ErrorOutTerminal
		{
			get { return Terminals[0]; }
		}

		public Terminal CanceledTerminal
		{
			get { return Terminals[1]; }
		}

		public Terminal PathOutTerminal
		{
			get { return Terminals[2]; }
		}

		public Terminal PromptTerminal
		{
			get { return Terminals[3]; }
		}

		public Terminal ErrorInTerminal
		{
			get { return Terminals[4]; }
		}

		public Terminal ShowConfirmationTerminal
		{
			get { return Terminals[5]; }
		}

		public Terminal DeleteEntireHierarchyTerminal
		{
			get { return Terminals[6]; }
		}

		public Terminal PathInTerminal
		{
			get { return Terminals[7]; }
		}

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      // Unlike DefaultDirectoryPrimitive, which reports only Stateful, this node also reports side
      // effects and an interruptible operation.
      get { return RuntimeBehaviorFlags.SideEffects | RuntimeBehaviorFlags.PerformsInterruptibleOperation | RuntimeBehaviorFlags.Stateful; }
    }

    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The cast throws InvalidCastException if the new parent is not a Diagram.
      return new DeleteFileOrFolderPrimitive((Diagram)newParentNode, this, copyInfo);
    }
    
    /// <summary>
    /// This list is shared by every instance. The two Boolean inputs marked (F) use
    /// TerminalUsage.Dependent, the other inputs are Normal, and no terminal here is Static.
    /// </summary>
    private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
    {
      new CommonPluginNodeTerminalInfo
      {
        Name = "error out",
        Direction = Direction.Output,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Error
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "cancelled",
        Direction = Direction.Output,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Boolean
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "deleted path",
        Direction = Direction.Output,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Path
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "prompt (Delete)",
        Direction = Direction.Input,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.String
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "error in",
        Direction = Direction.Input,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Error
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "confirm (F)",
        Direction = Direction.Input,
        Usage = TerminalUsage.Dependent,
        DataType = SolvaNia.Boolean
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "entire hierarchy (F)",
        Direction = Direction.Input,
        Usage = TerminalUsage.Dependent,
        DataType = SolvaNia.Boolean
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "path (use dialog)",
        Direction = Direction.Input,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Path
      },
    };

  }

}
