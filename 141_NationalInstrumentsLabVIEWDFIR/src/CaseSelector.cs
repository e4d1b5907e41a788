namespace NationalInstruments.LabVIEW.DFIR
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.SourceModel.DataTypes;
    using NationalInstruments.SourceModel.Modeling;

    /// <summary>
    /// Node that selects the running diagram of a <see cref="CaseStructure"/>.
    /// </summary>
    public sealed class CaseSelector : BorderNode
    {
        private List<CaseSelectorRange> _ranges;
        private int _defaultDiagramIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseSelector"/> class.
        /// Only used during the construction of a <see cref="CaseStructure"/>.
        /// </summary>
        /// <param name="parentStructure">The parent <see cref="CaseStructure"/> of this selector terminal.</param>
        internal CaseSelector(CaseStructure parentStructure)
            : base(parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");

            _ranges = new List<CaseSelectorRange>();
            // A value of -1 means there is no default diagram; the setter accepts -1 and above.
            this.DefaultDiagramIndex = -1;

            // One outer input and one inner output per diagram, all of Void type to start with.
            this.CreateStandardTerminals(
                Direction.Input,
                1,
                1,
                BuiltinDataType.Void);

            // Selector is set only after the terminals exist, so the structure never exposes a
            // half-built selector.
            parentStructure.AssociateCaseSelector(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseSelector"/> class as a copy of the specified CaseSelector.
        /// </summary>
        /// <param name="newParentCaseStructure">The new parent CaseStructure of this new case Selector.</param>
        /// <param name="nodeToCopy">The CaseSelector to make a copy of.</param>
        /// <param name="copyInfo">The NodeCopyInfo associated with this CaseSelector copy operation.</param>
        private CaseSelector(CaseStructure newParentCaseStructure, CaseSelector nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentCaseStructure, nodeToCopy, copyInfo)
        {
            // Each range gets a new DataRange so that edits to the copy's ranges never reach the
            // original's.
            _ranges = new List<CaseSelectorRange>(nodeToCopy.Ranges.Count);
            for (int i = 0; i < nodeToCopy.Ranges.Count; i++)
            {
                CaseSelectorRange copyRange = nodeToCopy.Ranges[i];
                // The diagram indices are kept as they are, which assumes the copied structure
                // lists its diagrams in the same order.
                CaseSelectorRange newRange =
                    new CaseSelectorRange(CopyDataRange(copyRange.Range), copyRange.DiagramIndex);
                _ranges.Add(newRange);
            }

            this.DefaultDiagramIndex = nodeToCopy.DefaultDiagramIndex;
            newParentCaseStructure.AssociateCaseSelector(this);
        }

        /// <summary>
        /// Handles the Node Copy logic for a CaseSelector.
        /// </summary>
        /// <param name="newParentNode">The new parent INode to assign to the new CaseSelector copy.</param>
        /// <param name="copyInfo">The NodeCopyInfo associated with this CaseSelector copy
        /// operation.</param>
        /// <returns>A new CaseSelector that has been successfully copied at the INode level.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            CaseSelector copy =
                new CaseSelector((CaseStructure)newParentNode, this, copyInfo);

            return copy;
        }

        /// <summary>
        /// Gets a boolean value indicating whether the CaseSelector causes runtime side effects.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the CaseSelector causes invariant-level side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the diagram index of the default behavior of the case selector node.
        /// </summary>
        public int DefaultDiagramIndex
        {
            get
            {
                return _defaultDiagramIndex;
            }

            set
            {
                Verifier.Verify(value, value >= -1, ExceptionGenerator.ArgumentOutOfRange, "value");
                _defaultDiagramIndex = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="CaseSelector"/> is considered yielding.
        /// </summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a read only collection of the indexed non-overlapping ranges for the <see cref="CaseSelector"/>.
        /// </summary>
        public ReadOnlyCollection<CaseSelectorRange> Ranges
        {
            // This wrapper is read-only but not a snapshot, so it sees later CreateRange and
            // DestroyRange calls.
            get { return _ranges.AsReadOnly(); }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the CaseSelector relies on runtime state.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the CaseSelector relies on invariant-level state.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        /// <summary>
        /// Method for the visitor pattern for intelligent type detection.
        /// </summary>
        /// <param name="visitor">The INodeVisitor that will be visiting this concrete Node.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCaseSelector(this);
        }

        /// <summary>
        /// Deep copies a DataRange.
        /// Used in the copy constructor of CaseSelector.
        /// </summary>
        /// <param name="dataRange">The DataRange to copy.</param>
        /// <returns>The deep copy.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private DataRange CopyDataRange(DataRange dataRange)
        {
            // The shape is checked bounded first, then each unbounded side, and single value last;
            // a range that fits none of the first three is copied as a single value from LowValue.
            if (dataRange.IsBoundedRange)
            {
                return DataRange.CreateBoundedRange(dataRange.LowValue, dataRange.HighValue);
            }
            else if (dataRange.IsRangeToNegativeInfinity)
            {
                return DataRange.CreateNegativelyUnboundedRange(dataRange.HighValue);
            }
            else if (dataRange.IsRangeToPositiveInfinity)
            {
                return DataRange.CreatePositivelyUnboundedRange(dataRange.LowValue);
            }
            else
            {
                return DataRange.CreateSingleValueRange(dataRange.LowValue);
            }
        }

        /// <summary>
        /// Creates a new range on the CaseSelector.
        /// </summary>
        /// <param name="diagramIndex">The diagram index that the range will be applied to.</param>
        /// <param name="range">The labview range this range covers.</param>
        /// <returns>A new range.</returns>
        public CaseSelectorRange CreateRange(int diagramIndex, DataRange range)
        {
            // The diagram must already exist. Overlap with existing ranges is not checked here,
            // despite what Ranges says.
            Verifier.Verify(diagramIndex, diagramIndex >= 0 && diagramIndex < ParentStructure.Diagrams.Count, ExceptionGenerator.ArgumentOutOfRange, "diagramIndex");
            Verifier.VerifyArgumentIsNotNull(range, "range");

            CaseSelectorRange csrange = new CaseSelectorRange(range, diagramIndex);
            _ranges.Add(csrange);
            return csrange;
        }

        /// <summary>
        /// Destroys the range associated the given index.
        /// </summary>
        /// <param name="rangeIndex">The index of the range to delete.</param>
        public void DestroyRange(int rangeIndex)
        {
            Verifier.Verify(rangeIndex, rangeIndex >= 0 && rangeIndex < Ranges.Count, ExceptionGenerator.ArgumentOutOfRange, "rangeIndex");
            // Removing a range shifts the indices of all later ranges down by one.
            _ranges.RemoveAt(rangeIndex);
        }
    }
}
