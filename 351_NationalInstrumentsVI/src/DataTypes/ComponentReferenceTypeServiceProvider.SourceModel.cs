/*
 * Supplies the type assets (help id, resource base name, colors and display name) for the
 * component reference type, and localized names for its fields. QueryService answers only requests
 * for ITypeAssetProvider and passes them to GetTypeAssetProviderForType. That method returns null
 * for any type that is not a component refnum, and otherwise builds a new
 * ComponentReferenceTypeAssetProvider on every call. The provider maps the last segment of a field
 * path to a localized field name and hands every other field to the base refnum provider.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.DataTypes
{
    [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    [BindsToKeyword("ReferenceType")]
    internal class ComponentReferenceTypeServiceProvider : ITypeServiceProvider
    {
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                // The `as T` cast cannot fail because T was just checked, and a null provider for
                // a non-component type is wrapped as it is.
                return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
            }
            // Any other requested service type gets an empty result.
            return new QueryResult<T>();
        }

        public ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
        {
            // Matches only a refnum whose name equals ComponentReferenceClassName, so other
            // reference types fall through to other providers.
            if (!type.IsComponentRefnum())
            {
                return null;
            }

            return new ComponentReferenceTypeAssetProvider(
                typeof(PlatformFrameworkResourceKey),
                "ComponentReference",
                "Resources/Reference",
                StockTypeAssets.ReferenceAndPathTypeColor,
                StockTypeAssets.ReferenceAndPathTypeSecondaryColor,
                LocalizedStrings.ComponentReferenceAssets_ComponentReferenceTypeName);
        }
    }

    internal class ComponentReferenceTypeAssetProvider : RefnumTypeAssetProvider
    {
        public ComponentReferenceTypeAssetProvider(Type resourceKey, string helpId, string baseResourceName, PlatformColor baseColor, PlatformColor secondaryColor,
                                             string name)
            : base(resourceKey, helpId, baseResourceName, baseColor, secondaryColor, name)
        { }

        public override FieldDocumentation GetFieldDocumentation(IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat)
        {
            // fieldPath must not be empty, since Last throws on an empty sequence. Only the final
            // segment is compared, so ["Component Information", "Name"] yields "Name", which goes
            // to the base provider.
            var name = fieldPath.Last();
            string localizedName;
            switch (name)
            {
                case VITypes.ComponentRefnumComponentInformationPropertyName:
                    localizedName = LocalizedStrings.ComponentReferenceAssets_ComponentInformation;
                    break;
                case VITypes.ComponentRefnumIsPluginPropertyName:
                    localizedName = LocalizedStrings.ComponentReferenceAssets_IsPlugin;
                    break;
                case VITypes.ComponentRefnumExportsPropertyName:
                    localizedName = LocalizedStrings.ComponentReferenceAssets_Exports;
                    break;
                default:
                    return base.GetFieldDocumentation(fieldPath, fieldNameFormat);
            }

            // The localized name serves as both the documentation name and the one-element display
            // path.
            return new FieldDocumentation(new Documentation { Name = localizedName }, localizedName.ToEnumerable(), false);
        }
    }
}
