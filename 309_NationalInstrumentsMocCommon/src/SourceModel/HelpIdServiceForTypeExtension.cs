using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Static extensions for IPropertyNodeAssetProviderForType
    /// </summary>
    public static class HelpIdServiceForTypeExtension
    {
        /// <summary>
        /// Used to get the service responsible for retrieving help ids for 
        /// property node subitems. If the <see cref="ITypeAssetProvider"/> doesn't have a service for this the
        /// <see cref="DefaultContextPropertyNodeHelpServiceForType"/> will be returned.
        /// </summary>
        /// <param name="typeAssetProvider">The type asset provider</param>
        /// <returns>The service, or a default version.</returns>
        public static IPropertyNodeHelpIdServiceForType GetPropertyNodeHelpIdService(this ITypeAssetProvider typeAssetProvider)
        {
            Verifier.VerifyArgumentIsNotNull(typeAssetProvider, "typeAssetProvider");
            QueryResult<IPropertyNodeHelpIdServiceForType> service = typeAssetProvider.QueryService<IPropertyNodeHelpIdServiceForType>();
            IPropertyNodeHelpIdServiceForType helpIdServiceForType = service.FirstOrDefault();
            // With no registered service, every help id comes back as an empty string, never null.
            return helpIdServiceForType ?? new DefaultContextPropertyNodeHelpServiceForType();
        }

        private sealed class DefaultContextPropertyNodeHelpServiceForType : IPropertyNodeHelpIdServiceForType
        {
            /// <summary>
            /// The default implementation of the property node help id service
            /// </summary>
            /// <param name="filterIdentifier">the identifier used to represent a filter command</param>
            public string GetPropertyFilterHelpId(string filterIdentifier)
            {
                return string.Empty;
            }

            /// <summary>
            /// The default implementation of the property node help id service
            /// </summary>
            /// <param name="filterIdentifier">The filter identifier</param>
            /// <param name="subItem">The subitem</param>
            public string GetPropertyFilterSubItemHelpId(string filterIdentifier, string subItem)
            {
                return string.Empty;
            }

            /// <summary>
            /// The default implementation of the property node help id service
            /// </summary>
            /// <param name="filterIdentifier">The filter identifier</param>
            /// <param name="subItemKindIdentifier">The subitemkind identifier</param>
            public string GetPropertyFilterSubItemKindHelpId(string filterIdentifier, string subItemKindIdentifier)
            {
                return string.Empty;
            }

            /// <summary>
            /// The default implementation of the property node help id service
            /// </summary>
            /// <param name="fieldPath">The identifier which is a group of fields in the format of Top/Middle/Terminal</param>
            public string GetFieldHelpId(IEnumerable<string> fieldPath)
            {
                return string.Empty;
            }
        }
    }
}
