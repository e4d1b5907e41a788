using System;
using System.Linq;
using NationalInstruments.Linking;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Base class for everything that can be zero or more levels contained by <see cref="NationalInstruments.Dfir.DfirRoot"/>
    /// </summary>
    public abstract class DfirElement
    {
        /// <summary>
        /// A list of source models from which this element was created. Models at lower indices
        /// are composed into the model at higher indices.
        /// </summary>
        /// <remarks>
        /// This type is a struct with implications towards how it is used, please read carefully.
        /// </remarks>
        private SourceModelIdCollection _sourceModelIds;

        /// <summary>
        /// Gets the source model IDs associated with this element.
        /// </summary>
        public SourceModelIdCollection SourceModelIds { get { return _sourceModelIds; } }

        /// <summary>
        /// Returns true if the source model collection has any ids.
        /// </summary>
        public bool HasAnySourceModelIds
        {
            // Any() works on the struct field directly; an empty collection means no source has
            // been set yet.
            get { return _sourceModelIds.Any(); }
        }

        /// <summary>
        /// Gets the ExtendedQualifiedName of the element for the purpose of debugging: the first
        /// id of the topmost source file this element came from.
        /// </summary>
        public ExtendedQualifiedName SourceIdForDebugging
        {
            get
            {
                // With no ids this yields the empty ExtendedQualifiedName (a class here, so not its default, null).
                return _sourceModelIds.IdsForTopmostSourceFile.FirstOrDefault() ?? ExtendedQualifiedName.Empty;
            }
        }

        /// <summary>
        /// Reports all the source model IDs associated with this element in a string format.
        /// This also takes into account the UseFullSourceModelId flag.
        /// </summary>
        public string SourceModelIdentifierString
        {
            get
            {
                // This is read before the branch; it is only used when ids exist and the full id
                // is not requested.
                var sourceIdForDebugging = SourceIdForDebugging;
                // Unless the full source id is requested, only the id of the top level file
                // this object came from is reported.
                if (HasAnySourceModelIds)
                {
                    // Without UseFullSourceModelId the output is reduced to a single id wrapped in
                    // a new collection: the first id of the topmost source file.
                    return SourceModelIdCollectionWrapper.ConvertToFlattenedString(UseFullSourceModelId ? _sourceModelIds : new SourceModelIdCollection(sourceIdForDebugging));
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether we should use the full source model identifier when generating the source model id string.
        /// </summary>
        public bool UseFullSourceModelId { get; set; }

        /// <summary>
        /// Sets the source name of this node.
        /// </summary>
        /// <param name="sourceName">The qualified name of the source of this node (e.g. This node came from this vi.)</param>
        public void SetSourceModelIds(ExtendedQualifiedName sourceName)
        {
            // The field is a mutable struct and is changed in place; copying it to a local first
            // would lose the change.
            _sourceModelIds.Set(sourceName);
        }

        /// <summary>
        /// Copies the source module ids from another element
        /// </summary>
        /// <param name="copyFrom">element to copy the module id</param>
        public void SetSourceModelIds(DfirElement copyFrom)
        {
            SetSourceModelIds(copyFrom.SourceModelIds);
        }

        /// <summary>
        /// Copies the source module ids from another instance
        /// </summary>
        /// <param name="copyFrom">element to copy the module ids</param>
        public void SetSourceModelIds(SourceModelIdCollection copyFrom)
        {
            // The incoming collection is a struct passed by value, so the caller's copy is not
            // affected by later changes here.
            _sourceModelIds.Set(copyFrom);
        }

        /// <summary>
        /// Sets the ID only if this node does not already have one.
        /// This is typically done by inserting new dfir nodes
        /// (e.g. unflatten from string before iterate) which don't otherwise know where they came from.
        /// </summary>
        /// <param name="copyFrom">Element to copy the identifier from.</param>
        public void SetSourceModelIdsIfUnset(DfirElement copyFrom)
        {
            // An element that already has ids keeps them, so calling this repeatedly from
            // different sources leaves the first origin in place.
            if (!HasAnySourceModelIds)
            {
                _sourceModelIds.Set(copyFrom.SourceModelIds);
            }
        }

        /// <summary>
        /// Updates the current DfirElement's source with information of where it came from.
        /// </summary>
        /// <param name="copyFrom">The item from which the source id should be imported</param>
        public void UpdateSourceModelIdsForInlineIntoCaller(DfirElement copyFrom)
        {
            // copyFrom's private field is read directly so its ids are passed in without going
            // through the property.
            _sourceModelIds.UpdateForInlineIntoCaller(copyFrom._sourceModelIds);
        }

        /// <summary>
        /// Adds reported names to the end of the source model id collection.
        /// </summary>
        /// <param name="copyFrom">Other element from which we should import its source model id information.</param>
        /// <returns>The length of the merged SourceModelIdStack</returns>
        public int MergeSourceModelIdsAfter(DfirElement copyFrom)
        {
            return MergeSourceModelIdsAfter(copyFrom._sourceModelIds);
        }

        /// <summary>
        /// Adds reported names to the beginning of the source model id collection.
        /// </summary>
        /// <param name="copyFrom">Other element from which we should import its source model id information.</param>
        /// <returns>The length of the merged SourceModelIdStack</returns>
        public int MergeSourceModelIdsBefore(DfirElement copyFrom)
        {
            return MergeSourceModelIdsBefore(copyFrom._sourceModelIds);
        }

        /// <summary>
        /// Adds reported names to the end of the source model id collection.
        /// </summary>
        /// <param name="copyFrom">Other element from which we should import its source model id information.</param>
        /// <returns>The length of the merged SourceModelIdStack</returns>
        public int MergeSourceModelIdsAfter(SourceModelIdCollection copyFrom)
        {
            return _sourceModelIds.MergeWithInsertingAfter(copyFrom);
        }

        /// <summary>
        /// Adds reported names to the beginning of the source model id collection.
        /// </summary>
        /// <param name="copyFrom">Other element from which we should import its source model id information.</param>
        /// <returns>The length of the merged SourceModelIdStack</returns>
        public int MergeSourceModelIdsBefore(SourceModelIdCollection copyFrom)
        {
            return _sourceModelIds.MergeWithInsertingBefore(copyFrom);
        }

        /// <summary>
        /// Gets this element's owning <see cref="DfirRoot"/>
        /// </summary>
        public abstract DfirRoot DfirRoot { get; }
    }
}
