/*
 * Freehand pen and eraser tools driven by grid tap and drag events. The pen records cursor cells
 * in a list and, on each drag step, draws only the segment from the previous cell to the newest
 * one onto the preview grid. When the drag ends, the preview is merged into an edit grid and then
 * cleared. The eraser reuses the same list and drawing code but writes Off pixels straight into an
 * edit grid, acting only on some drag steps.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections.Concurrent;
using System.Diagnostics.Contracts;
namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class PenTool : ToolBase
    {
        /// <summary>
        /// Cursor cells of the current stroke, in order. Aborted empties the list.
        /// </summary>
        protected LinkedList<Tuple<int, int>> points;

        public PenTool()
        {
            points = new LinkedList<Tuple<int, int>>();
        }

        public override void  GridDragStarted(IToolContext context)
        {
            // Treats the start of a drag as its first step, so a stroke that never moves still
            // draws a single point.
            GridDraggedOver(context);
        }

        public override void GridDraggedOver(IToolContext context)
        {
            points.AddLast(new Tuple<int, int>(context.CursorX, context.CursorY));
            using (context.PreviewGrid.Suspend())
            {
                Draw(context.PreviewGrid, PixelState.On, context.PenSize);
            }
        }

        public override void GridDragEnded(IToolContext context)
        {
            var editGrid = context.BeginEdit();
            using (editGrid.Suspend())
            {
                // The preview must be merged here, before Aborted below clears it; in the other
                // order the stroke would be lost.
                editGrid.Union(context.PreviewGrid);
            }
            context.CompleteEdit();
            Aborted(context);
        }

        public override void Aborted(IToolContext context)
        {
            points.Clear();
            context.PreviewGrid.SetAll(PixelState.Off);
        }

        protected void Draw(PixelGrid pixelGrid, PixelState color, PenSize penSize)
        {
            var firstNode = points.First;

            // When only one cell has been recorded, a point is drawn. Otherwise only the newest
            // segment is drawn, since the earlier segments are already on the grid.
            if (firstNode == points.Last)
            {
                var x = firstNode.Value;
                pixelGrid.DrawPoint(x.Item1, x.Item2, color, penSize);
                return;
            }

            var lastNode = points.Last;
            var secondToLast = points.Last.Previous.Value;
            var last = lastNode.Value;
            pixelGrid.DrawLine(secondToLast.Item1, secondToLast.Item2, last.Item1, last.Item2, color, penSize);

        }
    }


    public class EraseTool : PenTool
    {
        /// <summary>
        /// With an empty list this erases one point at the cursor and commits it as its own edit.
        /// Aborted then empties the list so the next tap starts fresh.
        /// </summary>
        public override void GridTapped(IToolContext context)
        {
            points.AddLast(new Tuple<int, int>(context.CursorX, context.CursorY));

            var editGrid = context.BeginEdit();
            using (editGrid.Suspend())
            {
                Draw(editGrid, PixelState.Off, context.PenSize);
            }
            context.CompleteEdit();
            Aborted(context);
        }
        /// <summary>
        /// Step counter that Aborted and drag end do not reset. Counting from 0, with the inherited
        /// GridDragStarted counting as a step, steps 3, 5, 7 and so on erase and the rest are
        /// skipped.
        /// </summary>
        private int freqInhibitor;
        public override void GridDraggedOver(IToolContext context)
        {
            if (freqInhibitor == 2)
            {
                freqInhibitor = 0;
                points.AddLast(new Tuple<int, int>(context.CursorX, context.CursorY));
                // Each erasing step opens and completes its own edit, so the stroke is committed
                // piece by piece.
                var editGrid = context.BeginEdit();
                using (editGrid.Suspend())
                {
                    Draw(editGrid, PixelState.Off, context.PenSize);
                }
                context.CompleteEdit();

            }
            freqInhibitor++;
        }


        /// <summary>
        /// There is nothing to merge, because erasing already went into the edit grid; only the
        /// stroke list and the preview are cleared.
        /// </summary>
        public override void GridDragEnded(IToolContext context)
        {
            Aborted(context);
        }


    }
}
