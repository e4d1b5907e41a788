using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Marks a transaction that only reorders the elements of a collection (such as a z-order change), so that batch rules
    /// that follow the collection's changes can tell a move from a removal and an addition.
    /// </summary>
    public class CollectionOrderingTag : ITag
    {
        /// <summary>The name of the tag.</summary>
        public static readonly string CollectionOrderingTagName = LocalizationHelpers.NotLocalized("CollectionOrderingTag");

        /// <inheritdoc />
        public string TagName => CollectionOrderingTagName;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => true;
    }
}
