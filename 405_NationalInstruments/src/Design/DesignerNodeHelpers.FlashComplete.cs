using System;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the flash that tells its caller it has started, as 288's data pane highlights a found item.
    public static partial class DesignerNodeHelpers
    {
        /// <summary>Draws the eye to an element, as <see cref="FlashFrameworkElement(PlatformVisual)"/>, then tells
        /// <paramref name="flashed"/>, when given.</summary>
        public static void FlashFrameworkElement(this FrameworkElement element, Action flashed)
        {
            PlatformVisual.CastToVisual(element).FlashFrameworkElement();
            flashed?.Invoke();
        }

        /// <summary>Draws the eye to a list's item once it is placed, as
        /// <see cref="FlashPlacedFrameworkElement(PlatformVisual, Action)"/> (an item found by the find service).</summary>
        public static void FlashPlacedFrameworkElement(this System.Windows.Controls.ListBoxItem element, Action flashed = null)
        {
            PlatformVisual.CastToVisual(element).FlashPlacedFrameworkElement(flashed);
        }
    }
}
