using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node has the same functional behavior as the LabVIEW Array Subset node.
    /// It has an array input terminal, an array output terminal and an index and a length input terminal per dimension.
    /// </summary>
    public sealed class ArraySubsetNode : Node
    {
        private int _numberOfDimensions;

        /// <summary>
        /// Terminal layout is the array input at 0, the array output at 1, then for each dimension
        /// an index input and a length input; for example, with 2 dimensions: [in, out, idx0, len0,
        /// idx1, len1].
        /// </summary>
        private ArraySubsetNode(Diagram parentDiagram, int numDimensions) : base(parentDiagram)
        {
            Verifier.Verify(numDimensions, numDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numDimensions");

            ArrayInTerminal = CreateTerminal(Direction.Input);
            ArrayOutTerminal = CreateTerminal(Direction.Output);
            // This goes through the setter rather than the field so that the index and length
            // terminals get created. _numberOfDimensions is 0 here, so the same-value early return
            // cannot skip it.
            NumberOfDimensions = numDimensions;
        }

        private ArraySubsetNode(Diagram newParentDiagram, ArraySubsetNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The field is set directly, because the copied terminals already exist and the setter
            // would add more.
            _numberOfDimensions = nodeToCopy._numberOfDimensions;
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
        }

        /// <summary>
        /// Creates a new ArraySubsetNode on the <see cref="Diagram"/> provided by the caller.
        /// </summary>
        /// <param name="parentDiagram">Diagram to which the new ArraySubsetNode is provided as a child</param>
        /// <param name="numDimensions">Number of dimensions on which the ArraySubsetNode is to be operated. (Number of lengths, offsets)</param>
        /// <returns>Newly created ArraySubsetNode that was inserted into the diagram</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
        public static ArraySubsetNode Create(Diagram parentDiagram, int numDimensions)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new ArraySubsetNode(parentDiagram, numDimensions);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ArraySubsetNode((Diagram)newParentNode, this, copyInfo);
        }

        #region Properties

        /// <summary>
        /// Terminal that owns the input array wire
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

        /// <summary>
        /// Terminal that owns the output array wire.
        /// </summary>
        public Terminal ArrayOutTerminal { get; private set; }

        /// <summary>
        /// Inherited from Node.CausesRuntimeSideEffects
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Inherited from Node.CausesVIInvariantSideEffects
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// The result is at least the array rank and at least one past the highest dimension whose
        /// index or length terminal is wired.
        /// </summary>
        private int HighestDimension
        {
            get
            {
                int highestConnectedIndex = 0;

                for (int index = 0; index < NumberOfDimensions; index++)
                {
                    if (GetIndexTerminal(index).IsConnected || GetLengthTerminal(index).IsConnected)
                    {
                        highestConnectedIndex = Math.Max(highestConnectedIndex, index);
                    }
                }

                return Math.Max(NumberOfValidDimensions, highestConnectedIndex + 1);
            }
        }

        /// <summary>
        /// Inherited from Node.IsYielding
        /// </summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// Number of dimensions the node operates on.
        /// </summary>
        public int NumberOfDimensions
        {
            get
            {
                return _numberOfDimensions;
            }

            set
            {
                // A value below HighestDimension is refused, so only unwired index and length
                // pairs are ever removed.
                Verifier.Verify(value, value >= HighestDimension, ExceptionGenerator.ArgumentOutOfRange, "value");
                if (value == _numberOfDimensions)
                {
                    return;
                }

                const int firstIndexIndex = 2;
                // Pairs are added in increasing order at 2 + 2i, which is the current end, so
                // existing pairs stay in place.
                for (int i = _numberOfDimensions; i < value; i++)
                {
                    CreateTerminalAtIndex(Direction.Input, BuiltinDataType.Int32, firstIndexIndex + (2 * i));
                    CreateTerminalAtIndex(Direction.Input, BuiltinDataType.Int32, firstIndexIndex + (2 * i) + 1);
                }

                // Pairs are removed from the highest dimension down, and the length terminal at +1
                // goes before its index terminal, so the second position does not shift; for
                // example, dimension 1 removes positions 5 and then 4.
                for (int i = _numberOfDimensions - 1; i >= value; i--)
                {
                    RemoveTerminalAtIndex(firstIndexIndex + (2 * i) + 1);
                    RemoveTerminalAtIndex(firstIndexIndex + (2 * i));
                }

                _numberOfDimensions = value;
            }
        }

        /// <summary>
        /// Number of dimensions which the array connected to ArraySubsetNode has
        /// </summary>
        public int NumberOfValidDimensions
        {
            get
            {
                if (!ArrayInTerminal.DataType.IsArray)
                {
                    return 1;
                }
                else
                {
                    return ArrayInTerminal.DataType.GetArrayRank();
                }
            }
        }

        /// <summary>
        /// Inherited from Node.ReliesOnRuntimeState
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Inherited from Node.ReliesOnVIInvariantState
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get
            {
                return false;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// <inheritdoc cref="Node.AcceptVisitor(INodeVisitor)"/>
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitArraySubsetNode(this);
        }

        /// <summary>
        /// Provides the index terminal at a particular dimension on the node. Index of terminal is based on the quantity of other terminals and it will change as terminals are added or removed.
        /// </summary>
        /// <param name="index">Dimension the terminal is required for</param>
        /// <returns>Index terminal corresponding to a dimension 'index'</returns>
        public Terminal GetIndexTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "index");
            // The position is fixed by the layout and depends on no other terminal's direction.
            return Terminals[2 + (2 * index)];
        }

        /// <summary>
        /// Provides the length terminal at a particular dimension on the node. Index of terminal is based on the quantity of other terminals and it will change as terminals are added or removed.
        /// </summary>
        /// <param name="index">Dimension the terminal is required for</param>
        /// <returns>length terminal corresponding to a dimension 'index'</returns>
        public Terminal GetLengthTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "index");
            return Terminals[2 + (2 * index) + 1];
        }

        /// <summary>
        /// Updates the number of dimensions to match the array input terminal and the connected index and length terminals.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            NumberOfDimensions = HighestDimension;
        }

        #endregion Methods
    }
}
