using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides registration of a serialization root.
    /// </summary>
    public interface IRegistrationStrategy
    {
        /// <summary>
        /// Register the serialization root.
        /// </summary>
        /// <param name="name1">The category name (parent) (null allowed).</param>
        /// <param name="name2">The element name (child).</param>
        void Register(XName name1, XName name2);

        /// <summary>
        /// Registers all of the serialization roots.
        /// </summary>
        void RegisterAll();

        /// <summary>
        /// Gets the namespaces being registered.
        /// </summary>
        IEnumerable<XNamespace> Namespaces { get; }
    }
}
