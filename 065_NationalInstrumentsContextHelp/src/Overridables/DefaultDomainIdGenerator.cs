using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.ContextHelp.Overridables
{
    /// <summary>
    /// Default Domain Id Generator which provides basic rules to get domain id.
    /// </summary>
    public class DefaultDomainIdGenerator : IDomainIdGenerator
    {
        /// <summary>
        /// Creates a Domain Identifier for the help subsystem
        /// </summary>
        /// <param name="element">Dependency Object for which to find Domain Identifier</param>
        /// <returns>Found domain id or returns an empty string</returns>
        public string FindDomainId(DependencyObject element)
        {
            // Null element gives an empty string rather than null.
            if (element != null)
            {
                // A missing or non-string value becomes null through "as", so callers always get a
                // string, never null.
                string domainId = ((PlatformVisual)element).GetPseudoInheritedValue(AttachedProperties.DomainIdProperty) as string;
                if (domainId != null)
                {
                    return domainId;
                }
            }
            return string.Empty;
        }
    }
}
