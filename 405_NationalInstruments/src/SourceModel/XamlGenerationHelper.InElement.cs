using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Called with the element generated for a model and the helper that generated it, before the element is put in place.
    /// </summary>
    /// <param name="elementXaml">The model's element.</param>
    /// <param name="elementHelper">The helper that generated it.</param>
    public delegate void XamlCreatedForElement(TypelessXamlElement elementXaml, XamlGenerationHelper elementHelper);

    // Written new: a model's element generated into another element (318's data templates of array and table cells), a font's
    // decorations, and the resources local to one element (362's tables key their value formatters in the cell template).
    public abstract partial class XamlGenerationHelper
    {
        /// <summary>
        /// Generates the element of a model into a parent element's content; the callback may change the element first.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="model">The model.</param>
        /// <param name="context">The generation context.</param>
        /// <param name="includeGlobalResources">Whether the context's resources are written into the parent's Resources.</param>
        /// <param name="xamlCreatedForElement">Called with the model's element and its helper; null for none.</param>
        public static void GenerateXamlForModelInXamlElement(TypelessXamlElement parent, UIModel model, XamlGenerationContext context, bool includeGlobalResources, XamlCreatedForElement xamlCreatedForElement)
        {
            var element = GenerateXamlForModel(model, context);
            if (element == null)
            {
                return;
            }
            xamlCreatedForElement?.Invoke(element, context.GetGenerationHelper(model));
            parent.ContentObjects.Add(element);
            if (includeGlobalResources)
            {
                AddRootResources(parent, context);
            }
        }

        /// <summary>Writes a font's underline and strike-through to an element as its TextDecorations (nothing when it has neither).</summary>
        /// <param name="xaml">The element.</param>
        /// <param name="font">The font.</param>
        public static void GenerateTextDecorationsToXaml(TypelessXamlElement xaml, SMFont font)
        {
            var decorations = new List<string>();
            if ((font.Style & SMFontStyles.Underline) != 0)
            {
                decorations.Add("Underline");
            }
            if ((font.Style & SMFontStyles.Strikethrough) != 0)
            {
                decorations.Add("Strikethrough");
            }
            if (decorations.Count > 0)
            {
                xaml.AttributePropertyValues[new NameWithNamespace("TextDecorations", string.Empty)] = string.Join(", ", decorations);
            }
        }

        /// <summary>Adds keyed resources to an element's Resources dictionary (made when the element has none).</summary>
        /// <param name="owner">The element.</param>
        /// <param name="resources">The resources.</param>
        internal static void AddKeyedResourcesToElement(TypelessXamlElement owner, XamlResourceHelper resources)
        {
            if (resources.KeyedResources.Count == 0)
            {
                return;
            }
            var resourcesName = new NameWithNamespace("Resources", owner.Name.Namespace);
            if (!(owner.ElementPropertyValues.TryGetValue(resourcesName, out var existing) && existing is TypelessXamlElement dictionary))
            {
                dictionary = new TypelessXamlElement(new NameWithNamespace("ResourceDictionary", PresentationNamespace));
                owner.ElementPropertyValues[resourcesName] = dictionary;
            }
            foreach (var resource in resources.KeyedResources)
            {
                resource.Value.AttributePropertyValues[new NameWithNamespace("Key", XamlLanguageNamespace)] = resource.Key;
                dictionary.ContentObjects.Add(resource.Value);
            }
        }
    }

    // Written new: the local resource helper of one element.
    public partial class XamlGenerationContext
    {
        /// <summary>
        /// Opens a local resource helper for an element: the keyed resources added to <see cref="LocalResourceHelper"/> until the
        /// result is disposed go into the element's Resources, and the earlier helper is restored.
        /// </summary>
        /// <param name="owner">The element whose Resources receive the resources.</param>
        /// <param name="option">Kept as the one caller passes it (false); its meaning is shown nowhere, so it is not read.</param>
        /// <returns>Disposing it writes the resources and restores the earlier helper.</returns>
        public IDisposable CreateLocalResourceHelper(TypelessXamlElement owner, bool option)
        {
            var previous = LocalResourceHelper;
            var local = new XamlResourceHelper();
            LocalResourceHelper = local;
            return new DisposeAction(() =>
            {
                LocalResourceHelper = previous;
                XamlGenerationHelper.AddKeyedResourcesToElement(owner, local);
            });
        }
    }
}
