using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Walks the logical tree (the elements as the panel's markup nests them), where <see cref="VisualTreeWalker"/>
    /// walks the rendered visuals; an element with no logical parent continues with its visual parent.
    /// </summary>
    public static class LogicalTreeWalker
    {
        /// <summary>Gets the logical parent of the visual, else its visual parent.</summary>
        public static PlatformVisual GetParent(PlatformVisual visual)
        {
            var element = visual.Visual;
            if (element == null)
            {
                return PlatformVisual.NullVisual;
            }
            var parent = LogicalTreeHelper.GetParent(element);
            if (parent == null && (element is Visual || element is System.Windows.Media.Media3D.Visual3D))
            {
                parent = VisualTreeHelper.GetParent(element);
            }
            return new PlatformVisual(parent);
        }

        /// <summary>Finds the nearest ancestor of type <typeparamref name="T"/>, or null.</summary>
        public static T FindAncestorOfType<T>(PlatformVisual visual) where T : class
        {
            return FindAncestorOfType<T>(visual, null);
        }

        /// <summary>Finds the nearest ancestor of type <typeparamref name="T"/> that <paramref name="filter"/> accepts, or null.</summary>
        public static T FindAncestorOfType<T>(PlatformVisual visual, Func<T, bool> filter) where T : class
        {
            for (var parent = GetParent(visual); !parent.IsEmpty; parent = GetParent(parent))
            {
                if (parent.Visual is T found && (filter == null || filter(found)))
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Finds the logical descendants of type <typeparamref name="T"/>, parents before their children.</summary>
        public static IEnumerable<T> FindVisualChildren<T>(PlatformVisual visual) where T : class
        {
            return FindVisualChildren<T>(visual, null);
        }

        /// <summary>Finds the logical descendants of type <typeparamref name="T"/> that <paramref name="filter"/> accepts, parents before their children.</summary>
        public static IEnumerable<T> FindVisualChildren<T>(PlatformVisual visual, Func<T, bool> filter) where T : class
        {
            if (visual.Visual == null)
            {
                yield break;
            }
            foreach (var child in LogicalTreeHelper.GetChildren(visual.Visual).OfType<DependencyObject>())
            {
                if (child is T found && (filter == null || filter(found)))
                {
                    yield return found;
                }
                foreach (var descendant in FindVisualChildren(new PlatformVisual(child), filter))
                {
                    yield return descendant;
                }
            }
        }
    }
}
