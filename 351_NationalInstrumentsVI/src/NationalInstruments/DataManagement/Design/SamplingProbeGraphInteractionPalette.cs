/*
 * A converter and a template selector used by the palette's bindings. The converter tells whether
 * a bound GraphInteraction is the one passed as parameter. The selector picks a "selected" data
 * template by building a resource key from the item.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    internal class GraphInteractionToIsCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var interactivity = value as NationalInstruments.Controls.GraphInteraction;
            Log.AssertIsNotNull(3113833008,interactivity, "value should be type GraphInteraction");
            var arg = parameter as NationalInstruments.Controls.GraphInteraction;
            Log.AssertIsNotNull(3398957856, arg, "parameter should be type GraphInteraction");
            // The check compares object references, so it is true only when both are the same
            // GraphInteraction instance.
            return value == parameter;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use this converter, because converting back throws.
            throw new NotImplementedException();
        }
    }

    class SamplingProbeSelectedButtonNamedTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            // For example, an item whose ToString gives "Zoom" looks up "ZoomTemplateSelected". A
            // null item gives the key "TemplateSelected".
            var basedOnItemResourceKey = item?.ToString() + "TemplateSelected";
            // TryFindResource searches from the container outward. The result is null when no
            // resource has the key or the resource is not a DataTemplate.
            return ((FrameworkElement)container).TryFindResource(basedOnItemResourceKey) as System.Windows.DataTemplate;
        }
    }
}
