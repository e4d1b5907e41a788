namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A tag of a transaction known by its name alone; rules derive from it to hand data on through the transaction.
    /// It does not take part in undo and redo.
    /// </summary>
    public class BasicTag : ITag
    {
        /// <summary>
        /// Creates the tag.
        /// </summary>
        /// <param name="tagName">The tag's name.</param>
        public BasicTag(string tagName)
        {
            TagName = tagName;
        }

        /// <inheritdoc />
        public string TagName { get; }

        /// <inheritdoc />
        public virtual bool ParticipatesInUndoRedo => false;
    }
}
