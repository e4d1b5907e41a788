using System;

namespace NationalInstruments.VI.Dfir
{
    // Written new (declared in no part): the marker the obtain-queue and open-application-reference primitives carry,
    // naming the provider of the primitive nodes' XML description whose data the marked node shares.

    /// <summary>
    /// Provides the XML description of primitive nodes (the contract a <see cref="ShareableDataAttribute"/> names).
    /// </summary>
    public interface IPrimitiveNodesXmlProvider
    {
    }

    /// <summary>
    /// Marks a node whose data is shared through the given provider.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ShareableDataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="ShareableDataAttribute"/> class.</summary>
        /// <param name="providerType">The contract of the provider the node's data is shared through.</param>
        public ShareableDataAttribute(Type providerType)
        {
            ProviderType = providerType;
        }

        /// <summary>Gets the contract of the provider the node's data is shared through.</summary>
        public Type ProviderType { get; }
    }
}
