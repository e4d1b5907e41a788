using System;
using System.Collections.Generic;
#if SILVERLIGHT
using System.Windows.Input;
using NationalInstruments.X3.PluginInterfaces.Silverlight.ImageEditor;
using System.Windows.Media;
#else //WPF
using System.Windows.Input;
using System.Windows.Media;
#endif
using System.Linq;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Editing tool which helps to select a certain area of the grid (operates directly on the grid and not
    /// requdires mouse clicks or mouse events after selection is completed) 
    /// </summary>
    public class SelectionTool : ToolBase
    {
        private int? x1; // X coordinate of the point to start selection from
        private int? y1; // Y coordinate of the point to start selection from
        private RectInt? selectionBounds;
        private bool isDraggingSelection;

        /// <summary>
        /// Preview color shown on the main toolbar for this tool.
        /// </summary>
        public override Color? PreviewColor
        {
            get
            {
                return Color.FromArgb(127, 127, 127, 255);
            }
        }

        public override void GridDragStarted(IToolContext context)
        {
            x1 = context.CursorX;
            y1 = context.CursorY;

            if (context.Selection != null && context.Selection.Any() && selectionBounds.HasValue && selectionBounds.Value.Contains(new PointInt(x1.Value, y1.Value)))
            {
                isDraggingSelection = true;
                context.BeginEdit();
            }
            else
            {
                DropSelection(context);
                using (context.PreviewGrid.Suspend())
                {
                    context.PreviewGrid.SetAll(PixelState.Off); // preview grid is used to highlight selected area
                    DrawSelectionArea(context.PreviewGrid, x1.Value, y1.Value, x1.Value, y1.Value);
                }
            }
        }

        public override void GridDragEnded(IToolContext context)
        {
            if (!x1.HasValue || !y1.HasValue)
            {
                return;
            }

            if (isDraggingSelection)
            {
                isDraggingSelection = false;
                context.CompleteEdit();
            }
            else
            {
                var selection = new System.Collections.Generic.LinkedList<PointInt>();

                int left, right;
                if (x1.Value < context.CursorX) { left = x1.Value; right = context.CursorX; }
                else { left = context.CursorX; right = x1.Value; }

                int top, bottom;
                if (y1.Value < context.CursorY) { top = y1.Value; bottom = context.CursorY; }
                else { top = context.CursorY; bottom = y1.Value; }

                // Clamp left/right/top/bottom within bounds of the RealGrid so we don't access
                // anything outside real grid boundaries if the user dragged past the grid boundaries.
                if (left < 0) left = 0;
                if (top < 0) top = 0;
                if (right >= context.RealGridReadOnly.Width) right = context.RealGridReadOnly.Width - 1;
                if (bottom >= context.RealGridReadOnly.Height) bottom = context.RealGridReadOnly.Height - 1;

                var pixelGrid = context.BeginEdit();
                using (pixelGrid.Suspend())
                {
                    for (int i = left; i <= right && i < context.RealGridReadOnly.Width; i++)
                    {
                        for (int j = top; j <= bottom && j < context.RealGridReadOnly.Height; j++)
                        {
                            if (context.RealGridReadOnly[i, j] == PixelState.On)
                            {
                                selection.AddLast(new PointInt(i, j));
                                pixelGrid[i, j] = PixelState.Off;
                            }
                        }
                    }
                }

                context.PreviewGrid.SetAll(PixelState.Off);
                if (selection.Any())
                {
                    selectionBounds = RectInt.BoundingBox(selection);
                    context.Selection = selection;
                }

                context.CompleteEdit();

                x1 = y1 = null;
            }
        }

        public override void GridHoveredOver(IToolContext context)
        {
            bool usingCustomCursor = (context.OverrideCursor != null);
            bool shouldBeUsingCustomCursor = selectionBounds.HasValue && selectionBounds.Value.Contains(new PointInt(context.CursorX, context.CursorY));

            // Toggle custom cursor if required
            if (usingCustomCursor ^ shouldBeUsingCustomCursor)
            {
                context.OverrideCursor = shouldBeUsingCustomCursor ? Cursors.Arrow : null;
            }
        }

        public override void GridDraggedOver(IToolContext context)
        {
            if (!x1.HasValue || !y1.HasValue)
            {
                return;
            }

            if (isDraggingSelection)
            {
                var deltaX = context.CursorX - x1.Value;
                var deltaY = context.CursorY - y1.Value;
                x1 = context.CursorX;
                y1 = context.CursorY;
                context.Selection = context.Selection.Select(point => new PointInt(point.X + deltaX, point.Y + deltaY)).ToArray();
            }
            else
            {
                using (context.PreviewGrid.Suspend())
                {
                    context.PreviewGrid.SetAll(PixelState.Off); // preview grid is used to highlight selected area
                    DrawSelectionArea(context.PreviewGrid, x1.Value, y1.Value, context.CursorX, context.CursorY);
                }
            }
        }

        public override void SelectionChanged(IToolContext context)
        {
            if (context.Selection != null && context.Selection.Any())
            {
                selectionBounds = RectInt.BoundingBox(context.Selection);
            }
            else
            {
                selectionBounds = null;
            }
            using (context.PreviewGrid.Suspend())
            {
                context.PreviewGrid.SetAll(PixelState.Off);
                if (context.Selection == null)
                {
                    return;
                }
                foreach (var point in context.Selection)
                {
                    context.PreviewGrid[point] = PixelState.On;
                }
            }
        }

        /// <summary>
        /// Draws the outline of the selection area
        /// </summary>
        /// <param name="pixelGrid">grid to use</param>
        /// <param name="x1">X coordinate of the point to start selection from</param>
        /// <param name="y1">Y coordinate of the point to start selection from</param>
        /// <param name="x2">X coordinate of the point to end selection to</param>
        /// <param name="y2">Y coordinate of the point to end selection to</param>
        protected void DrawSelectionArea(PixelGrid pixelGrid, int x1, int y1, int x2, int y2)
        {
            pixelGrid.DrawRect(x1, y1, x2 - x1, y2 - y1, PixelState.On, PenSize.Small);
        }

        private void DropSelection(IToolContext context)
        {
            if (context.Selection != null && context.Selection.Any())
            {
                PixelGrid pixelGrid = context.BeginEdit();
                using (pixelGrid.Suspend())
                {
                    foreach (var point in context.Selection)
                    {
                        pixelGrid[point] = PixelState.On;
                    }
                }
            }
            context.Selection = null;
            selectionBounds = null;
            context.CompleteEdit();
        }

        /// <summary>
        /// This method is called when the tool e.g. when the tool is switched to another tool
        /// </summary>
        /// <param name="context">interface to the context of that tool to use some grid properties</param>
        public override void Aborted(IToolContext context)
        {
            DropSelection(context);
            x1 = y1 = null;
        }
    }
}
