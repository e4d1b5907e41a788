using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents a sub item name of a property node
    /// </summary>
    public class PropertyFilterSubItemKindName
    {
        /// <summary>
        /// Constructor for PropertyFilterSubItemKindName
        /// </summary>
        /// <param name="wiredName">the name to display when the subitemkind is wired</param>
        /// <param name="unwiredName">the name to display when the subitemkind is unwired</param>
        public PropertyFilterSubItemKindName(string wiredName, string unwiredName)
        {
            // Either name may be null or empty. The default provider passes an empty string for
            // the unwired name.
            WiredName = wiredName;
            UnwiredName = unwiredName;
        }

        /// <summary>
        /// The name to display when the subitemkind is wired.
        /// </summary>
        public string WiredName
        {
            get;
        }

        /// <summary>
        /// The name to display when the subitemkind is not wired.
        /// </summary>
        public string UnwiredName
        {
            get;
        }
    }

    /// <summary>
    /// Static extensions for IPropertyNodeAssetProviderForType
    /// </summary>
    public static class PropertyNodeAssetProviderForTypeHelpers
    {
        /// <summary>
        /// Used to get the service that will determine the string representations for 
        /// property node filters. If the <see cref="ITypeAssetProvider"/> doesn't have a service for this the
        /// <see cref="DefaultPropertyNodeAssetProviderForType"/> will be returned.
        /// </summary>
        /// <param name="typeAssetProvider">The type asset provider</param>
        /// <returns>The service, or a default version if the type asset provider doesn't provide one</returns>
        public static IPropertyNodeAssetProviderForType GetPropertyNodeAssetProviderForType(this ITypeAssetProvider typeAssetProvider)
        {
            Verifier.VerifyArgumentIsNotNull(typeAssetProvider, "typeAssetProvider");
            // Only the first registered service is used, so any further registrations are ignored.
            QueryResult<IPropertyNodeAssetProviderForType> service = typeAssetProvider.QueryService<IPropertyNodeAssetProviderForType>();
            IPropertyNodeAssetProviderForType assetProvider = service.FirstOrDefault();
            // A fresh default is created on each call when no service is registered. It holds no
            // state, so callers never receive null.
            return assetProvider ?? new DefaultPropertyNodeAssetProviderForType();
        }

        /// <summary>
        /// The fallback shows the raw identifiers themselves as display names.
        /// </summary>
        private sealed class DefaultPropertyNodeAssetProviderForType : IPropertyNodeAssetProviderForType
        {
            /// <summary>
            /// The default implementation of the property node asset provider for type
            /// </summary>
            /// <param name="filterIdentifier">the identifier used to represent a filter command</param>
            /// <returns>The filter identifier itself</returns>
            public string GetPropertyFilterName(string filterIdentifier)
            {
                return filterIdentifier;
            }

            /// <summary>
            /// The default implementation of the property node asset provider for type
            /// </summary>
            /// <param name="filterIdentifier">The filter identifier</param>
            /// <param name="subItemIdentifier">The subitem identifier</param>
            public string GetPropertyFilterSubItemName(string filterIdentifier, string subItemIdentifier)
            {
                return subItemIdentifier;
            }

            /// <summary>
            /// The default implementation of the property node asset provider for type
            /// </summary>
            /// <param name="filterIdentifier">The filter identifier</param>
            /// <param name="subItemKindIdentifier">The subitemkind identifier</param>
            public PropertyFilterSubItemKindName GetPropertyFilterSubItemKindName(string filterIdentifier, string subItemKindIdentifier)
            {
                // The identifier is used as the wired name, and the unwired name is left blank.
                return new PropertyFilterSubItemKindName(subItemKindIdentifier, string.Empty);
            }

            /// <summary>
            /// The default implementation of the property node asset provider for type
            /// </summary>
            public bool CanEnableIgnoreErrorsInsideNodeCommand()
            {
                // With no specific provider, the command to ignore errors inside the node stays
                // enabled.
                return true;
            }
        }
    }
}
