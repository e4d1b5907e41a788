using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Numerics;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.Fpga.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
  /// <summary>
  ///   Represents a Counter Secondary Node.
  /// </summary>
  public class CounterNode : NodeExtension, IAnalysisOverrides
  {
    /// <inheritdoc />
    public override void AcceptVisitor(INodeVisitor visitor)
    {
      // Visitors that know the multirate extensions dispatch to VisitCounterNode; every other
      // visitor gets the base node behaviour.
      var dspdVisitor = visitor as INodeVisitorDSPDExtensions;
      if (dspdVisitor != null)
        dspdVisitor.VisitCounterNode(this);
      else
        base.AcceptVisitor(visitor);
    }

    /// <inheritdoc />
    public override string GetTerminalName(Terminal terminal)
    {
      // The null check keeps a null argument from matching a missing reset terminal and being
      // named "reset".
      if (ResetTerminal != null && terminal == ResetTerminal)
        return "reset";

      if (terminal == CountTerminal)
        return "count";

      return base.GetTerminalName(terminal);
    }

    //=============================================================================
    // Properties
    //=============================================================================

    #region Properties

    /// <summary>
    ///   Returns the Reset input terminal, or null if there is only a Count terminal.
    /// </summary>
    public Terminal ResetTerminal
    {
      get
      {
        // Whether the reset terminal exists is fixed when the node is constructed or copied.
        if (!IsResetTerminalPresent)
          return null;

        // Matches the allocation in the constructor: the optional reset input comes first and the
        // single count output follows it.
        return Terminals[0];
      }
    }

    /// <summary>
    ///   Gets the count terminal.
    /// </summary>
    public Terminal CountTerminal
    {
      get
      {
        // Without a reset input, the count output is the only terminal.
        if (!IsResetTerminalPresent)
          return Terminals[0];

        return Terminals[1];
      }
    }

    /// <summary>
    ///   Return true if the Reset terminal is present.
    /// </summary>
    public bool IsResetTerminalPresent { get; }

    /// <summary>
    /// Gets the word length of the count.
    /// </summary>
    public short WordLength { get; }

    /// <summary>
    /// Gets whether the counter is free running.
    /// </summary>
    public bool IsFreeRunning { get; }

    /// <summary>
    /// Gets whether the counter is limited by a value.
    /// </summary>
    public bool IsLimitedValue
    {
      get
      {
        // Limited mode has no flag of its own; it is always the opposite of free running.
        return !IsFreeRunning;
      }
    }    /// <summary>
    /// Gets the limit value of the counter.
    /// </summary>
    public ulong LimitValue { get; }

    /// <summary>
    /// Gets the initial value of the counter.
    /// </summary>
    public ulong InitialValue { get; }

    /// <summary>
    /// Gets the step size of the counter.
    /// </summary>
    public ulong StepSize { get; }

    /// <summary>
    /// Gets the direction of the counter.
    /// </summary>
    public CounterDirection Direction { get; }

    #endregion




    //=============================================================================
    // Constructors
    //=============================================================================

    #region Constructors

    /// <summary>
    ///   Constructs a counter node.
    /// </summary>
    public static CounterNode Create(Diagram diagram, bool isResetTerminalPresent, bool freeRunning, short wordLength, ulong limitValue, ulong initialValue, ulong stepSize, CounterDirection direction)
    {
      // This is the only public way to build the node. Copies go through the private copy
      // constructor instead.
      return new CounterNode(diagram, isResetTerminalPresent, freeRunning, wordLength, limitValue, initialValue, stepSize, direction);
    }

    /// <summary>
    ///   Constructs a counter node.
    /// </summary>
    private CounterNode(Diagram diagram, bool isResetTerminalPresent, bool freeRunning, short wordLength, ulong limitValue, ulong initialValue, ulong stepSize, CounterDirection direction) : base(diagram)
    {
      // All Secondary Nodes require layer support to manage visibility and other things.
      // This one wants to be visible in all layers.
      AddSupportForLayer(DefinedLayers.All);

      // The node has zero or one input (reset) and always exactly one output (count).
      int numberOfInputs = (isResetTerminalPresent ? 1 : 0);
      AllocateAllTerminals((uint)numberOfInputs, 1);
      IsResetTerminalPresent = isResetTerminalPresent;

      if (isResetTerminalPresent)
      {
        //Terminals[0] - Reset
        ResetTerminal.SetAccessPattern(StaticAccessPatternAttributeValue.SingleCycle);
      }
      //Terminals[n-1] - count
      CountTerminal.SetAccessPattern(StaticAccessPatternAttributeValue.SingleCycle);

      IsFreeRunning = freeRunning;
      WordLength = wordLength;
      LimitValue = limitValue;
      InitialValue = initialValue;
      StepSize = stepSize;
      Direction = direction;
      IsResetTerminalPresent = isResetTerminalPresent;
    }

    #endregion

    #region generated Clone Helper

    ///<summary>
    /// Handles copy into operations driven by users deriving from the <see cref="INodeCopyHandler"/> interface.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The new parent must be a Diagram, or the cast throws.
      return new CounterNode((Diagram)newParentNode, this, copyInfo);
    }

    /// <summary>
    ///   Constructs the node as a copy of another node.
    /// </summary>
    private CounterNode(Diagram newParentDiagram, CounterNode nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
      // Every configuration property must be copied here. The properties are get-only, so one left
      // out would fall back to its default on the copy.
      IsFreeRunning = nodeToCopy.IsFreeRunning;
      WordLength = nodeToCopy.WordLength;
      LimitValue = nodeToCopy.LimitValue;
      InitialValue = nodeToCopy.InitialValue;
      StepSize = nodeToCopy.StepSize;
      Direction = nodeToCopy.Direction;
      IsResetTerminalPresent = nodeToCopy.IsResetTerminalPresent;
    }

    #endregion


    /// <inheritdoc />
    public override Task DoTypePropagationAsync(
        Node node,
        ITypePropagationAccessor typePropagationAccessor,
        CompileCancellationToken cancellationToken)
    {
      // A non-Boolean source on reset is reported as a type conflict. The terminal is still forced
      // to Boolean so propagation can continue.
      if (ResetTerminal != null)
      {
        if (ResetTerminal.IsConnected && !ResetTerminal.ConnectedTerminal.DataType.IsBoolean())
        {
          var dataTypeRightHand = ResetTerminal.ConnectedTerminal.DataType;
          DfirMessageHelper.SetDfirMessage(ResetTerminal, TerminalUserMessages.CreateTypeConflictMessage(dataTypeRightHand,PFTypes.Boolean));
        }
        ResetTerminal.DataType = PFTypes.Boolean;
      }

      if (IsFreeRunning)
      {
        // A free-running counter takes its width only from WordLength; LimitValue and InitialValue
        // do not affect the type.
        CountTerminal.DataType = PFTypes.Factory.MakeFixedPoint(false, WordLength,0);
      }
      else
      {
        // In limited mode the width comes from the larger of LimitValue and InitialValue, so both
        // values fit whichever way the counter runs. For example, a limit of 100 and an initial
        // value of 5 size the output from 100. WordLength is ignored in this branch.
        var signifincantbit = DataTypeHelpers.GetIntegerBitWidth(Math.Max(LimitValue, InitialValue));
        CountTerminal.DataType = PFTypes.Factory.MakeFixedPointSpecifyWordLength(false, (uint)signifincantbit, signifincantbit);
      }

      return AsyncHelpers.CompletedTask;
    }


    /// <inheritdoc />
    public bool IsNotClumpable(ImplementationMode implementationMode)
    {
      // We can't be clupmed. This means we can't be any clumpable type.
      return implementationMode == ImplementationMode.FpgaSynthesis;
    }
  }
}
