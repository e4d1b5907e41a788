/*
 * Defines a DFIR primitive for dequeuing an element, with inputs first (queue, timeout, error in)
 * and outputs after (queue out, element, timed out, error out), unlike the delete primitives,
 * which list outputs first. The declared types assume a queue of SolvaNia.String.
 * DoTypePropagationAsync replaces them from the wiring in three steps: it constrains the queue
 * input, copies that type to queue out, and derives the element output from queue out's element
 * type. Because each step reads the result of the one before, these assignments must stay in this
 * order.
 */
namespace NationalInstruments.VI.Dfir
{
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;

  using NationalInstruments;
  using NationalInstruments.CommonModel;
  using NationalInstruments.Compiler;
  using NationalInstruments.Compiler.SemanticAnalysis;
  using NationalInstruments.Composition;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Dfir;
  using NationalInstruments.DynamicProperties;
  using NationalInstruments.Dfir;
  using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

  /// <summary>
  /// DFIR Primitive node for the 'Dequeue Element' function.
  /// </summary>
  /// <UsedByOGPlugin><c>Dequeue Element</c></UsedByOGPlugin>
  public sealed class DequeueElementPrimitive : PluginPrimitiveNode
  {
    private DequeueElementPrimitive(Diagram diagram)
    : base(diagram, _terminalData)
    {
    }
    
    private DequeueElementPrimitive(Diagram newParentDiagram, DequeueElementPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static DequeueElementPrimitive Create(Diagram diagram)
    {
      return new DequeueElementPrimitive(diagram);
    }

		/// <summary>
		/// Indices follow _terminalData, so 0 to 2 are inputs and 3 to 6 are outputs; changing the
		/// array order requires changing these getters.
		/// </summary>
		public Terminal ReferenceInTerminal
		{
			get { return Terminals[0]; }
		}

		public Terminal TimeoutTerminal
		{
			get { return Terminals[1]; }
		}

		public Terminal ErrorInTerminal
		{
			get { return Terminals[2]; }
		}

		public Terminal ReferenceOutTerminal
		{
			get { return Terminals[3]; }
		}

		public Terminal ValueOutTerminal
		{
			get { return Terminals[4]; }
		}

		public Terminal TimedOutTerminal
		{
			get { return Terminals[5]; }
		}

		public Terminal ErrorOutTerminal
		{
			get { return Terminals[6]; }
		}

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get { return RuntimeBehaviorFlags.SideEffects | RuntimeBehaviorFlags.PerformsInterruptibleOperation | RuntimeBehaviorFlags.Stateful; }
    }

    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new DequeueElementPrimitive((Diagram)newParentNode, this, copyInfo);
    }
    
    /// <inheritdoc />
    public async override System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
      // The predicate passed here is true only for types that PFTypes.IsQueue accepts.
      SemanticAnalysisTools.PullCompatibleInputType(ReferenceInTerminal, t => PFTypes.IsQueue(t));
      // Queue out mirrors the input exactly, so a queue of Int32 wired in yields a queue of Int32
      // out.
      ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
      // This reads from ReferenceOutTerminal, which was just set from the input, so the element
      // type follows the wired queue. With the default queue of SolvaNia.String, the element
      // output stays SolvaNia.String.
      ValueOutTerminal.DataType = ReferenceOutTerminal.DataType.GetElementType();
    }
    
    /// <summary>
    /// All four outputs use TerminalUsage.Dependent and the queue input is Static; the timeout's
    /// label gives -1 as its default.
    /// </summary>
    private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
    {
      new CommonPluginNodeTerminalInfo
      {
        Name = "queue",
        Direction = Direction.Input,
        Usage = TerminalUsage.Static,
        DataType = PFTypes.MakeQueue(SolvaNia.String)
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "timeout in ms (-1)",
        Direction = Direction.Input,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Int32
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "error in (no error)",
        Direction = Direction.Input,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Error
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "queue out",
        Direction = Direction.Output,
        Usage = TerminalUsage.Dependent,
        DataType = PFTypes.MakeQueue(SolvaNia.String)
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "element",
        Direction = Direction.Output,
        Usage = TerminalUsage.Dependent,
        DataType = SolvaNia.String
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "timed out?",
        Direction = Direction.Output,
        Usage = TerminalUsage.Dependent,
        DataType = SolvaNia.Boolean
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "error out",
        Direction = Direction.Output,
        Usage = TerminalUsage.Dependent,
        DataType = SolvaNia.Error
      },
    };

  }

}
