using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    // Written new: the root of a generated XAML document (351's native front panel and dynamic controls), which holds the
    // resources the generated elements refer to, and the value written for a localizable property.
    public abstract partial class XamlGenerationHelper
    {
        /// <summary>
        /// Generates the XAML document of a model: the model's element as the root, with the resources of the context.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="context">The generation context.</param>
        /// <returns>The root element; its text (ToString) is the XAML.</returns>
        public static TypelessXamlElement GenerateXamlForRootModel(UIModel model, XamlGenerationContext context)
        {
            var root = GenerateXamlForModel(model, context);
            if (root == null)
            {
                throw new NotSupportedException();
            }
            AddRootResources(root, context);
            return root;
        }

        /// <summary>
        /// Generates a XAML document whose root is an object of a WPF type holding the elements of the models in order.
        /// </summary>
        /// <param name="rootType">The root's type.</param>
        /// <param name="models">The models, each generated as content of the root (a model without XAML is left out).</param>
        /// <param name="context">The generation context.</param>
        /// <param name="onRootElementsGenerated">Called with the root once the models' elements are in it; null for none.</param>
        /// <returns>The root element; its text (ToString) is the XAML.</returns>
        public static TypelessXamlElement GenerateXamlForRootType(Type rootType, IEnumerable<UIModel> models, XamlGenerationContext context, Action<TypelessXamlElement> onRootElementsGenerated = null)
        {
            var root = CreateTypelessElementForType(rootType);
            foreach (var element in models.Select(model => GenerateXamlForModel(model, context)).Where(element => element != null))
            {
                root.ContentObjects.Add(element);
            }
            onRootElementsGenerated?.Invoke(root);
            AddRootResources(root, context);
            return root;
        }

        /// <summary>
        /// Gets the value written for a localizable property of a model: the value a localizing service attached to the
        /// context gives for it (a type definition's), else the value, or its alternate when it is empty
        /// (<see cref="ElementLocalizationHelpers.GetLocalizedValue"/>).
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="symbol">The property.</param>
        /// <param name="value">The property's value.</param>
        /// <param name="fallbackValue">The value a localizing service falls back to.</param>
        /// <param name="context">The generation context.</param>
        /// <returns>The value to write.</returns>
        public static object GetLocalizablePropertyXamlAttributeValue(UIModel model, PropertySymbol symbol, object value, object fallbackValue, XamlGenerationContext context)
        {
            var localizingService = context.QueryService<IRedirectLocalizedXamlGenerationHelper>().LastOrDefault();
            return localizingService != null
                ? localizingService.GetLocalizedValue(model, symbol, fallbackValue)
                : ElementLocalizationHelpers.GetLocalizedValue(model, symbol, value);
        }

        // The resources the generated elements refer to (keyed converters, resource dictionaries) as the root's Resources.
        private static void AddRootResources(TypelessXamlElement root, XamlGenerationContext context)
        {
            var resources = context.ResourceHelper;
            if (resources == null || (resources.KeyedResources.Count == 0 && resources.ResourceDictionaries.Count == 0) || root.TryGetNamedElementValue("Resources", out _))
            {
                return;
            }
            var dictionary = new TypelessXamlElement(new NameWithNamespace("ResourceDictionary", PresentationNamespace));
            if (resources.ResourceDictionaries.Count > 0)
            {
                dictionary.ElementPropertyValues[new NameWithNamespace("MergedDictionaries", PresentationNamespace)] = resources.ResourceDictionaries
                    .Select(source =>
                    {
                        var merged = new TypelessXamlElement(new NameWithNamespace("ResourceDictionary", PresentationNamespace));
                        merged.AttributePropertyValues[new NameWithNamespace("Source")] = source;
                        return merged;
                    })
                    .ToList();
            }
            foreach (var resource in resources.KeyedResources)
            {
                resource.Value.AttributePropertyValues[new NameWithNamespace("Key", XamlLanguageNamespace)] = resource.Key;
                dictionary.ContentObjects.Add(resource.Value);
            }
            root.ElementPropertyValues[new NameWithNamespace("Resources", root.Name.Namespace)] = dictionary;
        }
    }
}
