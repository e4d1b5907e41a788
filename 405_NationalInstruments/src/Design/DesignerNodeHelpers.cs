using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Helpers that lead from a designer's visuals to their model.
    /// </summary>
    public static partial class DesignerNodeHelpers
    {
        /// <summary>Gets the rectangle of a view in the coordinates of a view above it (the core's
        /// <see cref="PlatformSupport.GetVisualRect"/>); zero when either isn't a shown element. 309's array constant
        /// places its selection outline so.</summary>
        /// <param name="view">The view.</param>
        /// <param name="relativeTo">The view above it whose coordinates are wanted.</param>
        public static SMRect GetVisualRect(PlatformVisual view, PlatformVisual relativeTo)
        {
            var element = view.Visual as UIElement;
            var forWho = relativeTo.AsUserInput;
            if (element == null || forWho == null)
            {
                return SMRect.Zero;
            }
            var rect = PlatformSupport.GetVisualRect(element, forWho);
            return new SMRect(rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>Draws the eye to a visual (e.g. the command or item a search found): it swells and shrinks back
        /// twice about its centre; a visual that is no framework element is left as it is.</summary>
        public static void FlashFrameworkElement(this PlatformVisual visual)
        {
            var element = visual.AsFrameworkElement;
            if (element == null)
            {
                return;
            }
            var previous = element.RenderTransform;
            var scale = new ScaleTransform(1, 1, element.ActualWidth / 2, element.ActualHeight / 2);
            element.RenderTransform = previous == null || previous == Transform.Identity ? (Transform)scale : new TransformGroup { Children = { previous, scale } };
            var swell = new DoubleAnimation(1, 1.2, TimeSpan.FromMilliseconds(200)) { AutoReverse = true, RepeatBehavior = new RepeatBehavior(2) };
            // The element keeps the transform it had once the flash is over.
            swell.Completed += (sender, e) => element.RenderTransform = previous;
            scale.BeginAnimation(ScaleTransform.ScaleXProperty, swell);
            scale.BeginAnimation(ScaleTransform.ScaleYProperty, swell);
        }

        /// <summary>Flashes a visual that has just been placed (a tool window just shown): at once when it is laid out,
        /// else once it is loaded; <paramref name="flashed"/> is then told.</summary>
        public static void FlashPlacedFrameworkElement(this PlatformVisual visual, Action flashed = null)
        {
            var element = visual.AsFrameworkElement;
            if (element == null || element.IsLoaded)
            {
                visual.FlashFrameworkElement();
                flashed?.Invoke();
                return;
            }
            RoutedEventHandler onLoaded = null;
            onLoaded = (sender, e) =>
            {
                element.Loaded -= onLoaded;
                visual.FlashFrameworkElement();
                flashed?.Invoke();
            };
            element.Loaded += onLoaded;
        }

        /// <summary>Gets the model element a visual shows (the element of the view model that is its data context), or
        /// null.</summary>
        public static Element GetModelForVisual(this DependencyObject visual)
        {
            return ((visual as FrameworkElement)?.DataContext as IElementViewModel)?.Element;
        }

        /// <summary>Gets the outermost visual, of a visual and its ancestors, that shows a model element (the view of the
        /// designer's root element), or <see cref="PlatformVisual.NullVisual"/>.</summary>
        public static PlatformVisual GetRootElement(PlatformVisual visual)
        {
            var root = PlatformVisual.NullVisual;
            if (!visual.IsEmpty)
            {
                root = GetModelForVisual(visual.Visual) != null ? visual : root;
                foreach (var ancestor in System.Linq.Enumerable.Where(visual.Visual.GetVisualAncestors(), ancestor => GetModelForVisual(ancestor.Visual) != null))
                {
                    root = ancestor;
                }
            }
            return root;
        }

        /// <summary>Gets the panel that holds the view of a view model (its nearest panel ancestor), or
        /// <see cref="PlatformVisual.NullVisual"/> when it has no view or no panel holds it.</summary>
        public static PlatformVisual GetParentPanel(this IElementViewModel viewModel)
        {
            var view = viewModel?.View ?? PlatformVisual.NullVisual;
            if (view.IsEmpty)
            {
                return PlatformVisual.NullVisual;
            }
            foreach (var ancestor in view.Visual.GetVisualAncestors())
            {
                if (ancestor.Visual is Panel)
                {
                    return ancestor;
                }
            }
            return PlatformVisual.NullVisual;
        }

        /// <summary>Gets whether a rectangle has an infinite or NaN coordinate or size.</summary>
        public static bool IsInvalidBoundingRect(this SMRect rect)
        {
            return float.IsNaN(rect.X) || float.IsInfinity(rect.X) || float.IsNaN(rect.Y) || float.IsInfinity(rect.Y)
                || float.IsNaN(rect.Width) || float.IsInfinity(rect.Width) || float.IsNaN(rect.Height) || float.IsInfinity(rect.Height);
        }
    }
}
