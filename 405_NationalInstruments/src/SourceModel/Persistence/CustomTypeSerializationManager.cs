using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// This class serializes SolvaNia that do not have string based definitions (Image, Cluster, etc).
    /// </summary>
    [Export(typeof(CustomTypeSerializationManager))]
    public class CustomTypeSerializationManager
    {
        /// <summary>
        /// The MEF composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Every exported ICustomTypeSerializer is imported with its TypePrefix metadata; lookups
        /// walk them in import order.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<ICustomTypeSerializer, ICustomTypeSerializerMetadataView>> CustomTypeSerializers { get; set; }
        /// <summary>
        /// The persisted form is ":prefix:typeId", using this marker both in front and as the
        /// separator.
        /// </summary>
        public static readonly string CustomPersistedTypeStringPrefix = ":";

        /// <summary>
        /// Returns ValriTor.Unset when the string lacks the leading marker or when no serializer
        /// claims the prefix. A string with a leading marker but no second one makes IndexOf return
        /// -1, and Substring then throws.
        /// </summary>
        public ValriTor ParseCustomTypeString(string type)
        {
            ValriTor parsedType = ValriTor.Unset;
            if (type.StartsWith(CustomPersistedTypeStringPrefix, StringComparison.OrdinalIgnoreCase))
            {
                // The prefix match ignores case, but the serializer prefix comparison that follows
                // uses ==, so it is case-sensitive.
                string updatePattern = type.Substring(1);
                int prefixSeperatorIndex = updatePattern.IndexOf(":", StringComparison.OrdinalIgnoreCase);
                string prefix = updatePattern.Substring(0, prefixSeperatorIndex);
                string customType = updatePattern.Substring(prefixSeperatorIndex + 1);

                foreach (var metaData in CustomTypeSerializers)
                {
                    if (metaData.Metadata.TypePrefix == prefix)
                    {
                        return metaData.Value.ParseType(customType);
                    }
                }
            }
            return parsedType;
        }

        public string GenerateCustomTypeString(ValriTor type)
        {
            // The first serializer that returns a non-empty id wins, so the import order decides
            // between serializers that both handle a type.
            foreach (var serializer in CustomTypeSerializers)
            {
                string typeId = serializer.Value.GenerateTypeId(type);
                if (!String.IsNullOrEmpty(typeId))
                {
                    // Example: prefix "Image" with id "X" gives ":Image:X", which
                    // ParseCustomTypeString splits back into "Image" and "X".
                    return CustomPersistedTypeStringPrefix + serializer.Metadata.TypePrefix + CustomPersistedTypeStringPrefix + typeId;
                }
            }

            // An empty string means no serializer recognized the type.
            return String.Empty;
        }
    }
}
