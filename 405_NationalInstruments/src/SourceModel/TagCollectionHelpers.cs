using System.Linq;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helpers of the tags of transactions.
    /// </summary>
    public static class TagCollectionHelpers
    {
        /// <summary>Gets the first tag of a type that the owner holds, or null.</summary>
        public static T GetFirstTag<T>(ITagCollectionOwner owner) where T : class
        {
            return owner.GetTag<T>().FirstOrDefault();
        }

        /// <summary>Adds a tag to the owner of tags (a transaction).</summary>
        public static void AddTag(ITagCollectionOwner owner, ITag tag)
        {
            owner.AddTag(tag);
        }

        /// <summary>Adds a tag to a transaction, unless it already holds a tag of the same name.</summary>
        /// <summary>Gets whether a tag owner holds a tag of a type.</summary>
        /// <param name="owner">The owner (a transaction).</param>
        /// <param name="tagType">The type of the tag.</param>
        /// <returns>Whether it does.</returns>
        public static bool HasTag(ITagCollectionOwner owner, System.Type tagType)
        {
            return owner != null && owner.HasTag(tagType);
        }

        public static void AddTag(IActiveTransaction transaction, ITag tag)
        {
            if (transaction.Tags[tag.TagName] == null)
            {
                transaction.AddTag(tag);
            }
        }
    }
}
