/*
 * Supplies the type assets for VI reference types, whether strict or not, and localized names for
 * two of their fields. QueryService answers only ITypeAssetProvider requests by calling
 * GetTypeAssetProviderForType. That method returns null for non-VI-reference types, and otherwise
 * picks the strict or generic display name and builds a new VIReferenceTypeAssetProvider. The
 * provider localizes "Execution State" and "Panel" by the last path segment and defers all other
 * fields to the base refnum provider.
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
    internal class VIReferenceTypeServiceProvider : ITypeServiceProvider
    {
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
            }
            return new QueryResult<T>();
        }

        public ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
        {
            // IsVIReference accepts both the non-strict and the strict VI refnum class names.
            if (!type.IsVIReference())
            {
                return null;
            }

            // Strict refnums get the strict type name, and every other accepted VI reference gets
            // the generic name. Help id, resources and colors are the same for both.
            var refnumTypeName = type.IsStrictVIReference() ? LocalizedStrings.VIReferenceTypeAssets_StrictVIReferenceTypeName :
                                                              LocalizedStrings.VIReferenceTypeAssets_GenericVIReferenceTypeName;
            return new VIReferenceTypeAssetProvider(
                typeof(PlatformFrameworkResourceKey),
                "VIReference",
                "Resources/Reference",
                StockTypeAssets.ReferenceAndPathTypeColor,
                StockTypeAssets.ReferenceAndPathTypeSecondaryColor, refnumTypeName);
        }
    }

    internal class VIReferenceTypeAssetProvider : RefnumTypeAssetProvider
    {
        public VIReferenceTypeAssetProvider(Type resourceKey, string helpId, string baseResourceName, PlatformColor baseColor, PlatformColor secondaryColor,
                                             string name)
            : base(resourceKey, helpId, baseResourceName, baseColor, secondaryColor, name)
        { }

        public override FieldDocumentation GetFieldDocumentation(IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat)
        {
            // fieldPath must not be empty, since Last throws on an empty sequence. For ["Panel"]
            // the result is the localized Panel name.
            var name = fieldPath.Last();

            string localizedName;
            switch (name)
            {
                // These field names are matched as literal strings, so they must equal the VI
                // refnum's field names exactly, including case and spacing.
                case "Execution State":
                    localizedName = LocalizedStrings.VIReferenceTypeAssets_ExecutionState;
                    break;
                case "Panel":
                    localizedName = LocalizedStrings.VIReferenceTypeAssets_Panel;
                    break;
                default:
                    return base.GetFieldDocumentation(fieldPath, fieldNameFormat);
            }

            return new FieldDocumentation(new Documentation { Name = localizedName }, localizedName.ToEnumerable(), false);
        }
    }
}
