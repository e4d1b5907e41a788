using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows.Controls;
using NationalInstruments.Design.Resources;
using NationalInstruments.SourceModel;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Arranges the move thumbs for the poser of unbundle by name or bundle by name,
    /// placing a left thumb near the bottom left of the node.
    /// </summary>
    public class UnbundleBundleWritePoserListViewArrangeMoveThumbStrategy : ArrangeMoveThumbStrategy
    {
        private const double LeftThumbWidth = 7;
        private const double LeftThumbHeight = 8;
        private const double LeftThumbBottomMargin = 2;
        private const double LeftThumbLeftMargin = 3;

        /// <inheritdoc/>
        public override SMSize ArrangeMoveThumbs(ResizeControl resizeControl, SMSize size)
        {
            //Arrange the move thumbs; only the left one stays hit-test visible.
            base.ArrangeMoveThumbs(resizeControl, size);
            // Only the left thumb can be dragged; the right one stays arranged but ignores the
            // mouse.
            resizeControl.LeftThumb.IsHitTestVisible = true;
            resizeControl.RightThumb.IsHitTestVisible = false;

            //Put the left thumb near the bottom of the node.
            SMRect thumbRectangle = new SMRect(new SMPoint(), size);
            // An empty control rect falls back to a rect of the given size at the origin.
            if (resizeControl.Rect != SMRect.EmptySMRect)
            {
                thumbRectangle = resizeControl.Rect;
            }
            SMThickness margin = resizeControl.ResizeAdorner.ResizeControlMargin;
            // Example: Bottom 50 and margin.Bottom 0 give a top of 50 - 8 - 2 = 40, so the 7x8
            // thumb ends 2 units above the bottom, 3 in from the left.
            SMRect leftMoveThumbRect = new SMRect(
                    LeftThumbLeftMargin,
                    thumbRectangle.Bottom - LeftThumbHeight - LeftThumbBottomMargin + margin.Bottom,
                    LeftThumbWidth,
                    LeftThumbHeight);
            resizeControl.LeftThumb.Arrange(leftMoveThumbRect);

            // The requested size is returned unchanged; only the thumb position is adjusted.
            return size;
        }
    }
}
