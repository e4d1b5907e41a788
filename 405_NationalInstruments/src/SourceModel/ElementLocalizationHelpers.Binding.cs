using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new: the display binding of a localizable text, which 309's comments and 351's and 381's test panel labels
    // bind their text boxes with.
    public static partial class ElementLocalizationHelpers
    {
        /// <summary>
        /// Makes a binding of a path (on the data context of the bound control) that shows the element's localized value
        /// of the property when the element's file has one for the current UI culture, else the bound value itself.
        /// </summary>
        /// <param name="element">The element whose value is shown.</param>
        /// <param name="path">The path of the bound value.</param>
        /// <param name="symbol">The property the localized value is kept for.</param>
        /// <returns>The binding.</returns>
        public static PlatformBinding CreateLocalizedDisplayBinding(this Element element, string path, PropertySymbol symbol)
        {
            return CreateLocalizedDisplayBinding((object)element, path, symbol);
        }

        /// <summary>
        /// Makes a binding as <see cref="CreateLocalizedDisplayBinding(Element, string, PropertySymbol)"/> does, for an
        /// element or for a view model of one.
        /// </summary>
        /// <param name="elementOrViewModel">The element, or a view model whose model is the element.</param>
        /// <param name="path">The path of the bound value.</param>
        /// <param name="symbol">The property the localized value is kept for.</param>
        /// <returns>The binding.</returns>
        public static PlatformBinding CreateLocalizedDisplayBinding(object elementOrViewModel, string path, PropertySymbol symbol)
        {
            var element = elementOrViewModel as Element ?? (elementOrViewModel as IViewModel)?.Model as Element;
            return new Binding(path) { Converter = new LocalizedDisplayConverter(element, symbol) };
        }

        private sealed class LocalizedDisplayConverter : IValueConverter
        {
            private readonly Element _element;
            private readonly PropertySymbol _symbol;

            public LocalizedDisplayConverter(Element element, PropertySymbol symbol)
            {
                _element = element;
                _symbol = symbol;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var strings = _element?.ElementServices?.ReferencingEnvoy?.GetLocalizedStringsDictionaryAttachIfNecessary();
                string localized;
                if (strings != null && _symbol != null
                    && strings.TryGetValue(_element.GetLocalizedAttributeResourceKey(_symbol), out localized)
                    && !string.IsNullOrEmpty(localized))
                {
                    return localized;
                }
                return value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value;
            }
        }
    }
}
