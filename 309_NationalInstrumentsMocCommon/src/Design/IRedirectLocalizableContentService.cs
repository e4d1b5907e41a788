using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new (declared in no part; only 309 names it): the service TypeDefinitionReferenceViewModel attaches to a view
// model to redirect its localizable content to the type definition it references.
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Redirects a view model's localizable property values to another source (a referenced type definition).
    /// </summary>
    public interface IRedirectLocalizableContentService
    {
        /// <summary>
        /// Gets the localized value of a property of a view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The property.</param>
        /// <param name="fallbackValue">The value given when there is no redirected value.</param>
        /// <returns>The redirected value, or <paramref name="fallbackValue"/>.</returns>
        object GetLocalizedValue(IViewModel viewModel, PropertySymbol symbol, object fallbackValue);
    }
}
