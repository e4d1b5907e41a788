/*
 * Arranges the move thumbs for a resize control. After the base arrangement, only the left thumb
 * stays hit-testable, and it is placed as a small thumb near the bottom-left.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    public class UnbundleBundleWritePoserListViewArrangeMoveThumbStrategy : ArrangeMoveThumbStrategy
    {
        const double LeftThumbWidth = 7;
        const double LeftThumbHeight = 8;
        const double LeftThumbBottomMargin = 2;
        const double LeftThumbLeftMargin = 3;

        public override SMSize ArrangeMoveThumbs(ResizeControl resizeControl, NationalInstruments.Core.SMSize size)
        {
            base.ArrangeMoveThumbs(resizeControl, size);

            resizeControl.LeftThumb.IsHitTestVisible = true;
            resizeControl.RightThumb.IsHitTestVisible = false;

            SMRect rect = new SMRect(new SMPoint(), size);
            // Falls back to a rectangle at the origin with the given size when the control's rect
            // is empty.
            if (resizeControl.Rect != SMRect.EmptySMRect)
            {
                rect = resizeControl.Rect;
            }
            SMThickness margin = resizeControl.ResizeAdorner.ResizeControlMargin;
                       
            // The x position is always 3, ignoring the rect's left edge. The y position is the
            // bottom minus 8 minus 2 plus the bottom margin, so a bottom of 50 with margin 4 gives
            // 44, for a 7 by 8 thumb.
            SMRect newLeftThumbRect = new SMRect(LeftThumbLeftMargin, rect.Bottom - LeftThumbHeight - LeftThumbBottomMargin + margin.Bottom, LeftThumbWidth, LeftThumbHeight);
            
            //Arrange Each Thumb
            resizeControl.LeftThumb.Arrange(newLeftThumbRect);      

            // Final arranged size
            return size;
        }
    }
}
