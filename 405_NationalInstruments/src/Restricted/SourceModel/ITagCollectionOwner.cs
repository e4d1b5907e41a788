using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// An owner of transaction tags (a transaction, or the context its rules run in).
    /// </summary>
    public interface ITagCollectionOwner
    {
        /// <summary>Adds a tag; tags of the same name are kept side by side.</summary>
        /// <param name="tag">The tag.</param>
        void AddTag(ITag tag);

        /// <summary>Gets whether a tag of the given name is attached.</summary>
        /// <param name="tagName">The name.</param>
        /// <returns>Whether it is.</returns>
        bool HasTag(string tagName);

        /// <summary>Gets whether a tag of the given type is attached.</summary>
        /// <param name="tagType">The type.</param>
        /// <returns>Whether it is.</returns>
        bool HasTag(Type tagType);
    }
}
