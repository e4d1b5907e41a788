namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helpers of the tags of transactions.
    /// </summary>
    public static class TagCollectionHelpers
    {
        /// <summary>Adds a tag to a transaction, unless it already holds a tag of the same name.</summary>
        public static void AddTag(IActiveTransaction transaction, ITag tag)
        {
            if (transaction.Tags[tag.TagName] == null)
            {
                transaction.AddTag(tag);
            }
        }
    }
}
