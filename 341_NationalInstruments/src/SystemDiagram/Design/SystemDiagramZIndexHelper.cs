/*
 * Gives the view of the root diagram's last component a z-index of component count minus one,
 * placing it at the top of that range. During a drag-drop, views already lifted by the drag offset
 * keep that offset, so the dragged set stays above the rest.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    internal static class SystemDiagramZIndexHelper
    {
        /// <summary>
        /// Offset of int.MaxValue / 4 (536870911) that marks a view as lifted during a drag; for
        /// example, a new index of 3 becomes 536870914.
        /// </summary>
        public const int DragMoveZIndexIncrement = int.MaxValue / 4;

        public static void UpdateZIndexIfLastComponent(IViewElementViewModel viewModel, SystemDiagramRootDiagramViewModel diagramViewModel)
        {
            if (IsLastComponent(viewModel.Element, diagramViewModel))
            {
                int newZIndex = diagramViewModel.Element.Components.Count() - 1;
                SetZIndex(viewModel.View, newZIndex);
            }
        }

        public static void SetZIndex(PlatformVisual view, int newIndex)
        {
            int oldIndex = System.Windows.Controls.Panel.GetZIndex(view);
            if (DragDrop.InDragDrop && oldIndex >= DragMoveZIndexIncrement)
            {
                // Increment the new z-index during a drag to maintain ordering during the drag
                newIndex += DragMoveZIndexIncrement;
            }

            if (oldIndex != newIndex)
            {
                System.Windows.Controls.Panel.SetZIndex(view, newIndex);
            }
        }

        private static bool IsLastComponent(NationalInstruments.SourceModel.Element ownedElement, SystemDiagramRootDiagramViewModel rootDiagramViewModel)
        {
            return rootDiagramViewModel.Element.Components.LastOrDefault() == ownedElement;
        }
    }
}
