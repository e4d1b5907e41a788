using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A class to resize the frames that make up the Event and Stacked Sequence structures.
    /// </summary>
    /// <typeparam name="T">The type of frame.</typeparam>
    public class MultiFrameStructureResizeHelper<T> : ResizeAdornerHelper where T : FrameworkElement, INestedDiagramFrame
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MultiFrameStructureResizeHelper(DesignerEditControlViewModel designer, IViewElementViewModel item, T frame)
            : base(designer, item)
        {
            Frame = frame;
        }

        /// <summary>
        /// Gets or sets the frame to the structure this class manages.
        /// </summary>
        public T Frame { get; set; }

        /// <summary>
        /// Returns the current rect of the shape.
        /// </summary>
        /// <returns>The current rectangle as represented by a SMRect.</returns>
        public override SMRect GetCurrentRect()
        {
            // The structure's bounds, not the frame diagram's bounds, are what the resize is
            // measured against.
            return Frame.Diagram.Structure.Bounds;
        }

        /// <summary>
        /// Sets the new rect of the frame.
        /// </summary>
        /// <param name="newRect"></param>
        public override void SetNewRect(SMRect newRect)
        {
            // The diagram follows the structure: it is moved by the same offset and grown or
            // shrunk by the same amounts.
            Rect currentRect = GetCurrentRect();
            Rect diagramBounds = Frame.Diagram.Bounds;
            Rect nextBounds = CalculateNewDiagramBounds(currentRect, newRect, diagramBounds);
            Frame.SetNewRect(nextBounds);
        }

        /// <summary>
        /// Calculates the new rectangle for the diagram, given the current diagram rect and the new structure rectangle.
        /// </summary>
        /// <param name="currentRect">The current structure rectangle.</param>
        /// <param name="newRect">The new structure rectangle.</param>
        /// <param name="diagramBounds">The current diagram rectangle.</param>
        /// <returns>The new diagram rectangle</returns>
        private Rect CalculateNewDiagramBounds(Rect currentRect, Rect newRect, Rect diagramBounds)
        {
            diagramBounds.X += (newRect.X - currentRect.X);
            diagramBounds.Y += (newRect.Y - currentRect.Y);
            var deltaWidth = newRect.Width - currentRect.Width;
            // Width is clamped at zero, since System.Windows.Rect rejects a negative width. When
            // the left edge moved right, the collapsed diagram sits at its former right edge.
            // Example: structure X goes from 0 to 30 and width from 100 to 70, with the diagram at
            // X 10 and width 20. The diagram shifts to X 40, then moves by 20 − 30 back to 30,
            // with width 0.
            if (deltaWidth < 0 && diagramBounds.Width + deltaWidth < 0)
            {
                if (diagramBounds.Width > 0 && newRect.X > currentRect.X)
                {
                    diagramBounds.X += diagramBounds.Width + deltaWidth;
                }
                diagramBounds.Width = 0;
            }
            else
            {
                diagramBounds.Width += deltaWidth;
            }
            var deltaHeight = newRect.Height - currentRect.Height;
            // Height follows the same rule, using Y and the top edge.
            if (deltaHeight < 0 && diagramBounds.Height + deltaHeight < 0)
            {
                if (diagramBounds.Height > 0 && newRect.Y > currentRect.Y)
                {
                    diagramBounds.Y += diagramBounds.Height + deltaHeight;
                }
                diagramBounds.Height = 0;
            }
            else
            {
                diagramBounds.Height += deltaHeight;
            }
            return diagramBounds;
        }
    }
}
