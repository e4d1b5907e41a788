using System.Diagnostics;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// DataAccessor is used to access data from a DataItem.
    /// It always has only one terminal, but it can either be an Input or an Output
    /// A DataAccessor cannot change its direction once it has been created.
    /// </summary>
    /// <seealso cref="NationalInstruments.Dfir.DataItem"/>
    [DebuggerDisplay("DataAccessor: ID={UniqueId}, {DataItem.Name}, {DataItem.DataType}, {Terminal.Direction.Invert()}")]
    public sealed class DataAccessor : Node
    {
        // Private instance variables
        private DataItem _dataItem;

        /// <summary>
        /// Dataaccessor constructor - used internally.
        /// </summary>
        private DataAccessor(Diagram parentDiagram,
            DataItem dataItem,
            Direction direction)
            : base(parentDiagram)
        {
            // A null data item is allowed; the terminal then gets the Void type.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            DataItem = dataItem;
            // The terminal type comes from the data item at creation time and is not updated if
            // the item's type changes later.
            Terminal = CreateTerminal(direction, (dataItem == null) ? SolvaNia.Void : dataItem.DataType);
        }

        /// <summary>
        /// Private constructor for cloning.
        /// </summary>
        private DataAccessor(Diagram newParentDiagram, DataAccessor nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Handle Cloning
            if (nodeToCopy.DataItem != null)
            {
                // Within the same root the data item is shared, so both accessors register on the
                // same item.
                if (nodeToCopy.DfirRoot == newParentDiagram.DfirRoot)
                {
                    // Reuse the data item
                    DataItem = nodeToCopy.DataItem;
                }
                else
                {
                    // Check to see if the copy info contains a mapping to a local data item
                    // and if it does use that are the new data item
                    DataItem newDataItem;
                    // An existing mapping lets several accessors copied together share one new
                    // data item instead of each cloning its own.
                    if (!copyInfo.TryGetMappingFor(nodeToCopy.DataItem, out newDataItem))
                    {
                        // Otherwise clone the data item
                        DataItem = nodeToCopy.DataItem.CopyInto(newParentDiagram.DfirRoot, copyInfo);
                    }
                    else
                    {
                        // Reuse the mapped data item
                        DataItem = newDataItem;
                    }
                }
            }

            // grab the corresponding terminal
            Terminal = Terminals[nodeToCopy.Terminal.Index];
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new DataAccessor((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <see cref="Node.RuntimeBehavior"/>
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        /// <summary>
        /// Get DataItem that you access.
        /// </summary>
        public DataItem DataItem
        {
            get
            {
                return _dataItem;
            }

            private set
            {
                // The setter enforces a single assignment so an accessor is registered in exactly
                // one item's DataAccessors list.
                if (_dataItem != null)
                {
                    throw new System.InvalidOperationException("Data Item getting assigned more than once");
                }
                _dataItem = value;
                if (_dataItem != null)
                {
                    // Registration happens here, so every constructor path that assigns DataItem
                    // also adds this accessor to the item's list.
                    _dataItem.DataAccessors.Add(this);
                }
            }
        }

        /// <summary>
        /// Get Terminal that you access the DataItem with
        /// </summary>
        public Terminal Terminal { get; private set; }

        /// <summary>
        /// Create a DataAccessor
        /// </summary>
        public static DataAccessor Create(Diagram parentDiagram, DataItem dataItem, Direction direction)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new DataAccessor(parentDiagram, dataItem, direction);
        }

        /// <summary>
        /// Visitor pattern implementation.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDataAccessor(this);
        }

        /// <summary>
        /// Returns whether this DataAccessor is functionally equivalent to `compareAgainst`.
        /// </summary>
        /// <returns><c>true</c> if `this` and `compareAgainst` are functionally equivalent,
        /// otherwise <c>false</c> if they are not.</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The base comparison is relied on to have already rejected non-DataAccessor nodes;
            // otherwise otherData is null here.
            var otherData = compareAgainst as DataAccessor;

            // Check to see if the direction of the wire is the same
            if (Terminal.Direction != otherData.Terminal.Direction)
            {
               return false;
            }

            // Either the same item (including both null) or two non-null items that compare as
            // functionally equivalent.
            return DataItem == otherData.DataItem
                   || (DataItem != null && otherData.DataItem != null && DataItem.IsFunctionallyEquivalentTo(otherData.DataItem));
        }
        
        /// <summary>
        /// Disconnects the edges within this node that are attached to terminals outside this node.
        /// Subclasses are responsible for implementing their own version of this method that calls the base implementation.
        /// </summary>
        protected internal override void RecursivelyDisconnectReferencesOutsideParent()
        {
            // An accessor created without a data item has no registration to remove.
            DataItem?.DataAccessors.Remove(this);
            base.RecursivelyDisconnectReferencesOutsideParent();
        }
        
        /// <summary>
        /// Updates all of the references in this node to point to new parent and all children nodes (and any other references within this node)
        /// </summary>
        public override void ReparentNodeInto(Node newParent, ReparentInfo reparentInfo)
        {
            if (DfirRoot != newParent.DfirRoot)
            {
                DataItem mappedDataItem;
                // Reparenting across roots requires a mapped data item; within one root the
                // existing item is kept.
                if (!reparentInfo.TryGetMappedDataItem(_dataItem, out mappedDataItem))
                {
                    throw new System.NotImplementedException("Cannot reparent DataAccessor Dfir nodes between Dfir roots, unless ReparentInfo has a data item mapping across those roots.");
                }
                // Assigns the backing field directly, bypassing the single-assignment setter, so
                // the accessor is not added to the mapped item's DataAccessors list and stays in
                // the old item's list.
                _dataItem = null;
                _dataItem = mappedDataItem;
            }
            base.ReparentNodeInto(newParent, reparentInfo);
        }

        internal void UpdatedDfirRootGetMappedDataItem(DfirRoot newRoot, ReparentInfo reparentInfo)
        {
            DataItem mappedDataItem;
            // When there is no mapping, the current data item is left unchanged.
            if (reparentInfo.TryGetMappedDataItem(_dataItem, out mappedDataItem))
            {
                _dataItem = null;
                _dataItem = mappedDataItem;
            }
        }
    }
}
