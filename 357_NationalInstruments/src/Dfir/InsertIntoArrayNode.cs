using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents an InsertIntoArray function.
    /// </summary>
    public sealed class InsertIntoArrayNode : Node
    {
        private int _numberOfDimensions;

        private InsertIntoArrayNode(Diagram parentDiagram, int numberOfDimensions, int numberOfElements)
            : base(parentDiagram)
        {
            // At least one index input and one element input are required, so insertion always has
            // an index and a value.
            Verifier.Verify(numberOfDimensions, numberOfDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfDimensions");
            Verifier.Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfElements");
            _numberOfDimensions = numberOfDimensions;
            ArrayInTerminal = CreateTerminal(Direction.Input);
            ArrayOutTerminal = CreateTerminal(Direction.Output);
            // Inputs after the array come in two runs: one index per dimension, then one per
            // element; with 2 dimensions and 3 elements that makes 1 + 2 + 3 = 6 inputs.
            for (var i = 0; i < _numberOfDimensions + numberOfElements; i++)
            {
                CreateTerminal(Direction.Input);
            }
        }

        private InsertIntoArrayNode(Diagram newParentDiagram, InsertIntoArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            ArrayInTerminal = this.Terminals[nodeToCopy.ArrayInTerminal.Index];
            ArrayOutTerminal = this.Terminals[nodeToCopy.ArrayOutTerminal.Index];
            // Dimensions cannot be derived from the terminal count alone because elements share
            // the input list, so the count is copied explicitly.
            _numberOfDimensions = nodeToCopy._numberOfDimensions;
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new InsertIntoArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the terminal that contains the array to insert into.
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

        /// <summary>
        /// Gets the terminal that contains the array that has had the elements inserted into.
        /// </summary>
        public Terminal ArrayOutTerminal { get; private set; }

        private int HighestDimension
        {
            get
            {
                var highestDimension = 0;
                for (var i = 0; i < NumberOfDimensions; ++i)
                {
                    if (GetIndexTerminal(i).IsConnected)
                    {
                        highestDimension = Math.Max(highestDimension, i);
                    }
                }
                // The result is at least the input array's rank and at least one past the highest
                // connected index; a 1D array with index 2 wired gives max(1, 3) = 3.
                return Math.Max(NumberOfValidDimensions, highestDimension + 1);
            }
        }

        /// <summary>
        /// Specifies the number of dimensions of arrays this node can process. This is the actual number of
        /// dimensions and is not adjusted by the ArrayInTerminal. This value cannot be set lower than the highest dimension in use.
        /// This property will generate a NotifyPropertyChanged Event.
        /// </summary>
        public int NumberOfDimensions
        {
            get
            {
                return _numberOfDimensions;
            }
            set
            {
                // Shrinking below the highest dimension in use would remove a wired index terminal
                // or drop below the array's rank, so it is rejected.
                Verifier.Verify(value, value >= this.HighestDimension, ExceptionGenerator.ArgumentOutOfRange, "value");
                if (value == _numberOfDimensions)
                    return;

                // Offset 2 counts the array input and output across all terminals, while
                // GetIndexTerminal uses offset 1 because it indexes inputs only.
                var indexConnectorsOffset = 2;  //first two terminals are input/output array
                for (var i = _numberOfDimensions; i < value; i++)
                {
                    CreateTerminalAtIndex(Direction.Input, SolvaNia.Int32, indexConnectorsOffset + i);
                }
                // Removal runs from the highest index down so earlier removals do not shift the
                // positions of terminals still to be removed.
                for (var i = _numberOfDimensions - 1; i >= value; i--)
                {
                    RemoveTerminalAtIndex(indexConnectorsOffset + i);
                }
                _numberOfDimensions = value;
                NotifyPropertyChange("NumberOfDimensions");
            }
        }

        /// <summary>
        /// The number of elements to be inserted
        /// </summary>
        public int NumberOfElements
        {
            get
            {
                // Subtracts the index inputs and the array input; 6 inputs with 2 dimensions leave
                // 3 elements.
                return InputTerminals.Count - NumberOfDimensions - 1;
            }
        }

        /// <summary>
        /// The number of valid dimensions according to the connected inputArrray.
        /// Depends upon whether it's a 
        /// 1. Non array scalar (N/A) 2. 1D Array 3. ND Array
        /// </summary>
        public int NumberOfValidDimensions
        {
            get
            {
                var inputValriTor = ArrayInTerminal.DataType;
                // A non-array input counts as one dimension.
                return inputValriTor.IsArray()
                    ? inputValriTor.GetRank()
                    : 1;
            }
        }

        /// <summary>
        /// Create an InsertIntoArrayNode.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for this node.</param>
        /// <param name="numberOfDimensions">The number of dimensions for the inserted elements.</param>
        /// <param name="numberOfElements">The number of elements to test for and insert.</param>
        /// <returns>The new InsertIntoArrayNode.</returns>
        public static InsertIntoArrayNode Create(Diagram parentDiagram, int numberOfDimensions, int numberOfElements)
        {
            parentDiagram.VerifyArgumentIsNotNull("parentDiagram");
            return new InsertIntoArrayNode(parentDiagram, numberOfDimensions, numberOfElements);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitInsertIntoArrayNode(this);
        }

        /// <summary>
        /// Gets the element in terminal for the given chunk.
        /// </summary>
        public Terminal GetElementInTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfElements, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            return InputTerminals.ElementAt(1 + NumberOfDimensions + chunk);
        }

        /// <summary>
        /// Gets the index terminal for the given index.
        /// </summary>
        public Terminal GetIndexTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "index");
            return InputTerminals.ElementAt(1 + index);
        }

        /// <summary>
        /// Derive the NumberOfDimensions property from the ArrayInTerminal.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            NumberOfDimensions = HighestDimension;
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            // If compareAgainst is not this type, the cast yields null and the next line throws;
            // the base check is relied on to prevent that.
            var castCompareAgainst = compareAgainst as InsertIntoArrayNode;
            if (NumberOfDimensions != castCompareAgainst.NumberOfDimensions)
                return false;

            if (NumberOfElements != castCompareAgainst.NumberOfElements)
                return false;

            if (NumberOfValidDimensions != castCompareAgainst.NumberOfValidDimensions)
                return false;

            return true;
        }
    }
}
