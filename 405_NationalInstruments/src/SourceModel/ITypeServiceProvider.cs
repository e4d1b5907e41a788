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

    /// <summary>
    /// Gives the binding keywords of the data types it knows (written new from its provider in 316; a data type names
    /// its keyword provider in its "TypeKeywordProvider" attribute, 313/315).
    /// </summary>
    public interface ITypeKeywordProvider
    {
        /// <summary>Gets the keywords of <paramref name="type"/>, or null for a type the provider doesn't know.</summary>
        /// <param name="type">The data type.</param>
        /// <returns>The keywords, or null.</returns>
        System.Collections.Generic.IEnumerable<BindingKeyword> GetKeywords(ValriTor type);
    }

    /// <summary>
    /// Exports an <see cref="ITypeKeywordProvider"/> for the data types that name it (the composition cache's metadata:
    /// "RequiredKeywords").
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportTypeKeywordProviderAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the provider under the names the data types give it.
        /// </summary>
        /// <param name="requiredKeywords">The provider's names.</param>
        public ExportTypeKeywordProviderAttribute(params string[] requiredKeywords)
            : base(typeof(ITypeKeywordProvider))
        {
            RequiredKeywords = requiredKeywords;
        }

        /// <summary>Gets the provider's names.</summary>
        public string[] RequiredKeywords { get; }
    }
}
