/*
 * Decides whether an alias name was customized and which alias to keep when one content item
 * replaces another. AliasNameInfo holds the local alias, the catalog alias and an optional stored
 * default. It treats the stored default as the effective default when present, else the catalog
 * value. AliasNameSwapper compares an original AliasNameInfo with a replacement one to recommend
 * the alias the replacement should get.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    internal sealed class AliasNameInfo
    {
        public string LocalValue { get; }

        public string CatalogValue { get; }

        public string OptionalDefaultValue { get; }

        public string ResolvedDefaultValue { get; }

        public bool IsCustomized
        {
            get
            {
                // An alias is customized when the base name of the local alias differs from the
                // resolved default; a null local value or a blank default also counts as
                // customized.
                return !IsLocalValueVariantOfResolvedDefault();
            }
        }

        public AliasNameInfo(ISystemModelContent content) : this(content.AliasName, GetCatalogValue(content), GetOptionalDefaultValue(content))
        {
        }
        
        public AliasNameInfo(string localValue, string catalogValue, string optionalDefaultValue)
        {
            LocalValue = localValue;
            CatalogValue = catalogValue;
            OptionalDefaultValue = optionalDefaultValue;

            // Example: an optional default of null with catalog value "DAQ" gives "DAQ"; an
            // optional default of "Mod" wins over any catalog value.
            ResolvedDefaultValue = OptionalDefaultValue ?? CatalogValue;
        }

        private static string GetCatalogValue(ISystemModelContent content)
        {
            var facade = content.FindSystemModelFacade();
            // Without a facade, or when the catalog has no alias value, the catalog value is null.
            if (facade != null)
            {
                return ((ISystemFacade)facade).TryGetCatalogValue(content, NationalInstruments.SystemModel.Symbols.AliasName, out string value) ? value : null;
            }
            return null;
        }

        private static string GetOptionalDefaultValue(ISystemModelContent content)
        {
            return content.TryGetValue(NationalInstruments.SystemModel.Symbols.DefaultAliasName, out string value) ? value : null;
        }

        private bool IsLocalValueVariantOfResolvedDefault()
        {
            if (string.IsNullOrWhiteSpace(ResolvedDefaultValue))
            {
                return false;
            }

            if (LocalValue == null)
            {
                return false;
            }

            // Only the base name returned by GetBaseName is compared, using case-sensitive
            // current-culture equality.
            return EmbeddedQualifiedScope.GetBaseName(LocalValue).Equals(ResolvedDefaultValue, StringComparison.CurrentCulture);
        }
    }

    internal sealed class AliasNameSwapper
    {
        public AliasNameSwapper(AliasNameInfo original)
        {
            Original = original;
        }

        public AliasNameInfo Original { get; }

        public string RecommendReplacementAliasName(AliasNameInfo replacement)
        {
            // A customized original alias is always kept, whatever the replacement holds.
            if (Original.IsCustomized)
            {
                return Original.LocalValue;
            }

            // With no resolved default on the replacement, the replacement keeps its own local
            // alias.
            if (replacement.ResolvedDefaultValue == null)
            {
                return replacement.LocalValue;
            }

            // Reaching here means the original is not customized, so its ResolvedDefaultValue is
            // non-blank and this Equals cannot hit a null. Equal defaults keep the original alias;
            // different defaults switch to the replacement's default.
            if (Original.ResolvedDefaultValue.Equals(replacement.ResolvedDefaultValue, StringComparison.CurrentCulture))
            {
                return Original.LocalValue;
            }

            return replacement.ResolvedDefaultValue;
        }
    }
}
