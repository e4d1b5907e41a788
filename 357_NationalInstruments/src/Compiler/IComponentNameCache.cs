using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Name cache used by <see cref="ComponentInformationProvider"/> to store certain transformed user component names.
    /// </summary>
    internal interface IComponentNameCache
    {
        /// <summary>
        /// Indexs into the name cache given a simple name.
        /// </summary>
        /// <param name="name">Simple name of a component.</param>
        /// <returns>Transformed name based off the given name.</returns>
        string this[QualifiedName name] { get; set; }

        /// <summary>
        /// Removes an item from the cache.
        /// </summary>
        /// <param name="name">The name of the item to remove.</param>
        void Remove(QualifiedName name);

        /// <summary>
        /// Indicates whether an item exists in the name cache.
        /// </summary>
        /// <param name="name">The name of the item.</param>
        /// <returns>True if the cache contains an item with the given name, otherwise false.</returns>
        bool Contains(QualifiedName name);
    }
}
