using System.Windows.Media;
using NationalInstruments.Core.Restricted;

namespace System.Windows.Documents
{
    /// <summary> Provides helper methods for use with adorners. </summary>
    public static class AdornerHelper
    {
        /// <summary>Gets the adorner decorator containing a specified visual, or null</summary>
        public static AdornerDecorator GetAdornerDecorator(UIElement visual)
        {
            // Starts with the visual itself, so a decorator passed in is returned as its own
            // decorator.
            DependencyObject element = visual;
            AdornerDecorator decorator = element as AdornerDecorator;
            while (decorator == null && element != null)
            {
                // GetParent is used instead of VisualTreeHelper.GetParent so that we accurately model the CLR parenting.
                element = VisualTreeWalker.GetParent(element);
                decorator = element as AdornerDecorator;
            }
            return decorator;
        }

        /// <summary> Gets the adorner decorator containing a specified adorner, or null</summary>
        public static AdornerDecorator GetDecorator(this Adorner adorner)
        {
            // The adorner's own ancestors are searched, so this returns null until the adorner is
            // placed in a layer.
            return GetAdornerDecorator(adorner);
        }
    }
}
