using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares them; 113's and 163's caches name the contract): the type service providers that also
    // look at the element the type belongs to (309's class type definition and name control providers, 351's event
    // property item provider), the element counterpart of ITypeServiceProvider.

    /// <summary>
    /// Provides services for data types, given the element that holds the type.
    /// </summary>
    public interface IElementTypeServiceProvider
    {
        /// <summary>
        /// Gets the service of kind <typeparamref name="T"/> the provider offers for <paramref name="type"/> held by
        /// <paramref name="source"/>, or an empty result when it doesn't serve them.
        /// </summary>
        /// <typeparam name="T">The kind of service.</typeparam>
        /// <param name="type">The data type.</param>
        /// <param name="source">The element that holds the type, or null.</param>
        /// <returns>The service, or an empty result.</returns>
        QueryResult<T> QueryService<T>(ValriTor type, Element source) where T : class;
    }

    /// <summary>
    /// Exports an <see cref="IElementTypeServiceProvider"/> for one kind of service (repeat the attribute for each kind).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ExportElementTypeServiceProviderAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the provider for services of <paramref name="serviceType"/>.
        /// </summary>
        /// <param name="serviceType">The kind of service.</param>
        public ExportElementTypeServiceProviderAttribute(Type serviceType)
            : base(typeof(IElementTypeServiceProvider))
        {
            ServiceType = serviceType;
        }

        /// <summary>Gets the kind of service the provider offers.</summary>
        public Type ServiceType { get; }
    }
}
