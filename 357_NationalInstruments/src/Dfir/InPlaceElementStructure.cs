/*
 * Builds an in-place element structure: a node that owns one inner diagram plus pairs of linked
 * read and write border nodes ("posers"). Each Create*ReadPoser method builds a read node and its
 * matching write node, links them to each other and returns the read side. Read posers are tracked
 * in a private list that changes only through AssociateReadPoser and DisassociateReadPoser.
 * Copying rebuilds diagrams, border nodes and contents in a fixed order. Visitors are dispatched
 * to the structure-specific visit methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A structural node that performs a group of operations in-place on the element of its property node instance.
    /// </summary>
    public sealed class InPlaceElementStructure : Structure
    {
        /// <summary>
        /// Duplicates are allowed, because Add does not check for an existing entry.
        /// </summary>
        private readonly List<IReadPoser> _readPosers;

        private InPlaceElementStructure(Diagram parentDiagram)
            : base(parentDiagram)
        {
            _readPosers = new List<IReadPoser>();
            parentDiagram.VerifyArgumentIsNotNull(nameof(parentDiagram));
        }

        private InPlaceElementStructure(Diagram newParentDiagram, InPlaceElementStructure nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The copy's list starts empty, with capacity for the original's count. Entries are
            // added only through AssociateReadPoser.
            _readPosers = new List<IReadPoser>(nodeToCopy.ReadPosers.Count);
        }

        /// <summary>
        /// Gets the read nodes associated with the in-place structure.
        /// </summary>
        public ReadOnlyCollection<IReadPoser> ReadPosers
        {
            // AsReadOnly wraps the live list, so later associations show through an already
            // returned collection, but callers cannot change it.
            get { return _readPosers.AsReadOnly(); }
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The diagrams are cloned before the contents are copied, so that the contents have
            // target diagrams to land in.
            var newStructure = new InPlaceElementStructure((Diagram)newParentNode, this, copyInfo);
            newStructure.CloneDiagrams(this, copyInfo);
            newStructure.CloneBorderNodes(this, copyInfo);
            newStructure.CopyContents(this, copyInfo);
            return newStructure;
        }

        /// <summary>
        /// Gets the diagram of this node.
        /// </summary>
        public Diagram Diagram
        {
            // This takes the first entry of Diagrams as the structure's single inner diagram.
            get { return Diagrams[0]; }
        }

        internal void AssociateReadPoser(IReadPoser readPoser)
        {
            readPoser.VerifyArgumentIsNotNull(nameof(readPoser));
            // Nothing here guards against adding the same poser twice.
            _readPosers.Add(readPoser);
        }

        internal void DisassociateReadPoser(IReadPoser readPoser)
        {
            readPoser.VerifyArgumentIsNotNull(nameof(readPoser));
            // List.Remove removes only the first matching entry and does nothing if the poser is
            // absent.
            _readPosers.Remove(readPoser);
        }

        #region Border Node Creation

        /// <summary>
        /// Create a DataValueReferenceReadPoser and its associated DataValueReferenceWritePoser border node.
        /// </summary>
        public DataValueReferenceReadPoser CreateDataValueReferenceReadPoser()
        {
            var read = new DataValueReferenceReadPoser(this);
            var write = new DataValueReferenceWritePoser(this);
            // The read and write posers hold references to each other, so either one can reach its
            // partner. Only the read side is returned, and the write side is reached through
            // read.WritePoser.
            read.WritePoser = write;
            write.ReadPoser = read;
            return read;
        }

        /// <summary>
        /// Create a ArrayIndexReplaceReadPoser and its associated ArrayIndexReplaceWritePoser border node.
        /// </summary>
        public ArrayIndexReplaceReadPoser CreateArrayIndexReplaceReadPoser(int rank, int verticalChunkCount)
        {
            // Both halves get the same rank and vertical chunk count, so their shapes match.
            var read = ArrayIndexReplaceReadPoser.Create(this, rank, verticalChunkCount);
            var write = ArrayIndexReplaceWritePoser.Create(this, rank, verticalChunkCount);
            read.WritePoser = write;
            write.ReadPoser = read;
            return read;
        }

        /// <summary>
        /// Create a UnbundleBundleReadPoser and its associated UnbundleBundleWritePoser border node.
        /// </summary>
        public UnbundleBundleReadPoser CreateUnbundleBundleReadPoser(PropertyNodeInstance instance)
        {
            // Only that filter provider hides property items that are not fields, so each border
            // node carries a single member value.
            Log.Assert(3603649078u, instance.FilterProvider is UnbundleBundlePoserNodeFilterProvider, "UnbundleBundle border nodes must be created with UnbundleBundlePoserNodeFilterProvider.");
            var read = UnbundleBundleReadPoser.Create(this, instance);
            var write = UnbundleBundleWritePoser.Create(this, instance);
            read.WritePoser = write;
            write.ReadPoser = read;
            return read;
        }

        #endregion

        #region public API

        #region factory methods

        /// <summary>
        /// Creates a new <see cref="InPlaceElementStructure"/>.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram of the node.</param>
        /// <returns>The new structure.</returns>
        public static InPlaceElementStructure Create(Diagram parentDiagram)
        {
            // The private constructor checks parentDiagram again, after the base constructor has
            // already received it.
            parentDiagram.VerifyArgumentIsNotNull(nameof(parentDiagram));
            return new InPlaceElementStructure(parentDiagram);
        }

        #endregion
        #region node methods

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            var compareAgainstStructure = (InPlaceElementStructure)compareAgainst;
            if (compareAgainstStructure == null)
                return false;

            // Beyond the base check, the only thing compared is how many read posers each
            // structure has, not which ones.
            if (ReadPosers.Count != compareAgainstStructure.ReadPosers.Count)
                return false;
            return true;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch: the visitor's structure-specific method receives this node.
            visitor.VisitInPlaceElementStructure(this);
        }

        /// <inheritdoc />
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitInPlaceElementStructureAsync(this);
        }
        #endregion
        #endregion
    }
}
