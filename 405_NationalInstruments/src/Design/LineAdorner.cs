using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the adorner over a selected line that drags its ends (341's
    // hardware arrows anchor their ends to hardware through it).

    /// <summary>
    /// An adorner with a thumb at each end of a line: dragging one moves that end (snapped to the grid by default), and
    /// the line's model takes the new ends when the drag completes.
    /// </summary>
    public class LineAdorner : Adorner
    {
        private const double ThumbSize = 6;
        private readonly LVLine _line;

        /// <summary>Initializes a new instance of the <see cref="LineAdorner"/> class.</summary>
        /// <param name="adornedElement">The line's view.</param>
        public LineAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            _line = adornedElement as LVLine;
            for (var index = 0; index < 2; index++)
            {
                var thumb = new MoveThumb
                {
                    Shape = new RectangleGeometry(new Rect(0, 0, ThumbSize, ThumbSize)),
                    Fill = Brushes.Black,
                    SoftFill = Brushes.Gray
                };
                thumb.DragDelta += (sender, e) => HandleDragDelta((MoveThumb)sender, new SMPoint((float)e.HorizontalChange, (float)e.VerticalChange));
                thumb.DragCompleted += (sender, e) => HandleDragCompleted((MoveThumb)sender);
                Thumbs.Add(thumb);
                AddVisualChild(thumb);
            }
        }

        /// <summary>Gets the thumbs: the line's start, then its end.</summary>
        public IList<MoveThumb> Thumbs { get; } = new List<MoveThumb>();

        /// <summary>Moves the end of a thumb by a drag.</summary>
        /// <param name="thumb">The thumb.</param>
        /// <param name="delta">The drag since the last move.</param>
        public virtual void HandleDragDelta(MoveThumb thumb, SMPoint delta)
        {
            var index = Thumbs.IndexOf(thumb);
            if (_line == null || index < 0)
            {
                return;
            }
            delta = CalculateSnapSizeDelta(index, delta);
            var point = GetPoint(index);
            point.Offset(delta.X, delta.Y);
            if (index == 0)
            {
                _line.StartPoint = point;
            }
            else
            {
                _line.EndPoint = point;
            }
            InvalidateArrange();
        }

        /// <summary>Gives the line's model the line's ends once a drag completes.</summary>
        /// <param name="thumb">The thumb dragged.</param>
        public virtual void HandleDragCompleted(MoveThumb thumb)
        {
            if (_line == null || !(DesignerNodeHelpers.GetModelForVisual(_line) is LineModel model) || model.TransactionManager == null)
            {
                return;
            }
            using (var transaction = model.TransactionManager.BeginTransaction("Move line end", TransactionPurpose.User))
            {
                model.UpdateArrowGeometry(new SMPoint((float)_line.EndPoint.X, (float)_line.EndPoint.Y), new SMPoint((float)_line.StartPoint.X, (float)_line.StartPoint.Y));
                transaction.Commit();
            }
        }

        /// <summary>Gives the drag that puts a dragged end on the grid.</summary>
        /// <param name="dragPointIndex">The end dragged (0: the start).</param>
        /// <param name="delta">The drag.</param>
        /// <returns>The drag to apply.</returns>
        protected virtual SMPoint CalculateSnapSizeDelta(int dragPointIndex, SMPoint delta)
        {
            var point = GetPoint(dragPointIndex);
            var target = new SMPoint((float)point.X + delta.X, (float)point.Y + delta.Y);
            return new SMPoint(target.X.CoerceToGrid() - (float)point.X, target.Y.CoerceToGrid() - (float)point.Y);
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount => Thumbs.Count;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index) => Thumbs[index];

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            for (var index = 0; index < Thumbs.Count; index++)
            {
                var point = GetPoint(index);
                Thumbs[index].Arrange(new Rect(point.X - ThumbSize / 2, point.Y - ThumbSize / 2, ThumbSize, ThumbSize));
            }
            return finalSize;
        }

        private Point GetPoint(int index)
        {
            return _line == null ? default(Point) : index == 0 ? _line.StartPoint : _line.EndPoint;
        }
    }
}
