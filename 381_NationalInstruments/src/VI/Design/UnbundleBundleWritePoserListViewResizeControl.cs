/*
 * Builds the resize control for an Unbundle/Bundle by name node shown as a list view. It pairs a
 * thumb factory with the strategy that arranges only a bottom-left move thumb. The factory gives
 * the four edge directions EdgeMoveThumbs and every other direction a plain MoveThumb, and all of
 * them get the brushes from the options.
 */
using System.Windows;
using Export = System.ComponentModel.Composition.ExportAttribute;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A <see cref="ResizeControl"/> for an Unbundle/Bundle by name node that has been expanded to a ListView.
    /// The left and right edge thumbs are transparent.
    /// </summary>
    public class UnbundleBundleWritePoserListViewResizeControl : ResizeControl
    {
        public UnbundleBundleWritePoserListViewResizeControl(ResizeAdornerOptions options)
            : base(options, BuildListViewResizeThumb, new UnbundleBundleWritePoserListViewArrangeMoveThumbStrategy())
        {
        }

        private static MoveThumb BuildListViewResizeThumb(
            ResizeDirections thumbDirection,
            ResizeAdornerOptions options)
        {
            MoveThumb thumb;
            if (thumbDirection == ResizeDirections.Left || thumbDirection == ResizeDirections.Right ||
                thumbDirection == ResizeDirections.Top || thumbDirection == ResizeDirections.Bottom)
            {
                thumb = new EdgeMoveThumb();
                if (thumbDirection == ResizeDirections.Left || thumbDirection == ResizeDirections.Right)
                {
                    // Zero opacity hides the left and right edge thumbs, while the top and bottom
                    // edges stay visible.
                    thumb.Opacity = 0;
                }
            }
            else
            {
                thumb = new MoveThumb();
            }

            thumb.Fill = options.FillBrush;
            thumb.SoftFill = options.SoftFillBrush;
            return thumb;
        }
    }
}
