using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.StandardProperties;
using System;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Represents information that is useful when swapping aliases.
    /// </summary>
    internal sealed class AliasNameInfo
    {
        /// <summary>
        /// Gets the value of <see cref="NationalInstruments.SystemModel.Symbols.AliasName"/>.
        /// </summary>
        public string LocalValue { get; }

        /// <summary>
        /// Gets the value of <see cref="NationalInstruments.SystemModel.Symbols.AliasName"/> from the catalog.
        /// </summary>
        public string CatalogValue { get; }
        
        /// <summary>
        /// Gets the value of <see cref="NationalInstruments.SystemModel.Symbols.DefaultAliasName"/>.
        /// </summary>
        public string OptionalDefaultValue { get; }

        /// <summary>
        /// Gets the value that is used to interpret <see cref="LocalValue"/> when it is not <see langword="null"/>.
        /// </summary>
        public string ResolvedDefaultValue { get; }

        /// <summary>
        /// Gets a value that indicates whether the alias was manually modified by the user.
        /// </summary>
        public bool IsCustomized => !IsLocalValueVariantOfResolvedDefault();

        /// <summary>
        /// Creates an instance of <see cref="AliasNameInfo"/> based on the given <paramref name="content"/>.
        /// </summary>
        /// <param name="content">A <see cref="ISystemModelContent"/> corresponding to a hardware item.</param>
        public AliasNameInfo(ISystemModelContent content)
            : this(content.AliasName, GetCatalogValue(content), GetOptionalDefaultValue(content))
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="AliasNameInfo"/> based on the given values.
        /// </summary>
        /// <param name="localValue">The value from <see cref="NationalInstruments.SystemModel.Symbols.AliasName"/>.</param>
        /// <param name="catalogValue">The value from <see cref="StandardSymbols.Name"/>.</param>
        /// <param name="optionalDefaultValue">The value from <see cref="NationalInstruments.SystemModel.Symbols.DefaultAliasName"/>.</param>
        public AliasNameInfo(string localValue, string catalogValue, string optionalDefaultValue)
        {
            LocalValue = localValue;
            CatalogValue = catalogValue;
            OptionalDefaultValue = optionalDefaultValue;
            // An explicit default alias wins over the catalog name, and the catalog name is used
            // only when that default is null.
            ResolvedDefaultValue = OptionalDefaultValue ?? CatalogValue;
        }

        private static string GetCatalogValue(ISystemModelContent content)
        {
            // Returns null when there is no facade or the catalog holds no alias name for this
            // content.
            var systemModelFacade = (ISystemFacade)content.FindSystemModelFacade();
            if (systemModelFacade != null && systemModelFacade.TryGetCatalogValue(content, NationalInstruments.SystemModel.Symbols.AliasName, out string value))
            {
                return value;
            }

            return null;
        }

        private static string GetOptionalDefaultValue(ISystemModelContent content)
        {
            return content.TryGetValue(NationalInstruments.SystemModel.Symbols.DefaultAliasName, out string value) ? value : null;
        }

        private bool IsLocalValueVariantOfResolvedDefault()
        {
            // With no usable default to compare against, any alias counts as customized.
            if (string.IsNullOrWhiteSpace(ResolvedDefaultValue))
            {
                return false;
            }

            // A null local alias also counts as customized.
            if (LocalValue == null)
            {
                return false;
            }

            // qualified names were not previously supported.
            return EmbeddedQualifiedScope.GetBaseName(LocalValue)
                .Equals(ResolvedDefaultValue, StringComparison.CurrentCulture);
        }
    }  
}
