using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Visitor which updates names within the typeless xaml element to their new (forwarded) name.
    /// </summary>
    [Export(typeof(UpdateNameVisitor))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class UpdateNameVisitor
    {
        /// <summary>
        /// Update the name of each element within the namespace
        /// </summary>
        /// <param name="rootElement">The root of the typeless element</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typeless", Justification = "TODO")]
        public void UpdateNamespacesForTypelessRoot(TypelessXamlElement rootElement)
        {
            UpdateNamespacesForTypelessElement(rootElement);
        }

        private void UpdateNamespacesForTypelessElement(TypelessXamlElement element)
        {
            // With no mapping provider imported, the whole tree is left unchanged, children
            // included.
            if (NameMappingProvider != null)
            {
                // See if the element itself needs to be replaced
                NameMappingRule ruleToUse =
                    NameMappingProvider.OrderedRules.FirstOrDefault(rule => rule.Match(element.ParsedType));
                if (ruleToUse != null)
                {
                    element.ParsedType = ruleToUse.Replace(element.ParsedType);
                }

                // Look for attributes to replace
                foreach (NameWithNamespace nwns in element.AttributePropertyValues.Keys.ToList())
                {
                    NameMappingRule rule =
                        NameMappingProvider.OrderedRules.FirstOrDefault(r => r.MatchNamespace(nwns));
                    if (rule != null)
                    {
                        element.AttributePropertyValues.ReplaceKey(nwns, rule.Replace(nwns));
                    }
                }

                // Look for element properties to replace
                foreach (NameWithNamespace nwns in element.ElementPropertyValues.Keys.ToList())
                {
                    NameMappingRule rule =
                        NameMappingProvider.OrderedRules.FirstOrDefault(r => r.MatchNamespace(nwns));
                    if (rule != null)
                    {
                        element.ElementPropertyValues.ReplaceKey(nwns, rule.Replace(nwns));
                    }
                }

                // Recurse
                foreach (TypelessXamlElement child in element.TypelessXamlElementChildren())
                {
                    UpdateNamespacesForTypelessElement(child);
                }
            }
        }

        /// <summary>
        /// Gets and sets the INameMappingProvider
        /// </summary>
        [Import(AllowDefault = true)]
        public INameMappingProvider NameMappingProvider { get; set; }
    }
}
