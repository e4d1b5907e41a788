/*
 * Picks a DataTemplate for an item by looking up a resource whose key is the item's text with
 * "TemplateSelected" appended, searching from the container.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    internal class SpSelectedButtonNamedTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var resourceTemplateName = item + "TemplateSelected".NotLocalized();
            // Gives null when no resource has that key. A container that is not a FrameworkElement
            // makes the cast throw.
            return ((FrameworkElement)container).TryFindResource(resourceTemplateName) as System.Windows.DataTemplate;
        }
    }
}
