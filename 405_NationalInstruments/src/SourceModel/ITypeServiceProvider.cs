using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides services (type assets, property node type helpers, data value serializers...) for data types: a
    /// provider is exported with <see cref="ExportTypeServiceProviderAttribute"/> for each kind of service it offers and
    /// answers the types it serves (written new from its providers in 295, 309, 316, 351, 352, 357 and 381).
    /// </summary>
    public interface ITypeServiceProvider
    {
        /// <summary>
        /// Gets the service of kind <typeparamref name="T"/> the provider offers for <paramref name="type"/>, or an empty
        /// result when it doesn't serve the type.
        /// </summary>
        /// <typeparam name="T">The kind of service.</typeparam>
        /// <param name="type">The data type.</param>
        /// <returns>The service, or an empty result.</returns>
        QueryResult<T> QueryService<T>(ValriTor type) where T : class;
    }

    /// <summary>
    /// Exports an <see cref="ITypeServiceProvider"/> for one kind of service (repeat the attribute for each kind).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ExportTypeServiceProviderAttribute : ExportAttribute
    {
        /// <summary>The name of the metadata holding the kinds of service.</summary>
        public const string ServiceTypeMetadataName = nameof(ServiceType);

        /// <summary>
        /// Exports the provider for services of <paramref name="serviceType"/>.
        /// </summary>
        /// <param name="serviceType">The kind of service.</param>
        public ExportTypeServiceProviderAttribute(Type serviceType)
            : base(typeof(ITypeServiceProvider))
        {
            ServiceType = serviceType;
        }

        /// <summary>Gets the kind of service the provider offers.</summary>
        public Type ServiceType { get; }
    }
}
