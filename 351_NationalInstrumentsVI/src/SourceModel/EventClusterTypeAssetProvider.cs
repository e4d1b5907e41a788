using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class that returns field names for events for a given type.
    /// </summary>
    internal class EventClusterTypeAssetProvider : TypeAssetProvider
    {
        // Field Descriptions
        ICompositionHost _host;
        ValriTor _type;
        IReadOnlyList<LocalizedFieldNamesForEventData> _localizedEventNames;

        /// <summary>
        /// Creates the <see cref="EventClusterTypeAssetProvider"/>.
        /// </summary>
        /// <param name="host">Host the <see cref="EventClusterTypeAssetProvider"/> will be created within.</param>
        /// <param name="type">TypeName of the <see cref="EventDataNode"/>.</param>
        /// <param name="localizedEventNames">Localized event names.</param>
        public EventClusterTypeAssetProvider(ICompositionHost host, ValriTor type, IReadOnlyList<LocalizedFieldNamesForEventData> localizedEventNames)
        : base(typeof(NationalInstruments.Core.PlatformFrameworkResourceKey),
               "Resources/Reference",
               StockTypeAssets.ClusterAndStringTypeColor,
               type.GetUserDefinedName().Split('.').Last())
        {
            _host = host;
            _type = type;
            _localizedEventNames = localizedEventNames;   
        }

        /// <summary>
        /// Gets FieldDocumentation for this provider
        /// </summary>
        /// <param name="fieldPath">The path to the field we want to get the documentation for</param>
        /// <param name="fieldNameFormat">The format of the field name</param>
        /// <returns>The documentation for the field.</returns>
        public override FieldDocumentation GetFieldDocumentation(IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat)
        {
            // A null or empty result means no localized entry matched the path, so the raw field
            // name (the last path item) is shown instead; an empty fieldPath would make Last()
            // throw.
            string localizedName = GetLocalizedNameForFieldPath(fieldPath, _localizedEventNames);
            localizedName = string.IsNullOrEmpty(localizedName) ? fieldPath.Last() : localizedName;
            Documentation documentationText = new Documentation() { Name = localizedName };
            return new FieldDocumentation(documentationText, localizedName.ToEnumerable(),  false);
        }

        /// <summary>
        /// Returns the localized name of a field given its full field path.
        /// </summary>
        /// <param name="fieldPath">The complete path to the field leading up to and including the field's non-localized name. This must not be empty. The last item of the field path is the non-localized name of the field. Everything but the last item in the field path is treated as parent field/cluster names.</param>
        /// <param name="localizedNames">The localized names for the fields to return from or recurse into.</param>
        /// <returns>The localized name of the field.</returns>
        private string GetLocalizedNameForFieldPath(IEnumerable<string> fieldPath, IReadOnlyList<LocalizedFieldNamesForEventData> localizedNames)
        {
            // An empty path ends the recursion with an empty result, which callers treat as "no
            // localized name found".
            if(!fieldPath.Any())
            {
                return string.Empty;
            }

            foreach(var localizedName in localizedNames)
            {
                // Several top-level entries may share a FieldName, so a failed lookup in one
                // entry's children continues with the next entry instead of returning early.
                if(fieldPath.Count() > 1 & fieldPath.First() == localizedName.FieldName)
                {
                    // Drops the matched parent name and searches only that entry's children; for
                    // example, the path ["Coords", "X"] looks up "X" among the children of
                    // "Coords".
                    string result = GetLocalizedNameForFieldPath(fieldPath.Skip(1), localizedName.ChildFields);
                    if(string.IsNullOrEmpty(result))
                    {
                        continue;
                    }

                    return result;
                }
                else if(fieldPath.Count() == 1 && fieldPath.First() ==  localizedName.FieldName)
                {
                    // A single remaining item is the field itself, so its localized name is
                    // returned without further recursion.
                    return localizedName.LocalizedFieldName;
                }
            }

            return string.Empty;
        }
    }
}
