using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// This class helps to detemine the order items are placed in the zoomed view.
    /// </summary>
    internal static class SystemDiagramZIndexHelper
    {
        /// <summary>
        ///     Updates the ZIndex if <paramref name="viewModel"/> is last component inside the <paramref name="diagramViewModel"/>
        /// </summary>
        /// <param name="viewModel">The view model whose ZIndex may be changed</param>
        /// <param name="diagramViewModel">The diagram that <paramref name="viewModel"/> is a child of</param>
        public static void UpdateZIndexIfLastComponent(IViewElementViewModel viewModel, SystemDiagramRootDiagramViewModel diagramViewModel)
        {
            // Only the last component in the diagram's component list is raised, so the part
            // placed last draws above the others.
            if (IsLastComponent(viewModel.Element, diagramViewModel))
            {
                // Uses the component count as the z-index, for example 5 components give z-index
                // 5.
                var components = diagramViewModel.Element.Components.Count();
                SetZIndex(viewModel.View, components);
            }
        }

        /// <summary>
        ///     Sets the ZIndex only if it will have an effect
        /// </summary>
        /// <remarks>
        ///     Setting a z-index when it will not have an effect can cause a perf hit
        ///     See WinControlAdapter for more information.
        /// </remarks>
        /// <param name="view">The visual to set the zIndex on</param>
        /// <param name="newIndex">The new z-index</param>
        public static void SetZIndex(PlatformVisual view, int newIndex)
        {
            // Skips the set when the value is unchanged, because setting an equal z-index can
            // still cost performance.
            if (Panel.GetZIndex(view) != newIndex)
            {
                Panel.SetZIndex(view, newIndex);
            }
        }

        /// <summary>
        /// This is a reference comparison, and it returns false for an empty diagram because
        /// LastOrDefault gives null.
        /// </summary>
        private static bool IsLastComponent(Element ownedElement, SystemDiagramRootDiagramViewModel rootDiagramViewModel)
        {
            Element lastComponent = rootDiagramViewModel.Element.Components.LastOrDefault();
            return lastComponent == ownedElement;
        }
    }
}
