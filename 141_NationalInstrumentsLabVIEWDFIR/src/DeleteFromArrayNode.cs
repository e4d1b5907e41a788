using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A DELETE_FROM_ARR node is a polymorphic node that whose output array is the input array with
    /// the specified elements removed.The deleted portion of the array is available at the deleted
    /// portion output terminal.
    /// </summary>
    public sealed class DeleteFromArrayNode : Node
    {
        /// <summary>
        /// The dimension count is stored in this field directly, so code that sets it can skip the
        /// terminal-adjusting setter.
        /// </summary>
        private int _numberOfDimensions;

        private DeleteFromArrayNode(Diagram parentDiagram, int numDimensions) : base(parentDiagram)
        {
            // At least one dimension is required, so there is always at least one index terminal.
            Verifier.Verify(numDimensions, numDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numDimensions");

            // The output terminal of this node will be adapt to its type, just like many of the other nodes in this project.
            ArrayInTerminal = CreateTerminal(Direction.Input);
            LengthTerminal = CreateTerminal(Direction.Input);
            ArrayOutTerminal = CreateTerminal(Direction.Output);
            DeletedPortionTerminal = CreateTerminal(Direction.Output);
            // The setter is used here so that it creates index terminals at 4 and onwards; the
            // field is still 0 at this point.
            NumberOfDimensions = numDimensions;
        }

        private DeleteFromArrayNode(Diagram newParentDiagram, DeleteFromArrayNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
            LengthTerminal = Terminals[nodeToCopy.LengthTerminal.Index];
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
            DeletedPortionTerminal = Terminals[nodeToCopy.DeletedPortionTerminal.Index];
            // The field is set directly because the base copy already made the index terminals,
            // and the setter would add duplicates.
            _numberOfDimensions = nodeToCopy.NumberOfDimensions;
        }

        /// <summary>
        /// Copies the Node into the new parent Node.
        /// </summary>
        /// <param name="newParentNode">The Node where this is to be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The new Node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DeleteFromArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The Terminal representing the input array.
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

        /// <summary>
        /// The Terminal representing the array output with the specified portion deleted.
        /// </summary>
        public Terminal ArrayOutTerminal { get; private set; }

        /// <summary>
        /// Whether or not nodes of this type causes side effects at runtime.
        /// </summary>
        public override bool CausesRuntimeSideEffects { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type causes invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects { get { return false; } }

        /// <summary>
        /// The Terminal representing the portion removed from the input array according to the specified length and index(es).
        /// </summary>
        public Terminal DeletedPortionTerminal { get; private set; }

        /// <summary>
        /// Determines the highest dimension for which we have a terminal.
        /// </summary>
        private int HighestDimension
        {
            get
            {
                // With no index terminal connected this stays 0, so the result falls back to the
                // rank of the input array.
                int lastIndexTerminal = 0;
                for (int i = 0; i < NumberOfDimensions; i++)
                {
                    // Index terminals are scanned in order, so the last connected one wins even
                    // when earlier ones are left unwired.
                    if (GetIndexTerminal(i).IsConnected)
                    {
                        lastIndexTerminal = i;
                    }
                }

                // With a rank-2 array and the index terminal at position 3 connected, the result
                // is max(2, 4), which is 4.
                return Math.Max(NumberOfValidDimensions, lastIndexTerminal + 1);
            }
        }

        /// <summary>
        /// Whether or not nodes of this type yields.
        /// </summary>
        public override bool IsYielding { get { return false; } }

        /// <summary>
        /// The Terminal representing the length of the portion
        /// you want to delete from the input array.
        /// </summary>
        public Terminal LengthTerminal { get; private set; }

        /// <summary>
        /// The number of dimensions of this node.  Be cautious when increasing the number of dimensions as unless explicit type adapt to type mechanisms
        /// are invoked, the newly added index terminals will be unconnected, which leads to technically invalid DIRs (and the operations of those DIRs are
        /// mathematically undefined).
        /// </summary>
        public int NumberOfDimensions
        {
            get { return _numberOfDimensions; }
            set
            {
                // We don't allow a dimension to be decreased beneath where it is connected.  Since we don't allow this using the load-time
                // verification mechanism, I am also not going to have a failable method that would allow external code to check because
                // once we have adapt to diagram type mechanism this will not flag bad DIRs but may still hit this return of false.
                Verifier.Verify(value, value >= HighestDimension, ExceptionGenerator.ArgumentOutOfRange, "value");

                if (value != _numberOfDimensions)
                {
                    // We might need to create more index terminals.  Start adding at 4, which is the first dimension index terminal.
                    int dimensionStartIndex = 4;

                    // Add the new terminals (if any)
                    for (int i = _numberOfDimensions; i < value; i++)
                    {
                        // With 1 raised to 3, terminals are inserted at positions 5 and 6, and
                        // each is typed as Int32.
                        this.CreateTerminalAtIndex(Direction.Input, BuiltinDataType.Int32, dimensionStartIndex + i);
                    }

                    // Remove higher indexed terminals (if any)
                    for (int i = _numberOfDimensions - 1; i >= value; i--)
                    {
                        this.RemoveTerminalAtIndex(dimensionStartIndex + i);
                    }

                    // The field is updated only after the terminal list matches, so
                    // HighestDimension stays consistent while the loop runs.
                    _numberOfDimensions = value;
                }
            }
        }

        /// <summary>
        /// Finds the number of valid dimensions the input array will actually have based on its input type.
        /// </summary>
        public int NumberOfValidDimensions
        {
            get
            {
                // If the type is not an array, the output is the same as the input, so return 1.
                if (!ArrayInTerminal.DataType.IsArray)
                {
                    return 1;
                }

                return ArrayInTerminal.DataType.GetArrayRank();
            }
        }

        /// <summary>
        /// Whether or not nodes of this type reads state from a runtime environment.
        /// </summary>
        public override bool ReliesOnRuntimeState { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type reads state from an invariant environment.
        /// </summary>
        public override bool ReliesOnVIInvariantState { get { return false; } }

        /// <summary>
        /// Creates a polymorphic DELETE_FROM_ARR node that is resized  input array and keeps the remaining portion of
        /// the array at the output.  The specified portion of the input array is autmatically deleted and is available at the output <see cref="DeletedPortionTerminal"/>
        /// at the array output.
        /// </summary>
        /// <param name="parentDiagram">The Diagram to create the DeleteFromArrayNode node on.</param>
        /// <param name="numDimensions">The number of dimensions that this node should be created with.</param>
        /// <returns>The created DeleteFromArrayNode node.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
        public static DeleteFromArrayNode Create(Diagram parentDiagram, int numDimensions)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new DeleteFromArrayNode(parentDiagram, numDimensions);
        }

        /// <summary>
        /// Accepts a visitor that implements the <see cref="INodeVisitor"/> interface.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor) { visitor.VisitDeleteFromArrayNode(this); }

        /// <summary>
        /// Gets the dimension index terminal at the specified dimension index.
        /// </summary>
        /// <param name="dimensionIndex">The dimension index to retrieve the terminal for.</param>
        /// <returns>The terminal.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the dimension index is invalid.</exception>
        public Terminal GetIndexTerminal(int dimensionIndex)
        {
            Verifier.Verify(dimensionIndex, dimensionIndex >= 0 && dimensionIndex < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimensionIndex");
            // Positions 0 to 3 are taken by the fixed terminals, so dimension 0 is Terminals[4].
            return Terminals[4 + dimensionIndex];
        }

        /// <summary>
        /// Updates the shape of the Delete From Array node to match that of its primary array terminal.
        /// This should be done after changes to this array terminal's type.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            // This can both grow and shrink the count, but it never drops below a connected index
            // terminal.
            this.NumberOfDimensions = this.HighestDimension;
        }
    }
}
