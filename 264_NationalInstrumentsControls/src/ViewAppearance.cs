// Written new: declared nowhere in the tree; IONameControl, LVSelector and PathSelector read it, and 318 and 362 set it
// (the designer's "(prefix:ViewAppearance.RenderIndicator)" bindings).
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// How a control is shown: <see cref="RenderIndicatorProperty"/> marks a control (and, as it is inherited, its
    /// template) that is drawn as an indicator, so it shows no editing affordances such as a drop-down button.
    /// </summary>
    public static class ViewAppearance
    {
        /// <summary>Identifies the RenderIndicator attached property.</summary>
        public static readonly DependencyProperty RenderIndicatorProperty = DependencyProperty.RegisterAttached(
            "RenderIndicator",
            typeof(bool),
            typeof(ViewAppearance),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>Gets whether an element is drawn as an indicator.</summary>
        public static bool GetRenderIndicator(this DependencyObject element)
        {
            return (bool)element.GetValue(RenderIndicatorProperty);
        }

        /// <summary>Sets whether an element is drawn as an indicator.</summary>
        public static void SetRenderIndicator(this DependencyObject element, bool value)
        {
            element.SetValue(RenderIndicatorProperty, value);
        }
    }
}
