using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A registry for all IAttachedPropertyProviders to be used by CumulativePropertyDescriptors to create
    /// cumulative attached properties.
    /// </summary>
    [Export(typeof(AttachedPropertyProviderRegistry))]
    public class AttachedPropertyProviderRegistry
    {
        /// <summary>
        /// Gets or sets all of the providers for this registry.
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<System.Lazy<IAttachedPropertyProvider>> Providers { get; set; }

        /// <summary>
        /// Retrieves the supported property defintions for the given element.
        /// </summary>
        /// <param name="element">The XamlElement to search</param>
        /// <returns>An enumerable of all supported properties</returns>
        public IEnumerable<FieldInfo> GetAttachedProperties(XamlElement element)
        {
            // Providers are resolved lazily on first enumeration, and results are yielded provider
            // by provider in import order. Duplicates across providers are not removed.
            foreach (var provider in this.Providers)
            {
                foreach (var property in provider.Value.GetAttachedProperties(element))
                {
                    yield return property;
                }
            }
        }
    }
}
