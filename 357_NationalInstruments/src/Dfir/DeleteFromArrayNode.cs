using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Deletes elements or subarrays from an array.
    /// </summary>
    public sealed class DeleteFromArrayNode : Node
    {
        private DeleteFromArrayNode(Diagram parentDiagram, int numberOfDimensions)
            : base(parentDiagram)
        {
            // Zero or negative dimension counts are rejected before any terminal is created.
            Verifier.Verify(numberOfDimensions, numberOfDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfDimensions));
            // These four fixed terminals take indices 0 to 3; the index terminals come after them
            // at 4 plus the dimension, which NumberOfDimensions and GetIndexTerminal count on.
            ArrayInTerminal = CreateTerminal(Direction.Input, "arrayin");
            LengthTerminal = CreateTerminal(Direction.Input, "length");
            ArrayOutTerminal = CreateTerminal(Direction.Output, "arrayout");
            DeletedPortionTerminal = CreateTerminal(Direction.Output, "deleted");
            // Goes through the setter so it creates one index terminal per dimension; the field is
            // still 0 here, so for 2 dimensions the terminals at 4 and 5 are added.
            NumberOfDimensions = numberOfDimensions;
        }

        private DeleteFromArrayNode(Diagram newParentDiagram, DeleteFromArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
            LengthTerminal = Terminals[nodeToCopy.LengthTerminal.Index];
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
            DeletedPortionTerminal = Terminals[nodeToCopy.DeletedPortionTerminal.Index];
            // Sets the field directly because the base copy already cloned the index terminals;
            // calling the setter would add them a second time.
            _numberOfDimensions = nodeToCopy.NumberOfDimensions;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Quality", "CA1500: VariableNamesShouldNotMatchFieldNames", Justification = "Dev09 1142597: remove design-limitation suppression")]
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DeleteFromArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Array input terminal.
        /// </summary>
        public Terminal ArrayInTerminal { get; }

        /// <summary>
        /// Array length input terminal.
        /// </summary>
        public Terminal LengthTerminal { get; }

        /// <summary>
        /// Array output terminal.
        /// </summary>
        public Terminal ArrayOutTerminal { get; }

        /// <summary>
        /// Deleted array output terminal.
        /// </summary>
        public Terminal DeletedPortionTerminal { get; }

        private int HighestDimension
        {
            get
            {
                // The value used is one more than the highest connected index, or the array's rank
                // if that is larger; for example rank 1 with index 2 connected gives 3.
                int highest = 0;
                for (int i = 0; i < NumberOfDimensions; i++)
                {
                    if (GetIndexTerminal(i).IsConnected)
                    {
                        highest = i;
                    }
                }

                return Math.Max(NumberOfValidDimensions, highest + 1);
            }
        }

        private int _numberOfDimensions;

        /// <summary>
        /// The number of dimensions in the array to delete.
        /// </summary>
        public int NumberOfDimensions
        {
            get => _numberOfDimensions;
            set
            {
                // The count cannot drop below the highest connected index terminal or below the
                // array's rank.
                Verifier.Verify(value, value >= HighestDimension, ExceptionGenerator.ArgumentOutOfRange, nameof(value));
                if (value != _numberOfDimensions)
                {
                    int numberOfFixedTerminals = 4;
                    // When growing, the new Int32 index terminals are appended one after another
                    // at index 4 plus the dimension.
                    for (int i = _numberOfDimensions; i < value; i++)
                    {
                        CreateTerminalAtIndex(Direction.Input, SolvaNia.Int32, numberOfFixedTerminals + i, $"c0t{i}v");
                    }

                    // When shrinking, terminals are removed from the end first so that the lower
                    // indices still point at the right terminals.
                    for (int i = _numberOfDimensions - 1; i >= value; i--)
                    {
                        RemoveTerminalAtIndex(numberOfFixedTerminals + i);
                    }

                    _numberOfDimensions = value;
                    NotifyPropertyChange(nameof(NumberOfDimensions));
                }
            }
        }

        /// <summary>
        /// The number of dimensions that the array to delete has. If the array terminal type is not an array type this will be 1.
        /// </summary>
        public int NumberOfValidDimensions => ArrayInTerminal.DataType.IsArray() ? ArrayInTerminal.DataType.GetRank() : 1;

        /// <summary>
        /// Creates an instance of a Delete From Array node.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for the new node.</param>
        /// <param name="numberOfDimensions">The number of dimensions of the array to delete from. Must be greater than zero.</param>
        /// <returns>The new Delete From Array node.</returns>
        public static DeleteFromArrayNode Create(Diagram parentDiagram, int numberOfDimensions)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            return new DeleteFromArrayNode(parentDiagram, numberOfDimensions);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDeleteFromArrayNode(this);
        }

        /// <summary>
        /// Gets the input terminal of the node that corresponds to the specified dimension index.
        /// </summary>
        /// <param name="dimensionIndex">The dimension index.</param>
        /// <returns>The input terminal for the dimension.</returns>
        public Terminal GetIndexTerminal(int dimensionIndex)
        {
            Verifier.Verify(dimensionIndex, dimensionIndex >= 0 && dimensionIndex < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, nameof(dimensionIndex));
            // Index terminals start after the four fixed terminals.
            return Terminals[4 + dimensionIndex];
        }

        /// <summary>
        /// Updates the node's structure to match the connections at the array input.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            // This can reduce the count to the largest connected index or the array rank, or raise
            // it to that value.
            NumberOfDimensions = this.HighestDimension;
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // Relies on the base check to reject nodes of another type; the cast result is used
            // without a null test.
            var node = compareAgainst as DeleteFromArrayNode;

            if (this.NumberOfDimensions != node.NumberOfDimensions)
            {
                return false;
            }

            if (this.NumberOfValidDimensions != node.NumberOfValidDimensions)
            {
                return false;
            }

            return true;
        }
    }
}
