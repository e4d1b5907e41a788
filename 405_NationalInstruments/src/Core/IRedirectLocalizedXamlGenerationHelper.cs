using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the service 351's and 381's front panel XAML helpers attach to the XAML generation
// context while a type definition's component is generated.
namespace NationalInstruments.Core
{
    /// <summary>
    /// Redirects the localized values of a generated element's properties to another source (such as the type
    /// definition the element is an instance of).
    /// </summary>
    public interface IRedirectLocalizedXamlGenerationHelper
    {
        /// <summary>
        /// Gets the localized value of an element's property.
        /// </summary>
        /// <param name="element">The element generated.</param>
        /// <param name="symbol">The property.</param>
        /// <param name="fallbackValue">The value given when there is nothing to redirect to.</param>
        /// <returns>The localized value, or <paramref name="fallbackValue"/>.</returns>
        object GetLocalizedValue(Element element, PropertySymbol symbol, object fallbackValue);
    }
}
