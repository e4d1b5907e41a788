using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Written new: the extension form of 364's <see cref="VisualTreeWalker.GetVisualAncestorsOfType{T}(PlatformVisual)"/>
    /// that 351's inactive run panel calls on a panel control.
    /// </summary>
    internal static class VisualAncestorExtensions
    {
        /// <summary>Gets the element's visual ancestors of a type, the nearest first.</summary>
        public static IEnumerable<T> GetVisualAncestorsOfType<T>(this DependencyObject element) where T : class
        {
            return VisualTreeWalker.GetVisualAncestorsOfType<T>(PlatformVisual.CastToVisual(element));
        }
    }
}
