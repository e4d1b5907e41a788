using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;

#pragma warning disable 1591

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// TimedLoop structure for the Diagram Flow Intermediate Representation.
    /// </summary>
    public sealed class TimedLoop : Loop
    {
        /// <summary>
        /// Factory method to create a new <see cref="TimedLoop"/>.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> that this <see cref="TimedLoop"/> will be a member of.</param>
        /// <param name="condition">The <see cref="LoopConditionType"/> of this <see cref="TimedLoop"/>.</param>
        public static TimedLoop Create(Diagram parentDiagram, LoopConditionType condition)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            return new TimedLoop(parentDiagram, condition);
        }

        private TimedLoop(Diagram parentDiagram, LoopConditionType condition)
            : base(parentDiagram, condition)
        {
            // Each Create call runs a constructor that registers the node through one of the
            // Associate methods. A second node for the same side throws in those methods, so each
            // kind and side is created exactly once here.
            TimingSourceBorderNode.CreateLeft(this);
            TimingStatisticsBorderNode.Create(this);
            TimingSourceBorderNode.CreateRight(this);
            ExecutionSystemBorderNode.CreateLeft(this);
            ExecutionSystemBorderNode.CreateRight(this);
            TimingErrorBorderNode.CreateLeft(this);
            TimingErrorBorderNode.CreateRight(this);
        }
        /// <summary>
        /// This constructor creates no border nodes, unlike the other one. CopyNodeInto fills them
        /// in with CloneBorderNodes, and each cloned border node then associates itself.
        /// </summary>
        private TimedLoop(Diagram newParentDiagram, TimedLoop nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Gets the left <see cref="TimingSourceBorderNode"/>.
        /// </summary>
        public TimingSourceBorderNode? LeftTimingSourceBorderNode { get; private set; }

        /// <summary>
        /// Gets the right <see cref="TimingSourceBorderNode"/>.
        /// </summary>
        public TimingSourceBorderNode? RightTimingSourceBorderNode { get; private set; }

        /// <summary>
        /// Gets the <see cref="TimingStatisticsBorderNode"/>.
        /// </summary>
        public TimingStatisticsBorderNode? TimingStatisticsBorderNode { get; private set; }

        /// <summary>
        /// Gets the left <see cref="ExecutionSystemBorderNode"/>.
        /// </summary>
        public ExecutionSystemBorderNode? LeftExecutionSystemBorderNode { get; private set; }

        /// <summary>
        /// Gets the right <see cref="ExecutionSystemBorderNode"/>.
        /// </summary>
        public ExecutionSystemBorderNode? RightExecutionSystemBorderNode { get; private set; }

        /// <summary>
        /// Gets the left <see cref="TimingErrorBorderNode"/>.
        /// </summary>
        public TimingErrorBorderNode? LeftTimingErrorBorderNode { get; private set; }

        /// <summary>
        /// Gets the right <see cref="TimingErrorBorderNode"/>.
        /// </summary>
        public TimingErrorBorderNode? RightTimingErrorBorderNode { get; private set; }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The order matters: the new node must exist before the diagrams are cloned, and the
            // border nodes and contents are copied after that. The copy constructor creates no
            // border nodes, so the cloned border nodes are the only ones that are re-associated
            // with the new loop.
            var newNode = new TimedLoop((Diagram)newParentNode, this, copyInfo);
            newNode.CloneDiagrams(this, copyInfo);
            newNode.CloneBorderNodes(this, copyInfo);
            newNode.CopyContents(this, copyInfo);
            return newNode;
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // The base flags are widened here and never narrowed, so a timed loop always
                // reports side effects and yielding in addition to anything the base Loop reports.
                return base.RuntimeBehavior | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.IsYielding;
            }
        }

        /// <summary>
        /// The direction picks the slot: Input fills the left slot and anything else fills the
        /// right slot. Each slot may be set once, and a second set on the same side throws
        /// InvalidOperationException.
        /// </summary>
        internal void AssociateTimingSourceBorderNode(TimingSourceBorderNode timingSourceBorderNode)
        {
            Verifier.VerifyArgumentIsNotNull(timingSourceBorderNode, nameof(TimingSourceBorderNode));

            if (timingSourceBorderNode.Direction == Direction.Input)
            {
                if (LeftTimingSourceBorderNode != null)
                {
                    throw new InvalidOperationException("Unexpected double set of LeftTimingSourceBorderNode");
                }
                LeftTimingSourceBorderNode = timingSourceBorderNode;
            }
            else
            {
                if (RightTimingSourceBorderNode != null)
                {
                    throw new InvalidOperationException("Unexpected double set of RightTimingSourceBorderNode");
                }
                RightTimingSourceBorderNode = timingSourceBorderNode;
            }
        }

        /// <summary>
        /// Unlike the other Associate methods, this one overwrites without checking, so a repeated
        /// call replaces the earlier statistics node.
        /// </summary>
        internal void AssociateTimingStatisticsBorderNode(TimingStatisticsBorderNode timingStatisticsBorderNode)
        {
            Verifier.VerifyArgumentIsNotNull(timingStatisticsBorderNode, nameof(TimingStatisticsBorderNode));
            this.TimingStatisticsBorderNode = timingStatisticsBorderNode;
        }

        /// <summary>
        /// This method has no null check before reading Direction, unlike
        /// AssociateTimingSourceBorderNode.
        /// </summary>
        internal void AssociateExecutionSystemBorderNode(ExecutionSystemBorderNode executionSystemBorderNode)
        {
            if (executionSystemBorderNode.Direction == Direction.Input)
            {
                if (LeftExecutionSystemBorderNode != null)
                {
                    throw new InvalidOperationException("Unexpected double set of LeftExecutionSystemBorderNode");
                }
                LeftExecutionSystemBorderNode = executionSystemBorderNode;
            }
            else
            {
                if (RightExecutionSystemBorderNode != null)
                {
                    throw new InvalidOperationException("Unexpected double set of RightExecutionSystemBorderNode");
                }
                RightExecutionSystemBorderNode = executionSystemBorderNode;
            }
        }

        internal void AssociateTimingErrorBorderNode(TimingErrorBorderNode timingErrorBorderNode)
        {
            if (timingErrorBorderNode.Direction == Direction.Input)
            {
                if (LeftTimingErrorBorderNode != null)
                {
                    throw new InvalidOperationException("Unexpected double set of LeftTimingErrorBorderNode");
                }
                LeftTimingErrorBorderNode = timingErrorBorderNode;
            }
            else
            {
                if (RightTimingErrorBorderNode != null)
                {
                    throw new InvalidOperationException("Unexpected double set of RightTimingErrorBorderNode");
                }
                RightTimingErrorBorderNode = timingErrorBorderNode;
            }
        }
    }

    /// <summary>
    /// A top-level class that holds data used to specify the terminals that are used in
    /// the <see cref="TimedLoop"/> <see cref="BorderNode"/>s.
    /// </summary>
    public class TimedLoopBuiltInTerminalInfo
    {
        /// <summary>
        /// Gets the name of the terminal.
        /// </summary>
        public string Name { get; private set; } = null!;

        /// <summary>
        /// Gets the <see cref="ValriTor"/> of the terminal.
        /// </summary>
        public ValriTor DataType { get; private set; }

        /// <summary>
        /// Gets the default data value of the outermost terminal.
        /// </summary>
        public object? OuterDefaultValue { get; private set; }

        /// <summary>
        /// Gets the default data value of the innermost terminal.
        /// </summary>
        public object? InnerDefaultValue { get; private set; }

        /// <summary>
        /// Gets the position of the terminal.
        /// </summary>
        public TerminalPositions TerminalPosition { get; private set; }

        /// <summary>
        /// Gets name of terminal as it appears in CurrentGen.
        /// </summary>
        public string CurrentGenTerminalName { get; private set; } = null!;

        /// <summary>
        /// Gets name of state data as it appears in CurrentGen.
        /// </summary>
        public string CurrentGenStateDataName { get; private set; } = null!;

        /// <summary>
        /// The rank is passed through unchanged into every derived terminal info.
        /// </summary>
        public uint NodePositionRank { get; private set; }

        /// <summary>
        /// Create terminal info without a node position rank (133's timed flat sequence converter; rank 0, the default).
        /// </summary>
        public static TimedLoopBuiltInTerminalInfo Create(
            string name,
            ValriTor dataType,
            object? outerDefaultValue,
            object? innerDefaultValue,
            TerminalPositions terminalPositions,
            string currentGenTerminalName)
        {
            return Create(name, dataType, outerDefaultValue, innerDefaultValue, terminalPositions, currentGenTerminalName, null, 0);
        }

        /// <summary>
        /// Create terminal info without explicitly specifying the CurrentGen state data name.
        /// </summary>
        public static TimedLoopBuiltInTerminalInfo Create(
            string name,
            ValriTor dataType,
            object? outerDefaultValue,
            object? innerDefaultValue,
            TerminalPositions terminalPositions,
            string currentGenTerminalName,
            uint nodeRank)
        {
            // Passing null makes the state data name fall back to the terminal name in the
            // overload below.
            return Create(name, dataType, outerDefaultValue, innerDefaultValue, terminalPositions, currentGenTerminalName, null, nodeRank);
        }

        /// <summary>
        /// Create terminal info.
        /// </summary>
        public static TimedLoopBuiltInTerminalInfo Create(
            string name,
            ValriTor dataType,
            object? outerDefaultValue,
            object? innerDefaultValue,
            TerminalPositions terminalPositions,
            string currentGenTerminalName,
            string? currentGenStateDataName,
            uint nodeRank)
        {
            return new TimedLoopBuiltInTerminalInfo()
            {
                Name = name,
                OuterDefaultValue = outerDefaultValue,
                InnerDefaultValue = innerDefaultValue,
                DataType = dataType,
                TerminalPosition = terminalPositions,
                CurrentGenTerminalName = currentGenTerminalName,
                CurrentGenStateDataName = currentGenStateDataName ?? currentGenTerminalName,
                NodePositionRank = nodeRank
            };
        }
    }

    public class TimingSourceChoice
    {
        public string TimingSourceName { get; private set; }

        public string TimingSourceType { get; private set; }

        public TimingSourceChoice(string sourceTimingSourceName, string sourceTimingSourceType)
        {
            this.TimingSourceName = sourceTimingSourceName;
            this.TimingSourceType = sourceTimingSourceType;
        }
    }

    /// <summary>
    /// A placeholder class that encapsulates the configuration-defined enumerated values on the TimedLoop.
    /// </summary>
    public static class TimedLoopEnums
    {
        public static readonly ValriTor TimedLoopModeTypedef = StandardLibraryExports.TimedLoopModeType;

        public static readonly ValriTor TimedLoopWakeupReasonTypedef = StandardLibraryExports.TimedLoopWakeupReasonType;

        public static readonly string TimingSource1kHzName = "1 kHz";

        public static readonly string TimingSource1MHzName = "1 MHz";

        /// <summary>
        /// The const type strings are compile-time constants, so they are already set when these
        /// static initializers run, even though they are declared below.
        /// </summary>
        public static readonly TimingSourceChoice TimingSource1kHz = new TimingSourceChoice(TimingSource1kHzName, TimingSource1kHzType);

        public static readonly TimingSourceChoice TimingSource1MHz = new TimingSourceChoice(TimingSource1MHzName, TimingSource1MHzType);

        public const string TimingSource1kHzType = "1";

        public const string TimingSource1MHzType = "2";

        /// <summary>
        /// These two initializers depend on TimingSource1kHz and TimingSource1MHz being assigned
        /// first. Static fields initialize in textual order, so moving this array above them would
        /// fill it with nulls.
        /// </summary>
        private static readonly TimingSourceChoice[] _timingSourceChoices = new TimingSourceChoice[]
        {
            TimingSource1kHz,
            TimingSource1MHz
        };

        public static TimingSourceChoice[] TimingSourceChoices()
        {
            // This returns a shallow copy, so callers may reorder or replace entries without
            // affecting the shared array. The choice objects themselves are shared, but their
            // setters are private.
            return (TimingSourceChoice[])_timingSourceChoices.Clone();
        }
    }

    /// <summary>
    /// Class for holding helpers related to the "Passthrough" nature of TimedLoop
    /// built-in <see cref="Wire"/>s. The input and output terminals on the left and
    /// right <see cref="BorderNode"/> only differentiate names by having "_in"
    /// and "_out" suffixes, respectively, on the variable identifier string.
    /// </summary>
    public static class TimedLoopPassThroughBuiltInHelpers
    {
        /// <summary>
        /// Separator string to use when appending a direction specifier suffix.
        /// </summary>
        public const char DirectionSpecifierSuffixSeparator = '_';

        /// <summary>
        /// Get formatted input terminal name.
        /// </summary>
        public static string FormatInputTerminalName(string baseName)
        {
            // With CurrentCulture and only a string argument, the result is always baseName
            // followed by the literal suffix.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}_in", baseName);
        }

        /// <summary>
        /// Get formatted output terminal name.
        /// </summary>
        public static string FormatOutputTerminalName(string baseName)
        {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}_out", baseName);
        }

        /// <summary>
        /// Gets the input terminal with the specified base name.
        /// </summary>
        /// <param name="node">The node to search.</param>
        /// <param name="baseName">The base name of the terminal, as defined in <see cref="TimingSourceTerminals"/>.</param>
        /// <returns>The  <see cref="Terminal"/> with the specified name, if it exists.
        /// If not, returns null.</returns>
        public static Terminal? GetInputTerminalByName(BorderNode node, string baseName)
        {
            var terminalName = TimedLoopPassThroughBuiltInHelpers.FormatInputTerminalName(baseName);
            // This returns null when the node has no terminal with the formatted name.
            return node.GetTerminal(terminalName);
        }

        /// <summary>
        /// Gets the output terminal with the specified base name.
        /// </summary>
        /// <param name="node">The node to search.</param>
        /// <param name="baseName">The base name of the terminal, as defined in <see cref="TimingSourceTerminals"/>.</param>
        /// <returns>The  <see cref="Terminal"/> with the specified name, if it exists.
        /// If not, returns null.</returns>
        public static Terminal? GetOutputTerminalByName(BorderNode node, string baseName)
        {
            var terminalName = TimedLoopPassThroughBuiltInHelpers.FormatOutputTerminalName(baseName);
            return node.GetTerminal(terminalName);
        }

        internal static IList<TimedLoopBuiltInTerminalInfo> CreateBorderNodeTerminalInfos(IReadOnlyList<TimedLoopBuiltInTerminalInfo> baseInfos, TerminalPositions terminalPositions)
        {
            // Append builds a new deferred sequence each time and does not change this empty
            // array, so the array is only a starting point. Calling with an empty baseInfos or no
            // matching position flags yields an empty list.
            IEnumerable<TimedLoopBuiltInTerminalInfo> createdInfos = Array.Empty<TimedLoopBuiltInTerminalInfo>();
            IEnumerable<TerminalPositions> desiredPositions = Array.Empty<TerminalPositions>();

            TerminalPositions[] possibleBorderTerminalPositions = { TerminalPositions.OuterLeft, TerminalPositions.OuterRight, TerminalPositions.InnerLeft, TerminalPositions.InnerRight };
            foreach (var position in possibleBorderTerminalPositions)
            {
                // We are using bitwise AND to discover whether the position flag is set in
                // "terminalPositions". The result may be a combination of several flags, so
                // we don't want to circumvent this by testing equality. For example, we need
                // to correctly handle the OuterLeft and InnerLeft positions if the provided
                // value is TerminalPositions.AllTerminals.
                if ((terminalPositions & position) > 0)
                {
                    desiredPositions = desiredPositions.Append(position);
                }
            }

            // Output is grouped by position in the fixed order OuterLeft, OuterRight, InnerLeft,
            // InnerRight, then by base-info order within each position. With RightTerminals and
            // one base info, the list is its OuterRight entry followed by its InnerRight entry.
            foreach (var position in desiredPositions)
            {
                var filteredBaseInfos = from term in baseInfos
                                        where (term.TerminalPosition & position) > 0
                                        select term;
                foreach (var info in filteredBaseInfos)
                {
                    // OuterLeft and InnerRight carry data into their side of the border (from
                    // outside on the left, from the loop body on the right), so they get the "_in"
                    // suffix; OuterRight and InnerLeft get "_out". A base name "error" on a left
                    // node becomes "error_in" outside and "error_out" inside.
                    var isInputTerminal = (position & (TerminalPositions.OuterLeft | TerminalPositions.InnerRight)) > 0;
                    var newName = isInputTerminal ? FormatInputTerminalName(info.Name) : FormatOutputTerminalName(info.Name);
                    // Each copy keeps the base info's data type, defaults, CurrentGen names and
                    // rank, and changes only the name and the position, which is narrowed to a
                    // single flag.
                    var newTerminalInfo = TimedLoopBuiltInTerminalInfo.Create(
                        newName,
                        info.DataType,
                        info.OuterDefaultValue,
                        info.InnerDefaultValue,
                        position,
                        info.CurrentGenTerminalName,
                        info.CurrentGenStateDataName,
                        info.NodePositionRank);

                    createdInfos = createdInfos.Append(newTerminalInfo);
                }
            }

            // The result is materialized into a list so that the lazy caches that call this method
            // hold a fixed list rather than re-running the Append chain on each read.
            return createdInfos.ToList();
        }
    }

    /// <summary>
    /// Represents a timing error border node of a TimedLoop node.
    /// </summary>
    public sealed class TimingErrorBorderNode : BorderNode
    {
        /// <summary>
        /// Creates a left TimingErrorBorderNode.
        /// </summary>
        /// <param name="parentTimedLoop">Parent TimedLoop for this border node. Cannot be null.</param>
        /// <returns>A left TimingErrorBorderNode.</returns>
        public static TimingErrorBorderNode CreateLeft(TimedLoop parentTimedLoop)
        {
            return new TimingErrorBorderNode(parentTimedLoop, Direction.Input);
        }

        /// <summary>
        /// Creates a right TimingErrorBorderNode.
        /// </summary>
        /// <param name="parentTimedLoop">Parent TimedLoop for this border node. Cannot be null.</param>
        /// <returns>A right TimingErrorBorderNode.</returns>
        public static TimingErrorBorderNode CreateRight(TimedLoop parentTimedLoop)
        {
            return new TimingErrorBorderNode(parentTimedLoop, Direction.Output);
        }

        private TimingErrorBorderNode(TimedLoop parentTimedLoop, Direction direction)
            : base(parentTimedLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentTimedLoop, nameof(parentTimedLoop));

            var terminalInfo = GetTerminalInfo(direction);

            // Despite the variable names, these select the inner and outer names for whichever
            // direction is being built, not only the input side.
            var innerInputNames = from i in terminalInfo where (i.TerminalPosition & TerminalPositions.InnerTerminals) > 0 select i.Name;
            var leftOuterInputNames = from i in terminalInfo where (i.TerminalPosition & TerminalPositions.OuterTerminals) > 0 select i.Name;

            var innerDataTypes = TimingErrorTerminals.TypeList;
            // Both sides reuse one list here. The timing source node below differs, because its
            // outer types depend on direction.
            var outerDataTypes = innerDataTypes; // the outer and inner data types are the same for this border node.

            CreateStandardTerminals(direction, outerDataTypes, leftOuterInputNames, innerDataTypes, innerInputNames);

            // Registration comes last so that the loop only receives a node whose terminals are
            // already created.
            parentTimedLoop.AssociateTimingErrorBorderNode(this);
        }

        private TimingErrorBorderNode(TimedLoop parentTimedLoop, TimingErrorBorderNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentTimedLoop, nodeToCopy, copyInfo)
        {
            // A copied node still has to register, because the copy of TimedLoop starts with empty
            // border node slots.
            parentTimedLoop.AssociateTimingErrorBorderNode(this);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;
            }
        }

        private static IList<TimedLoopBuiltInTerminalInfo> GetTerminalInfo(Direction direction)
        {
            return direction == Direction.Input
                       ? TimingErrorTerminals.LeftBorderNodeTerminalInfo
                       : TimingErrorTerminals.RightBorderNodeTerminalInfo;
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TimingErrorBorderNode((TimedLoop)newParentNode, this, copyInfo);
        }
    }

    /// <summary>
    /// A placeholder class that encapsulates the set of all possible TerminalInfo
    /// values for use by the TimingError border node terminals.
    /// </summary>
    public static class TimingErrorTerminals
    {
        public static readonly string Error = "error";

        /// <summary>
        /// DefaultError and DoNotChangeError are separate default-value instances and are used as
        /// the outer and inner defaults respectively.
        /// </summary>
        public static readonly ICluster DefaultError = (ICluster)SolvaNia.Error.CreateDefaultValue();

        public static readonly ICluster DoNotChangeError = (ICluster)SolvaNia.Error.CreateDefaultValue();

        /// <summary>
        /// This list must be initialized before the Lazy fields read it. That holds because the
        /// Lazy factories run only on first access to the properties.
        /// </summary>
        public static readonly IReadOnlyList<TimedLoopBuiltInTerminalInfo> TimingErrorBaseTerminals = new List<TimedLoopBuiltInTerminalInfo>()
        {
            TimedLoopBuiltInTerminalInfo.Create(
                TimingErrorTerminals.Error,
                SolvaNia.Factory.Error,
                DefaultError,
                DoNotChangeError,
                TerminalPositions.AllTerminals,
                "Error",
                0),
        };

        private static readonly Lazy<IList<TimedLoopBuiltInTerminalInfo>> _leftBorderNodeLazy =
            new Lazy<IList<TimedLoopBuiltInTerminalInfo>>(() => TimedLoopPassThroughBuiltInHelpers.CreateBorderNodeTerminalInfos(TimingErrorTerminals.TimingErrorBaseTerminals, TerminalPositions.LeftTerminals));

        /// <summary>
        /// Gets all the input border node terminal information in this structure.
        /// </summary>
        public static IList<TimedLoopBuiltInTerminalInfo> LeftBorderNodeTerminalInfo => _leftBorderNodeLazy.Value;

        private static readonly Lazy<IList<TimedLoopBuiltInTerminalInfo>> _rightBorderNodeLazy =
            new Lazy<IList<TimedLoopBuiltInTerminalInfo>>(() => TimedLoopPassThroughBuiltInHelpers.CreateBorderNodeTerminalInfos(TimingErrorTerminals.TimingErrorBaseTerminals, TerminalPositions.RightTerminals));

        /// <summary>
        /// Gets all the output border node terminal information in this structure.
        /// </summary>
        public static IList<TimedLoopBuiltInTerminalInfo> RightBorderNodeTerminalInfo => _rightBorderNodeLazy.Value;

        /// <summary>
        /// Gets the data types from single sourced information in this class.
        /// </summary>
        public static IList<ValriTor> TypeList => TimingErrorBaseTerminals.Select(info => info.DataType).ToArray();
    }

    /// <summary>
    /// A concrete implementation of <see cref="Node"/> that serves as the
    /// abstract base class for all DFIR nodes that provide timing related
    /// functionality.
    /// </summary>
    public abstract class TimingNodeBase : Node, ITypePropagationImplementation
    {
        private TimingUnit _units;

        private TimingCounterSize _counterSize = DefaultCounterSizeInBits;

        public const TimingUnit DefaultUnits = TimingUnit.Milliseconds;

        public const TimingCounterSize DefaultCounterSizeInBits = TimingCounterSize.ThirtyTwoBit;

        /// <summary>
        /// See <see cref="Node(Diagram)"/>.
        /// </summary>
        /// <param name="diagram"> The diagram which this node belongs to.  Cannot be null. </param>
        protected TimingNodeBase(Diagram diagram)
            : base(diagram)
        {
            // By default, all derived types have a single output terminal.
            const string OutputTerminalIdentifier = "timer value";
            // OutputTerminal reads Terminals[0], so this must remain the first terminal that is
            // created.
            CreateTerminal(Direction.Output, OutputTerminalIdentifier);
        }

        /// <summary>
        /// Constructor intended to be used to make copies.  See the <see cref="BlockDiagram.CopySelection(BlockDiagram, System.Collections.Generic.IEnumerable{Node}, System.Collections.Generic.IEnumerable{Wire}?, System.Collections.Generic.IEnumerable{Node}?, NodeCopyInfo)"/> 
        /// method.  Generally speaking, this shouldn't need to be called manually as <see cref="CopyNodeInto"/> should handle all copying functionality.
        /// </summary>
        /// <param name="newParentDiagram"> The parent diagram that the new copied node should belong in. </param>
        /// <param name="nodeToCopy"> The node which is being copied. </param>
        /// <param name="copyInfo"> Track
        /// information about the copy operation. </param>
        protected TimingNodeBase(Diagram newParentDiagram, TimingNodeBase nodeToCopy, NodeCopyInfo copyInfo)
             : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Units and counter size are copied so that the copy passes IsFunctionallyEquivalentTo
            // against the original.
            Units = nodeToCopy.Units;
            CounterSize = nodeToCopy.CounterSize;
        }

        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            // The type test comes first, so comparing against a node of a different type returns
            // false before the base comparison runs.
            return compareAgainst is TimingNodeBase timingNodeBase &&
                   base.IsFunctionallyEquivalentTo(compareAgainst) &&
                   Units == timingNodeBase.Units &&
                   CounterSize == timingNodeBase.CounterSize;
        }

        public Terminal OutputTerminal => Terminals[0];

        public TimingUnit Units
        {
            get => _units;
            set => _units = value;
        }

        public TimingCounterSize CounterSize
        {
            get => _counterSize;
            set => _counterSize = value;
        }

        #region ITypePropagatableDecomposable Members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Plugin.DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return Plugin.DecomposeStrategy.Never;
        }

        /// <inheritdoc />
        public virtual System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // This default behavior is safe because all timing nodes in the specification have a single output terminal.
            // If a new timing node, eg timing array, is added that has differing behavior on some inputs, the relevant nodes will
            // be required to override this method.
            OutputTerminal.DataType = CounterDataType;

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        protected internal ValriTor CounterDataType
        {
            get
            {
                switch (CounterSize)
                {
                    case TimingCounterSize.EightBit:
                        return SolvaNia.UInt8;

                    case TimingCounterSize.SixteenBit:
                        return SolvaNia.UInt16;

                    case TimingCounterSize.ThirtyTwoBit:
                        return SolvaNia.UInt32;

                    // An unrecognized size is logged and falls back to UInt32, the same width as
                    // the default counter size.
                    default:
                        Log.ReportErrorInternal(0x1F9F025, "Unsupported CounterSize, the property setter should have thrown");
                        return SolvaNia.UInt32;
                }
            }
        }
        #endregion

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitTimingNodeBase(this);
        }
    }

    /// <summary>
    /// Represents a timing source border node of a TimedLoop node.
    /// </summary>
    public sealed class TimingSourceBorderNode : BorderNode
    {
        /// <summary>
        /// Creates a left TimingSourceBorderNode.
        /// </summary>
        /// <param name="parentTimedLoop">Parent TimedLoop for this border node. Cannot be null.</param>
        /// <returns>A left TimingSourceBorderNode.</returns>
        public static TimingSourceBorderNode CreateLeft(TimedLoop parentTimedLoop)
        {
            return new TimingSourceBorderNode(parentTimedLoop, Direction.Input);
        }

        /// <summary>
        /// Creates a right TimingSourceBorderNode.
        /// </summary>
        /// <param name="parentTimedLoop">Parent TimedLoop for this border node. Cannot be null.</param>
        /// <returns>A right TimingSourceBorderNode.</returns>
        public static TimingSourceBorderNode CreateRight(TimedLoop parentTimedLoop)
        {
            return new TimingSourceBorderNode(parentTimedLoop, Direction.Output);
        }

        private TimingSourceBorderNode(TimedLoop parentTimedLoop, Direction direction)
            : base(parentTimedLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentTimedLoop, nameof(parentTimedLoop));

            var terminalInfo = GetTerminalInfo(direction);

            var innerInputNames = from i in terminalInfo where (i.TerminalPosition & TerminalPositions.InnerTerminals) > 0 select i.Name;
            var leftOuterInputNames = from i in terminalInfo where (i.TerminalPosition & TerminalPositions.OuterTerminals) > 0 select i.Name;

            var innerDataTypes = TimingSourceTerminals.TypeListInner;
            // The input side uses the outer-left type list and the output side uses the
            // outer-right one. The inner types are the same for both directions.
            var outerDataTypes = direction == Direction.Input ? TimingSourceTerminals.TypeListOuterLeft :
                                                                        TimingSourceTerminals.TypeListOuterRight;

            CreateStandardTerminals(direction, outerDataTypes, leftOuterInputNames, innerDataTypes, innerInputNames);

            parentTimedLoop.AssociateTimingSourceBorderNode(this);
        }

        private TimingSourceBorderNode(TimedLoop parentTimedLoop, TimingSourceBorderNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentTimedLoop, nodeToCopy, copyInfo)
        {
            // These three values are copied because IsFunctionallyEquivalentTo compares them. If
            // they were not copied, a copy would not be equivalent to its source.
            AlarmName = nodeToCopy.AlarmName;
            DefaultTimingSourceName = nodeToCopy.DefaultTimingSourceName;
            DefaultTimingSourceType = nodeToCopy.DefaultTimingSourceType;

            parentTimedLoop.AssociateTimingSourceBorderNode(this);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;
            }
        }

        private static IList<TimedLoopBuiltInTerminalInfo> GetTerminalInfo(Direction direction)
        {
            return direction == Direction.Input
                       ? TimingSourceTerminals.LeftBorderNodeTerminalInfo
                       : TimingSourceTerminals.RightBorderNodeTerminalInfo;
        }

        /// <summary>
        /// Gets and sets the alarm name.
        /// </summary>
        public string AlarmName { get; set; }

        /// <summary>
        /// Gets and sets the default timing configuration.
        /// </summary>
        public string DefaultTimingSourceName { get; set; }

        public string DefaultTimingSourceType { get; set; }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // A null or different-type comparand returns false after the base check rather than
            // throwing.
            var c = compareAgainst as TimingSourceBorderNode;
            if (c == null)
            {
                return false;
            }
            return (c.AlarmName == this.AlarmName)
                && (c.DefaultTimingSourceName == this.DefaultTimingSourceName)
                && (c.DefaultTimingSourceType == this.DefaultTimingSourceType);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TimingSourceBorderNode((TimedLoop)newParentNode, this, copyInfo);
        }
    }
}
