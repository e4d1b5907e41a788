using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the label templates and font attributes 362's scales, cursors and axes write into their elements.
    public abstract partial class XamlGenerationHelper
    {
        /// <summary>
        /// Creates a DataTemplate that shows a label (its data) as a TextBlock in the component's content font; callers
        /// add to the TextBlock (its first content object) what the component sets on it, such as its foreground.
        /// </summary>
        /// <param name="model">The component whose labels the template shows.</param>
        /// <returns>The DataTemplate element, or null when the model is not a component (it has no content font).</returns>
        public static TypelessXamlElement CreateLabelDataTemplate(UIModel model)
        {
            if (!(model is UIComponentModel component))
            {
                return null;
            }
            var textBlock = CreateTypelessElementForType(typeof(TextBlock));
            textBlock.AttributePropertyValues.Add(new NameWithNamespace("Text", string.Empty), CreateDataBindingExtension(string.Empty));
            AddFontAttributesToXaml(textBlock, component.ContentFont);
            var template = CreateTypelessElementForType(typeof(DataTemplate));
            template.ContentObjects.Add(textBlock);
            return template;
        }

        /// <summary>Writes a font to an element: its family, size, style and weight (in WPF's units).</summary>
        /// <param name="element">The element.</param>
        /// <param name="font">The font.</param>
        public static void AddFontAttributesToXaml(TypelessXamlElement element, SMFont font)
        {
            element.AttributePropertyValues[new NameWithNamespace("FontFamily", string.Empty)] = font.AsWpfFontFamily;
            element.AttributePropertyValues[new NameWithNamespace("FontSize", string.Empty)] = font.AsWpfFontSize;
            element.AttributePropertyValues[new NameWithNamespace("FontStyle", string.Empty)] = font.AsWpfFontStyle;
            element.AttributePropertyValues[new NameWithNamespace("FontWeight", string.Empty)] = font.AsWpfFontWeight;
        }
    }
}
