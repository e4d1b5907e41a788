using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node for an n-ary arithmetic or logic operation.
    /// You can invert the output, or any input, effectively calling
    /// <c>a op !b op c op !d ...</c>.  You can create instances of this class
    /// to be any of several different modes which include these operations,
    /// but this class will not connect up the terminals to the correct values
    /// automatically.
    /// </summary>
    public sealed class CompoundArithmeticNode : Node, IOverloadGroup, IFixedPointOperationInformation
    {
        /// <summary>
        /// The "NI:Add" overload group
        /// </summary>
        public const string AddOverloadGroup = "NI:Add";

        /// <summary>
        /// The "NI:Multiply" overload group
        /// </summary>
        public const string MultiplyOverloadGroup = "NI:Multiply";

        /// <summary>
        /// Backing storage for the list of inverted inputs
        /// </summary>
        private bool[] _invertedInputs;

        private CompoundArithmeticNode(Diagram parentDiagram, int numberOfInputs, CompoundArithmeticNodeMode mode)
            : base(parentDiagram)
        {
            // At least one input is required; zero throws ArgumentOutOfRange before any terminal
            // is created.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfInputs));
            // One inversion flag per input, all false by default.
            _invertedInputs = new bool[numberOfInputs];

            //  Set the mode
            Mode = mode;

            //  Create the output terminal.
            OutputTerminal = CreateTerminal(Direction.Output, GetOutputTerminalName());

            //  Create the input terminals.  These must be created after the
            //  output terminal in order to have properly offset indexes.
            for (int i = 0; i < numberOfInputs; i++)
            {
                CreateTerminal(Direction.Input, GetInputTerminalName(i));
            }
        }

        /// <summary>
        /// The number of inputs comes from invertedInputs.Length; this overload does not check for
        /// an empty array.
        /// </summary>
        private CompoundArithmeticNode(Diagram parentDiagram, bool[] invertedInputs, bool invertedOutput, CompoundArithmeticNodeMode mode)
            : base(parentDiagram)
        {
            //  Set the mode
            Mode = mode;

            //  Create the output terminal.
            OutputTerminal = CreateTerminal(Direction.Output, GetOutputTerminalName());

            //  Create the input terminals.  These must be created after the
            //  output terminal in order to have properly offset indexes.
            for (int i = 0, count = invertedInputs.Length; i < count; i++)
            {
                CreateTerminal(Direction.Input, GetInputTerminalName(i));
            }

            //  Set the inversion flags.
            InvertedOutput = invertedOutput;
            // The flags are copied so that later changes to the caller's array do not affect this
            // node.
            _invertedInputs = invertedInputs.ToArray();
        }

        private CompoundArithmeticNode(Diagram newParentDiagram, CompoundArithmeticNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The flags are copied so the two nodes do not share one array.
            _invertedInputs = nodeToCopy.InvertedInputs.ToArray();
            // The output is located by the source node's terminal index, which the base copy
            // keeps.
            OutputTerminal = Terminals[nodeToCopy.OutputTerminal.Index];
            InvertedOutput = nodeToCopy.InvertedOutput;
            Mode = nodeToCopy.Mode;
        }

        /// <summary>
        /// Create a CompoundArithmeticNode.
        /// </summary>
        /// <param name="parentDiagram">The diagram that should contain the new CompoundArithmeticNode</param>
        /// <param name="numberOfInputs">The number of inputs the new CompoundArithmeticNode should contain</param>
        /// <param name="mode">The mode of the new CompoundArithmeticNode, which determines
        /// the operator that it will be performing.</param>
        /// <returns>The newly created CompoundArithmeticNode</returns>
        public static CompoundArithmeticNode Create(Diagram parentDiagram, int numberOfInputs, CompoundArithmeticNodeMode mode)
        {
            return new CompoundArithmeticNode(parentDiagram, numberOfInputs, mode);
        }

        /// <summary>
        /// Create a CompoundArithmeticNode.
        /// </summary>
        /// <param name="parentDiagram">The diagram that should contain the new CompoundArithmeticNode</param>
        /// <param name="invertedInputs">Flags indicating which inputs should be inverted, and the number
        /// of inputs that the new node should contain.</param>
        /// <param name="invertedOutput">An indicator of whether the new node should have an inverted output.</param>
        /// <param name="mode">The mode of the new CompoundArithmeticNode, which determines
        /// the operator that it will be performing.</param>
        /// <returns>The newly created CompoundArithmeticNode</returns>
        public static CompoundArithmeticNode Create(Diagram parentDiagram, bool[] invertedInputs, bool invertedOutput, CompoundArithmeticNodeMode mode)
        {
            return new CompoundArithmeticNode(parentDiagram, invertedInputs, invertedOutput, mode);
        }

        /// <summary>
        /// Copies configuration properties from another node to this one.
        /// </summary>
        /// <param name="nodeToCopy">Other node</param>
        public void CopyNodeConfiguration(CompoundArithmeticNode nodeToCopy)
        {
            // Only configuration is copied, not terminals; the inversion array length should match
            // this node's input count.
            Mode = nodeToCopy.Mode;
            _invertedInputs = nodeToCopy.InvertedInputs.ToArray();
            InvertedOutput = nodeToCopy.InvertedOutput;
        }

        /// <summary> Copies node configuration, but not terminals or attributes </summary>
        /// <param name="parentDiagram"> Parent diagram in which the node is being created </param>
        /// <returns>A new CompoundArithmeticNode with the same attributes as the node</returns>
        public CompoundArithmeticNode CopyOnlyNodeAttributes(Diagram parentDiagram)
        {
            // The mode-based constructor creates the same number of terminals, and then the flags
            // and inversion are copied over.
            CompoundArithmeticNode newNode = new CompoundArithmeticNode(parentDiagram, NumberOfInputs, Mode);
            newNode.CopyNodeConfiguration(this);
            return newNode;
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CompoundArithmeticNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output terminal of the node.
        /// </summary>
        public Terminal OutputTerminal { get; private set; }

        /// <summary>
        /// A convenience property to get the X input terminal.
        /// </summary>
        public Terminal XTerminal
        {
            // Index 1 is the first input because the output is created first; with one input,
            // YTerminal at index 2 does not exist.
            get { return Terminals[1]; }
        }

        /// <summary>
        /// A convenience property to get the Y input terminal.
        /// </summary>
        public Terminal YTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// A collection of flags indicating, by index, whether the inputs
        /// are inverted or not.  By default, all of them are uninverted.
        /// </summary>
        public IList<bool> InvertedInputs
        {
            // The backing array is exposed directly, so callers can flip single flags in place but
            // cannot change the count.
            get { return _invertedInputs; }
        }

        /// <summary>
        /// Convenience property to determine if any input is inverted.
        /// </summary>
        public bool AnyInvertedInputs
        {
            get { return _invertedInputs.Any(x => x); }
        }

        /// <summary>
        /// Gets and sets whether or not the output is inverted or not.
        /// By default, it is not inverted.
        /// </summary>
        public bool InvertedOutput { get; set; }

        /// <summary>
        /// Gets the number of inputs on the node.
        /// Equivalent to the number of terminals on the node minus 1.
        /// </summary>
        public int NumberOfInputs
        {
            // Every terminal except the single output is an input; for example, 4 terminals mean 3
            // inputs.
            get { return Terminals.Count - 1; }
        }

        /// <summary> Gets and sets the mode of this node. The mode determines the operator it carries out. </summary>
        public CompoundArithmeticNodeMode Mode { get; set; }

        /// <summary>
        /// Compares the functionality of this node to another node.
        /// Checks the mode and the inverted flags on the inputs and output in addition to
        /// the checks that the base node does.
        /// </summary>
        /// <param name="compareAgainst">The node to check against this one.</param>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;
            // The cast assumes the base check has already rejected nodes of another type.
            CompoundArithmeticNode other = (CompoundArithmeticNode)compareAgainst;
            return Mode == other.Mode
                && this.InvertedOutput == other.InvertedOutput
                && this.InvertedInputs.SequenceEqual(other.InvertedInputs);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCompoundArithmeticNode(this);
        }

        /// <inheritdoc/>
        public string OverloadGroup
        {
            get
            {
                switch (Mode)
                {
                    case CompoundArithmeticNodeMode.Add:
                        return AddOverloadGroup;
                    case CompoundArithmeticNodeMode.Multiply:
                        return MultiplyOverloadGroup;
                    default:
                        // Only Add and Multiply belong to an overload group; the logic modes
                        // return null.
                        return null; // Unsupported
                }
            }
        }

        /// <inheritdoc/>
        public string OverloadGroupSubId
        {
            get
            {
                switch (Mode)
                {
                    case CompoundArithmeticNodeMode.Add:
                        // The sub-id is the group name followed by this type's full name, for
                        // example "NI:Add" followed by the namespace-qualified class name.
                        return AddOverloadGroup + typeof(CompoundArithmeticNode);
                    case CompoundArithmeticNodeMode.Multiply:
                        return MultiplyOverloadGroup + typeof(CompoundArithmeticNode);
                    default:
                        return null; // Unsupported
                }
            }
        }

        /// <inheritdoc/>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            if (terminal == OutputTerminal)
            {
                // Right terminal
                return new SideIndex(TerminalSide.Right, 0);
            }

            // Left terminal
            int index = InputTerminals.IndexOf(terminal);
            // Inputs map to left-side positions in input order, and the output is always right
            // side 0; a terminal not on this node gives index -1.
            return new SideIndex(TerminalSide.Left, index);
        }

        /// <summary> The node that was used to create this node </summary>
        public Node OriginalNode { get; set; }

        #region Name of terminals

        /// <summary>
        /// Gets the output terminal name based on node mode.
        /// </summary>
        /// <returns>Terminal name based on node mode.</returns>
        private string GetOutputTerminalName()
        {
            switch (Mode)
            {
                // An unknown mode leaves the output terminal unnamed (null).
                case CompoundArithmeticNodeMode.Add:
                    return "x+y";
                case CompoundArithmeticNodeMode.And:
                    return "x .and. y";
                case CompoundArithmeticNodeMode.Multiply:
                    return "x*y";
                case CompoundArithmeticNodeMode.Or:
                    return "x .or. y";
                case CompoundArithmeticNodeMode.Xor:
                    return "x .xor. y";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the input terminal name based on the given index.
        /// </summary>
        /// <param name="index">Index of the input terminal.</param>
        /// <returns>Terminal name.</returns>
        private string GetInputTerminalName(int index)
        {
            if (index == 0)
            {
                return "x";
            }
            else if (index == 1)
            {
                return "y";
            }
            else
            {
                // Inputs after x and y are numbered from zero, so index 2 becomes "value0" and
                // index 3 becomes "value1"; the invariant culture keeps the digits the same across
                // locales.
                return "value" + (index - 2).ToString(CultureInfo.InvariantCulture);
            }
        }
        #endregion

        /// <summary> The semantic class of the optimizable op that this node performs. </summary>
        public ConfigurableTerminalOperatorClass OperatorClass
        {
            get
            {
                switch (Mode)
                {
                    case CompoundArithmeticNodeMode.Add:
                        return ConfigurableTerminalOperatorClass.Add;
                    case CompoundArithmeticNodeMode.Multiply:
                        return ConfigurableTerminalOperatorClass.Multiply;
                    default:
                        // Every mode other than Add and Multiply, including And, Or and Xor, is
                        // classed as a bit array operation.
                        return ConfigurableTerminalOperatorClass.BitArrayOperation;
                }
            }
        }

        /// <summary> Is configurable? </summary>
        public bool IsConfigurable => true;
    }
}
