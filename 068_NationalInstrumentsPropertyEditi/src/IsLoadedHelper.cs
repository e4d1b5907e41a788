using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.PropertyEditing.Design
{
    // Silverlight does not support FrameworkElement.IsLoaded because
    // FrameworkElements can be the root of the visual tree.
    // We use this helper class as a way to determine if a FrameworkElement
    // is loaded by checking its visual parent.
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace")]
    internal static class IsLoadedHelper
    {
        /// <summary>
        /// An element counts as loaded only while it has a visual parent. An element with no
        /// parent, such as the tree root, always reports false.
        /// </summary>
        public static bool IsLoaded(this FrameworkElement element)
        {
            return VisualTreeHelper.GetParent(element) != null;
        }
    }
}
