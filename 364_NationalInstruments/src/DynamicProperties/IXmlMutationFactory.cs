using System.Collections.Generic;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Provides XML mutations for a namespace.
    /// </summary>
    public interface IXmlMutationFactory
    {
        /// <summary>
        /// Gets the name of the namespace the mutations apply to.
        /// </summary>
        string MutationNamespaceName { get; }

        /// <summary>
        /// Gets the mutations.
        /// </summary>
        IEnumerable<IXmlMutation> Mutations { get; }
    }
}
