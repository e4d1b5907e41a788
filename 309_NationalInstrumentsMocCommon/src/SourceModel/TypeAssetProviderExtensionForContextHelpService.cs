using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Static extensions for IPropertyNodeAssetProviderForType
    /// </summary>
    public static class TypeAssetProviderExtensionForContextHelpService
    {
        /// <summary>
        /// Used to get the service responsible for retrieving context
        /// help for his property node. If the <see cref="ITypeAssetProvider"/> doesn't have a service for this the
        /// <see cref="DefaultPropertyNodeContextHelpServiceForType"/> will be returned.
        /// </summary>
        /// <param name="typeAssetProvider">The type asset provider</param>
        /// <returns>The service, or a default version.</returns>
        public static IPropertyNodeContextHelpServiceForType GetPropertyNodeContextHelpService(this ITypeAssetProvider typeAssetProvider)
        {
            // This throws for a null provider before any service query is made.
            Verifier.VerifyArgumentIsNotNull(typeAssetProvider, "typeAssetProvider");
            QueryResult<IPropertyNodeContextHelpServiceForType> service = typeAssetProvider.QueryService<IPropertyNodeContextHelpServiceForType>();
            IPropertyNodeContextHelpServiceForType contextHelpServiceForType = service.FirstOrDefault();
            // The fallback keeps the provider it came from, so type help can still go through
            // DescribeType.
            return contextHelpServiceForType ?? new DefaultPropertyNodeContextHelpServiceForType(typeAssetProvider);
        }

        private sealed class DefaultPropertyNodeContextHelpServiceForType : IPropertyNodeContextHelpServiceForType
        {
            private readonly ITypeAssetProvider _assetProvider;

            public DefaultPropertyNodeContextHelpServiceForType(ITypeAssetProvider assetProvider)
            {
                _assetProvider = assetProvider;
            }

            /// <summary>
            /// The default implementation of the property node context help service for type
            /// </summary>
            /// <param name="type">The type.</param>
            public string GetContextHelp(ValriTor type)
            {
                // This is the only member that returns real text. All the filter and field help
                // members return an empty string.
                return _assetProvider.DescribeType(type);
            }

            /// <summary>
            /// The default implementation of the property node context help service for type
            /// </summary>
            /// <param name="filterIdentifier">the identifier used to represent a filter command</param>
            public string GetPropertyFilterContextHelp(string filterIdentifier)
            {
                return string.Empty;
            }

            /// <summary>
            /// The default implementation of the property node context help service for type
            /// </summary>
            /// <param name="filterIdentifier">The filter identifier</param>
            /// <param name="subItemIdentifier">The subitem identifier</param>
            public string GetPropertyFilterSubItemContextHelp(string filterIdentifier, string subItemIdentifier)
            {
                return string.Empty;
            }

            /// <summary>
            /// The default implementation of the property node context help service for type
            /// </summary>
            /// <param name="filterIdentifier">The filter identifier</param>
            /// <param name="subItemKindIdentifier">The subitemkind identifier</param>
            public string GetPropertyFilterSubItemKindContextHelp(string filterIdentifier, string subItemKindIdentifier)
            {
                return string.Empty;
            }

            /// <summary>
            /// The default implementation of the property node context help service for type
            /// </summary>
            /// <param name="fieldPath">The identifier which is a group of fields in the format of Top/Middle/Terminal</param>
            public string GetFieldContextHelp(IEnumerable<string> fieldPath)
            {
                return string.Empty;
            }
        }
    }
}
