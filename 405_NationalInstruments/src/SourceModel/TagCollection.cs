using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The tags of a transaction, found by their names.
    /// </summary>
    public sealed class TagCollection : IEnumerable<ITag>
    {
        private readonly List<ITag> _tags = new List<ITag>();

        /// <summary>Adds a tag; tags of the same name are kept side by side, in the order they were added.</summary>
        /// <param name="tag">The tag.</param>
        public void Add(ITag tag)
        {
            _tags.Add(tag);
        }

        /// <summary>Removes a tag.</summary>
        /// <param name="tag">The tag.</param>
        /// <returns>Whether the tag was held.</returns>
        public bool Remove(ITag tag)
        {
            return _tags.Remove(tag);
        }

        /// <summary>Gets the tag of a name, or null.</summary>
        /// <param name="tagName">The tag name.</param>
        /// <returns>The tag, or null.</returns>
        public ITag this[string tagName] => _tags.FirstOrDefault(t => t.TagName == tagName);

        /// <summary>Gets the tags that stay with the transaction on the undo and redo stacks.</summary>
        /// <returns>A new collection of those tags.</returns>
        public TagCollection ForUndoRedo()
        {
            var kept = new TagCollection();
            kept._tags.AddRange(_tags.Where(t => t.ParticipatesInUndoRedo));
            return kept;
        }

        /// <inheritdoc />
        public IEnumerator<ITag> GetEnumerator()
        {
            return _tags.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
