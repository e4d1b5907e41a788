using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using Math = System.Math;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a subset of an array
    /// </summary>
    public sealed class ArraySubsetNode : Node, IOverloadGroup
    {
        /// <summary>
        /// Stored separately from the terminal list so the setter can compare the old count with
        /// the new one and add or remove only the difference.
        /// </summary>
        private int _numberOfDimensions;

        /// <summary>
        /// The overload group name that identifies this node as an array subset node.
        /// </summary>
        public const string ArraySubsetOverloadGroup = "NI:ArraySubset";

        /// <summary>
        /// Initializes a new instance of the <see cref="ArraySubsetNode"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram of this node.</param>
        /// <param name="numberOfDimensions">The nubmer of dimensions in the array subset.</param>
        private ArraySubsetNode(Diagram parentDiagram, int numberOfDimensions) : base(parentDiagram)
        {
            Verifier.Verify(
                numberOfDimensions,
                numberOfDimensions > 0,
                ExceptionGenerator.ArgumentOutOfRange,
                "numberOfDimensions");

            // Terminal order is fixed: the array input is terminal 0 and the array output is
            // terminal 1, so the index and length pairs created by NumberOfDimensions start at
            // position 2.
            ArrayInTerminal = this.CreateTerminal(Direction.Input, "arrayIn");
            ArrayOutTerminal = this.CreateTerminal(Direction.Output, "arrayOut");

            // Assigned through the property, not the field, so the setter creates the index and
            // length terminals for each dimension; _numberOfDimensions is still 0 here, so every
            // dimension is created.
            NumberOfDimensions = numberOfDimensions;
        }

        private ArraySubsetNode(Diagram newParentDiagram, ArraySubsetNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The field is set directly because the base copy constructor has already copied all
            // terminals; going through the setter would create a second set.
            _numberOfDimensions = nodeToCopy._numberOfDimensions;
            // The copy has the same terminal order as the source, so the same index finds the
            // matching terminal.
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ArraySubsetNode(((Diagram)newParentNode), this, copyInfo);
        }

        /// <summary>
        /// Gets the array in terminal
        /// </summary>
        public Terminal ArrayInTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the array out terminal
        /// </summary>
        public Terminal ArrayOutTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// The smallest dimension count the node may shrink to. It is the larger of the input
        /// array's rank and one past the highest dimension whose index or length is wired. For
        /// example, with a rank-2 array and only dimension 3 wired, the result is max(2, 4) = 4.
        /// </summary>
        private int HighestDimension
        {
            get
            {
                var dim = 0;
                for (var i = 0; i < NumberOfDimensions; i++)
                {
                    var indexTerminal = GetIndexTerminal(i);
                    var lengthTerminal = GetLengthTerminal(i);
                    if (indexTerminal.IsConnected || lengthTerminal.IsConnected)
                    {
                        dim = i;
                    }
                }
                // If nothing is wired, dim stays 0, so the result is at least 1 and never below
                // the array's rank.
                return Math.Max(NumberOfValidDimensions, dim + 1);
            }
        }

        /// <summary>
        /// Gets or sets the number of dimensions
        /// </summary>
        public int NumberOfDimensions
        {
            get
            {
                return _numberOfDimensions;
            }
            set
            {
                // The count may never drop below the array rank or below a wired dimension, so
                // removing terminals never disconnects a wire and never drops a dimension the
                // array has.
                Verifier.Verify(
                    value,
                    value >= HighestDimension,
                    ExceptionGenerator.ArgumentOutOfRange,
                    "value");

                if (value != _numberOfDimensions)
                {
                    // Dimension d uses terminals 2+2d (index) and 3+2d (length). For example,
                    // dimension 1 uses terminals 4 and 5. This must agree with GetIndexTerminal
                    // and GetLengthTerminal.
                    var baseIndex = 2;
                    // This loop runs only when the count grows. New pairs are appended in
                    // increasing order, so each insert position equals the current end of the
                    // list.
                    for (var d = _numberOfDimensions; d < value; d++)
                    {
                        CreateTerminalAtIndex(
                            Direction.Input,
                            SolvaNia.Int32,
                            baseIndex + (2 * d),
                            string.Format(CultureInfo.InvariantCulture, "index{0}", baseIndex + (2 * d)));
                        CreateTerminalAtIndex(
                            Direction.Input,
                            SolvaNia.Int32,
                            baseIndex + (2 * d) + 1,
                            string.Format(CultureInfo.InvariantCulture, "length{0}", baseIndex + (2 * d) + 1));
                    }

                    // This loop runs only when the count shrinks. Removal goes from the last
                    // dimension down, and length before index within each pair, so the positions
                    // still to be removed do not shift.
                    for (var d = _numberOfDimensions - 1; d >= value; d--)
                    {
                        RemoveTerminalAtIndex(baseIndex + (2 * d) + 1);
                        RemoveTerminalAtIndex(baseIndex + (2 * d));
                    }

                    _numberOfDimensions = value;
                    NotifyPropertyChange("NumberOfDimensions");
                }
            }
        }

        /// <summary>
        /// Gets the number of valid dimensions the current ArrayInTerminal supports.
        /// </summary>
        public int NumberOfValidDimensions
        {
            get
            {
                // A non-array input counts as one dimension, so the node always keeps at least one
                // index and length pair.
                return ArrayInTerminal.DataType.IsArray() ? ArrayInTerminal.DataType.GetRank() : 1;
            }
        }

        /// <summary>
        /// Create a new ArraySubsetNode on the given node diagram with the given number of dimensions.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram of the ArraySubsetNode.</param>
        /// <param name="numberOfDimensions">The nubmer of dimensions in the array subset.</param>
        /// <returns>A new instance of the Array Subset Node</returns>
        public static ArraySubsetNode Create(
            Diagram parentDiagram,
            int numberOfDimensions)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new ArraySubsetNode(parentDiagram, numberOfDimensions);
        }

        /// <summary>
        /// A method that can be called to execute code based on the type of this object using the INodeVisitor.
        /// External logic would not typically call this directly, instead this would be called by an INodeVisitor
        /// using double dispatch.
        /// </summary>
        /// <param name="visitor">The INodeVisitor that will be calling back to perform logic for this node.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitArraySubsetNode(this);
        }

        /// <summary>
        /// Gets the index terminal for the given dimension.
        /// </summary>
        /// <param name="index">The index to get.</param>
        /// <returns>The index terminal for the given dimension.</returns>
        public Terminal GetIndexTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "index");
            return Terminals[2 + (2 * index)];
        }

        /// <summary>
        /// Gets the length terminal for the given dimension.
        /// </summary>
        /// <param name="index">The index to get.</param>
        /// <returns>The length terminal for the given dimension.</returns>
        public Terminal GetLengthTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "index");
            return Terminals[2 + (2 * index) + 1];
        }

        /// <summary>
        /// Update the array subset ndoe from its current array subset in terminal.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            // Resets the count to the minimum that HighestDimension allows, adding or removing
            // pairs to match the current array type and wiring.
            this.NumberOfDimensions = this.HighestDimension;
        }

        /// <summary>
        /// Determines whether this instance and a specified node have the same values of their properties and
        /// connections where it is feasible for multiple diagrams to produce the the observable behavior when they
        /// are compiled
        /// </summary>
        /// <param name="compareAgainst">The node to compare against this instance.</param>
        /// <returns>
        /// true if this instance represents the same node
        /// (identical or functionally equivalent) as the compareAgainst node otherwise false.
        /// </returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The cast assumes the base comparison returns false when the types differ; otherwise
            // it throws InvalidCastException.
            var other = (ArraySubsetNode)compareAgainst;

            if (NumberOfDimensions != other.NumberOfDimensions)
            {
                return false;
            }

            if (NumberOfValidDimensions != other.NumberOfValidDimensions)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the name of the overload group.
        /// </summary>
        /// <remarks>
        /// Expect this string to match its corresponding IOverloadGroup structures in the FunctionInstanceSpec tree.
        /// </remarks>
        public string OverloadGroup
        {
            get { return ArraySubsetOverloadGroup; }
        }

        /// <inheritdoc/>
        public string OverloadGroupSubId
        {
            get { return typeof(ArraySubsetNode).ToString(); }
        }

        /// <summary>
        /// The degenerate case node this node was removed from (some nodes may be combined or removed).
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <see cref="IOverloadGroup.GetSideIndexFromTerminal(Terminal)"/>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
            => OverloadExtensions.ComputeDefaultSideIndexFromTerminal(this, terminal);
    }
}
