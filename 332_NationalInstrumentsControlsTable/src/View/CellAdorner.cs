/*
 * An adorner that draws over table cells from pointer state that the owner passes in. The owner
 * calls OnMouseMove, OnMouseDown and OnMouseUp, and derived adorners read Cell, MousePoint and
 * IsMouseDown when they render.
 */
namespace NationalInstruments.Controls.Tables.View
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    public class CellAdorner : Adorner
    {
        public CellAdorner(IScalableConfigurationTable table, UIElement adornedElement)
            : base(adornedElement)
        {
            this.Table = table;
            // The adorner takes no hit tests, so pointer input reaches the elements beneath it.
            this.IsHitTestVisible = false;
        }

        public IScalableConfigurationTable Table { get; private set; }

        public ICell? Cell { get; private set; }

        protected Point MousePoint { get; private set; }

        protected bool IsMouseDown { get; private set; }

        public virtual void OnMouseMove(ICell? cell, Point mousePoint)
        {
            this.Cell = cell;
            this.MousePoint = mousePoint;
            // Each move invalidates the visual, so the adorner redraws for the new cell and point.
            this.InvalidateVisual();
        }

        public virtual bool OnMouseDown()
        {
            this.IsMouseDown = true;
            // The base version only records the pressed state and returns false.
            return false;
        }

        public virtual bool OnMouseUp()
        {
            this.IsMouseDown = false;
            return false;
        }

        internal void RenderTest(DrawingContext drawingContext)
        {
            // Lets internal callers run the protected OnRender against a DrawingContext they
            // supply.
            this.OnRender(drawingContext);
        }
    }
}
