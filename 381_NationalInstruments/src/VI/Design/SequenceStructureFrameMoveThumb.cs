/*
 * Draws one segment of a sequence frame's selection outline as nine-grid paths. The four corner
 * thumbs are 10x10 L shapes, and the four edge thumbs are 3x3 squares stretched along their edge.
 * The path list is built on the first render and kept in _list. A change in hard selection clears
 * it, so the next render rebuilds it in the other color. The hard and soft colors are read from
 * Fill and SoftFill once and then cached as strings.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A move thumb for sequence frames.  Draws a gray line (soft selected) or blue line (hard selected)
    /// around the outside of the structure.
    /// </summary>
    public class SequenceStructureFrameMoveThumb : MoveThumb
    {
        /// <summary>
        /// Matches the 3x3 edge square and the 3-unit thickness of the corner arms.
        /// </summary>
        private const int LineWidth = 3;
        private static readonly string EdgePathData;

        private const int CornerWidth = 10;
        private const int CornerHeight = 10;
        private static readonly string TopLeftPathData;
        private static readonly string TopRightPathData;
        private static readonly string BottomLeftPathData;
        private static readonly string BottomRightPathData;
        static SequenceStructureFrameMoveThumb()
        {
            // This unit square is stretched by GetEdgePathData to span the full edge length.
            EdgePathData = "M0,0 L0,3 L3,3 L3,0 Z".NotLocalized();

            // Each corner is an L three units thick inside a 10x10 box, with its arms along the
            // two edges that meet there. TopLeft has a vertical arm at x 0–3 and a horizontal arm
            // at y 0–3.
            TopLeftPathData = "M0,0 L0,10 L3,10 L3,3 L10,3 L10,0 z".NotLocalized();
            TopRightPathData = "M0,0 L10,0 L10,10 L7,10 L7,3 L0,3 z".NotLocalized();
            BottomLeftPathData = "M0,0 L3,0 L3,7 L10,7 L10,10 L0,10 z".NotLocalized();
            BottomRightPathData = "M0,10 L10,10 L10,0 L7,0 L7,7 L0,7 Z".NotLocalized();

            // Overriding the default style key makes WPF look up a style for this type rather than
            // the one for MoveThumb.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SequenceStructureFrameMoveThumb),
                                                                        new FrameworkPropertyMetadata(
                                                                        typeof(SequenceStructureFrameMoveThumb)));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="direction">Move direction</param>
        /// <param name="options">Resize options</param>
        public SequenceStructureFrameMoveThumb(ResizeDirections direction, ResizeAdornerOptions options)
        {
            _direction = direction;

            // Both brushes must be SolidColorBrush instances, because GetBrushColor verifies the
            // cast before reading the color.
            Fill = options.FillBrush;
            SoftFill = options.SoftFillBrush;

            // Only the corners get a fixed 10x10 size. Edge thumbs keep the sizes that
            // SequenceStructureFrameResizeControl assigns when it measures them.
            switch (direction)
            {
                case ResizeDirections.TopLeft:
                case ResizeDirections.BottomRight:
                case ResizeDirections.TopRight:
                case ResizeDirections.BottomLeft:
                    Height = CornerHeight;
                    Width = CornerWidth;
                    break;
            }
        }

        #region Overrides of UIElement

        /// <summary>
        /// See <see cref="UIElement.OnRender"/>.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element. This
        /// context is provided to the layout system.
        /// </param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // GetRenderData reuses the cached path list or builds it on first use.
            RenderData.Render(this, drawingContext, GetRenderData(), DesiredSize);
        }
        #endregion

        #region Overrides of SelectablePrimitive

        /// <summary>
        /// Invalidates the list and visual since the color has changed.
        /// </summary>
        protected override void OnHardSelectedChanged()
        {
            //Need to invalidate the list and the visual
            _list = null;
            // The color is baked into the paths when the list is built, so dropping the list is
            // what makes the next render use the new color.
            InvalidateVisual();
        }

        #endregion
        /// <summary>
        /// The 10x10 list bounds match the coordinate space of the corner path strings.
        /// </summary>
        private NineGridPathList BuildCornerPathList(string data)
        {
            NineGridPath path = new NineGridPath
            {
                Data = data,
                Color = GetBrushColor()
            };

            NineGridPathList list = new NineGridPathList();
            list.Height = CornerHeight;
            list.Width = CornerWidth;
            list.Paths.Add(path);

            return list;
        }
        /// <summary>
        /// The list is 3x3 to match EdgePathData, and GetEdgePathData stretches it to the thumb's
        /// length.
        /// </summary>
        private NineGridPathList BuildEdgePathList()
        {
            NineGridPath path = new NineGridPath
            {
                Data = EdgePathData,
                Color = GetBrushColor()
            };

            NineGridPathList list = new NineGridPathList();
            list.Height = LineWidth;
            list.Width = LineWidth;
            list.Paths.Add(path);

            return list;
        }
        /// <summary>
        /// Converts each brush color to an invariant-culture string only on the first call. Later
        /// calls return the cached string for the current selection state.
        /// </summary>
        private string GetBrushColor()
        {
            if (_fill == null)
            {
                SolidColorBrush fillBrush = Fill as SolidColorBrush;
                Verifier.VerifyValueIsNotNull(fillBrush, "Fill as SolidColorBrush");
                _fill = fillBrush.Color.ToString(CultureInfo.InvariantCulture);
            }

            if (_softFill == null)
            {
                var softFillBrush = SoftFill as SolidColorBrush;
                Verifier.VerifyValueIsNotNull(softFillBrush, "SoftFill as SolidColorBrush");
                _softFill = softFillBrush.Color.ToString(CultureInfo.InvariantCulture);
            }

            return HardSelected ? _fill : _softFill;
        }

        private RenderData GetEdgePathData(NineGridPathList paths)
        {
            // Left and Right edges are vertical strips with a fixed width of 3 and the thumb's
            // height. Top and Bottom swap these, so a Top thumb 200 wide becomes a 200x3 strip
            // aligned to the top.
            bool isVertical = _direction == ResizeDirections.Left || _direction == ResizeDirections.Right;

            return new NineGridData(paths)
            {
                Stretch = Stretch.Fill,
                Width = isVertical ? LineWidth : (float)Width,
                Height = isVertical ? (float)Height : LineWidth,
                VerticalAlignment = isVertical ? VerticalAlignment.Stretch : VerticalAlignment.Top,
                HorizontalAlignment = isVertical ? HorizontalAlignment.Left : HorizontalAlignment.Stretch
            };
        }
        /// <summary>
        /// Expects _list to be set already. Corners use the list at its natural 10x10 size, and any
        /// other direction yields null render data.
        /// </summary>
        private RenderData GetRenderDataFromList()
        {
            switch (_direction)
            {
                case ResizeDirections.Top:
                case ResizeDirections.Left:
                case ResizeDirections.Right:
                case ResizeDirections.Bottom:
                    return GetEdgePathData(_list);
                case ResizeDirections.TopRight:
                case ResizeDirections.BottomLeft:
                case ResizeDirections.BottomRight:
                case ResizeDirections.TopLeft:
                    return new NineGridData(_list);
                default:
                    return null;
            }
        }
        private RenderData GetRenderData()
        {
            //If we have a path list we use it to create the appropriate render data
            if (_list != null)
            {
                return GetRenderDataFromList();
            }

            // A direction that matches none of these cases leaves _list null, so the list is built
            // again on each render and null render data is returned.
            switch (_direction)
            {
                case ResizeDirections.Top:
                case ResizeDirections.Left:
                case ResizeDirections.Right:
                case ResizeDirections.Bottom:
                    _list = BuildEdgePathList();
                    break;
                //Top and bottom corners
                case ResizeDirections.TopLeft:
                    _list = BuildCornerPathList(TopLeftPathData);
                    break;
                case ResizeDirections.TopRight:
                    _list = BuildCornerPathList(TopRightPathData);
                    break;
                case ResizeDirections.BottomLeft:
                    _list = BuildCornerPathList(BottomLeftPathData);
                    break;
                case ResizeDirections.BottomRight:
                    _list = BuildCornerPathList(BottomRightPathData);
                    break;
            }

            return GetRenderDataFromList();
        }

        private readonly ResizeDirections _direction;
        private string _fill;
        private string _softFill;
        private NineGridPathList _list;
    }
}
