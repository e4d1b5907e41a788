/*
 * Carries the geometry for drawing one linear numeric pointer: two edge paths, the fill and
 * background rectangles, the edge bounds, the overall bounds and the value being shown. The object
 * only stores and returns values and computes nothing. Everything is fixed at construction except
 * the two background rectangles, which have setters.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NationalInstruments.UI.Internal
{    
    internal class LinearNumericPointerDrawArgs
    {
        /// <summary>
        /// Single-background form that forwards to the full constructor with Rectangle.Empty as the
        /// second background area, so FillBackArea2 starts as an empty RectangleF unless a setter
        /// changes it later.
        /// </summary>
        public LinearNumericPointerDrawArgs(GraphicsPath leftOrTopPath, GraphicsPath rightOrBottomPath, Rectangle actualFillAreaBounds,
            RectangleF fillBackArea, RectangleF fillArea, Rectangle leftOrTopEdgeBounds,
            Rectangle rightOrBottomEdgeBounds, RectangleF pointerFillBounds, Rectangle bounds, double value) : this(leftOrTopPath, rightOrBottomPath, 
            actualFillAreaBounds, fillBackArea, Rectangle.Empty, fillArea, leftOrTopEdgeBounds, rightOrBottomEdgeBounds, bounds, value) { }

        /// <summary>
        /// Stores each argument as given, with no validation. The GraphicsPath arguments are kept
        /// as references, so this object shares them with the caller and never disposes them.
        /// </summary>
        public LinearNumericPointerDrawArgs(GraphicsPath leftOrTopPath, GraphicsPath rightOrBottomPath, Rectangle actualFillAreaBounds, 
            RectangleF fillBackArea1, RectangleF fillBackArea2, RectangleF fillArea, Rectangle leftOrTopEdgeBounds, 
            Rectangle rightOrBottomEdgeBounds, Rectangle bounds, double value)
        {
            this.leftOrTopPath = leftOrTopPath;
            this.rightOrBottomPath = rightOrBottomPath;
            this.actualFillAreaBounds = actualFillAreaBounds;
            this.fillBackArea = fillBackArea1;
            this.fillBackArea2 = fillBackArea2;
            this.fillArea = fillArea;
            this.leftOrTopEdgeBounds = leftOrTopEdgeBounds;
            this.rightOrBottomEdgeBounds = rightOrBottomEdgeBounds;
            this.bounds = bounds;
            this.value = value;
        }

        public GraphicsPath LeftOrTopPath
        {
            get { return leftOrTopPath; }
        }

        public GraphicsPath RightOrBottomPath
        {
            get { return rightOrBottomPath; }
        }

        public Rectangle ActualFillAreaBounds
        {
            get { return actualFillAreaBounds; }
        }

        /// <summary>
        /// Draw code can replace this rectangle after construction, for example to shrink the
        /// background once the fill is known.
        /// </summary>
        public RectangleF FillBackArea
        {
            get { return fillBackArea; }
            set { fillBackArea = value; }
        }

        /// <summary>
        /// Second background region; it is empty when the single-background constructor was used.
        /// </summary>
        public RectangleF FillBackArea2
        {
            get { return fillBackArea2; }
            set { fillBackArea2 = value; }
        }

        public RectangleF FillArea
        {
            get { return fillArea; }
        }

        public Rectangle LeftOrTopEdgeBounds
        {
            get { return leftOrTopEdgeBounds; }
        }

        public Rectangle RightOrBottomEdgeBounds
        {
            get { return rightOrBottomEdgeBounds; }
        }

        public Rectangle Bounds
        {
            get { return bounds; }
        }

        public double Value
        {
            get { return value; }
        }

        private GraphicsPath leftOrTopPath;
        private GraphicsPath rightOrBottomPath;
        private Rectangle actualFillAreaBounds;
        private RectangleF fillBackArea;
        private RectangleF fillBackArea2;
        private RectangleF fillArea;
        private Rectangle leftOrTopEdgeBounds;
        private Rectangle rightOrBottomEdgeBounds;
        private double value;
        private Rectangle bounds;
    }
}
