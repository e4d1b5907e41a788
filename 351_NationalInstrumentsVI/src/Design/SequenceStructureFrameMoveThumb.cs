/*
 * Draws one side or corner of a sequence frame's selection outline, as a thumb that inherits its
 * drag behaviour from MoveThumb. The constructor records the direction and brushes. OnRender asks
 * GetRenderData for nine-grid render data, which builds a path list for the direction once and
 * caches it in _list. GetBrushColor turns the fill and soft fill brushes into invariant color
 * strings and picks one according to HardSelected. OnHardSelectedChanged therefore clears _list
 * and invalidates the visual, so the paths are rebuilt in the other color.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the visual for a resize adorner thumb from a movable adorner that does 
    /// not actually do any resize. 
    /// Used for the sequence frame item, where resize your actually are moving the frame. 
    /// </summary>
    public class SequenceStructureFrameMoveThumb : MoveThumb
    {
        /// <summary>
        /// Cached invariant-culture color strings of Fill and SoftFill, filled on first use by
        /// GetBrushColor and kept afterwards.
        /// </summary>
        private string _fill, _softFill;
        /// <summary>
        /// Path list for the current direction and selection color; null means it must be rebuilt
        /// on the next render.
        /// </summary>
        private Core.NineGridPathList _list;
        private readonly NationalInstruments.SourceModel.ResizeDirections _direction;

        /// <summary>
        /// Edge strokes are 3 units thick; corners occupy a 10 by 10 box, matching the coordinates
        /// in the corner path data.
        /// </summary>
        private const int LineWidth = 3;
        private const int CornerWidth = 10;
        private const int CornerHeight = 10;
        private static readonly string EdgePathData;
        private static readonly string TopLeftPathData;
        private static readonly string TopRightPathData;
        private static readonly string BottomLeftPathData;
        private static readonly string BottomRightPathData;

        static SequenceStructureFrameMoveThumb()
        {
            // Edge is a 3 by 3 square that the nine-grid stretches along the side. Each corner
            // traces an L shape 3 units thick inside the 10 by 10 box; for example the top-left
            // one runs down the left edge to y 10 and along the top edge to x 10.
            EdgePathData = "M0,0 L0,3 L3,3 L3,0 Z";
            TopLeftPathData = "M0,0 L0,10 L3,10 L3,3 L10,3 L10,0 z";
            TopRightPathData = "M0,0 L10,0 L10,10 L7,10 L7,3 L0,3 z";
            BottomLeftPathData = "M0,0 L3,0 L3,7 L10,7 L10,10 L0,10 z";
            BottomRightPathData = "M0,10 L10,10 L10,0 L7,0 L7,7 L0,7 Z";

            // Makes WPF look up the default style keyed by this type rather than the one for
            // MoveThumb.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SequenceStructureFrameMoveThumb),
                new FrameworkPropertyMetadata(typeof(SequenceStructureFrameMoveThumb)));
        }

        /// <param name="direction"><see cref="SourceModel.ResizeDirections">Direction</see> for the <see cref="SequenceStructureFrameAdorner"/>.</param>
        /// <param name="options"><see cref="Design.ResizeAdornerOptions"/> for the <see cref="SequenceStructureFrameAdorner"/>.</param>
        public SequenceStructureFrameMoveThumb(NationalInstruments.SourceModel.ResizeDirections direction, ResizeAdornerOptions options)
        {
            _direction = direction;
            // Brushes are converted to color strings lazily in GetBrushColor, so they must be
            // SolidColorBrush instances by the first render.
            Fill = options.FillBrush;
            SoftFill = options.SoftFillBrush;

            // Corners get a fixed 10 by 10 size; edge directions keep the size given by layout,
            // which GetEdgePathData stretches along.
            switch (direction)
            {
                case NationalInstruments.SourceModel.ResizeDirections.NorthWest:
                case NationalInstruments.SourceModel.ResizeDirections.NorthEast:
                case NationalInstruments.SourceModel.ResizeDirections.SouthWest:
                case NationalInstruments.SourceModel.ResizeDirections.SouthEast:
                    Height = CornerHeight;
                    Width = CornerWidth;
                    break;
            }
        }

        #region Overriden Methods

        /// <inheritdoc/>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Render data comes from the cached list unless OnHardSelectedChanged has cleared it.
            Core.RenderData.Render(this, drawingContext, GetRenderData(), DesiredSize);
        }

        /// <inheritdoc/>
        protected override void OnHardSelectedChanged()
        {
            // Dropping the cached list makes the next render call GetBrushColor again, so the
            // outline switches between the hard and soft color.
            _list = null;
            InvalidateVisual();
        }

        #endregion

        #region Render Data

        private Core.NineGridPathList BuildCornerPathList(string data)
        {
            // The color is baked into the path when it is built, which is why a selection change
            // must discard the list rather than reuse it.
            var path = new Core.NineGridPath { Data = data, Color = GetBrushColor() };

            return new Core.NineGridPathList { Height = CornerHeight, Width = CornerWidth, Paths = { path } };
        }

        private Core.NineGridPathList BuildEdgePathList()
        {
            var path = new Core.NineGridPath { Data = EdgePathData, Color = GetBrushColor() };

            return new Core.NineGridPathList { Height = LineWidth, Width = LineWidth, Paths = { path } };
        }

        private string GetBrushColor()
        {
            if (_fill == null)
            {
                var fillBrush = Fill as SolidColorBrush;
                // Only solid brushes are supported; the verifier rejects any other brush type
                // before its color is read.
                Verifier.VerifyValueIsNotNull(fillBrush, "Fill as SolidColorBrush");
                _fill = fillBrush.Color.ToString(CultureInfo.InvariantCulture);
            }
            if (_softFill == null)
            {
                var softfillBrush = SoftFill as SolidColorBrush;
                Verifier.VerifyValueIsNotNull(softfillBrush, "SoftFill as SolidColorBrush");
                _softFill = softfillBrush.Color.ToString(CultureInfo.InvariantCulture);
            }

            // Soft color while not hard selected, the full fill color otherwise.
            return (!HardSelected) ? _softFill : _fill;
        }

        private Core.RenderData GetEdgePathData(Core.NineGridPathList paths)
        {
            // For North and South the nine-grid is LineWidth wide and takes the thumb's Height,
            // stretched vertically and left aligned; for East and West it takes the thumb's Width
            // and LineWidth height, stretched horizontally and top aligned.
            bool isHorizontalLine = _direction == NationalInstruments.SourceModel.ResizeDirections.North ||
                _direction == NationalInstruments.SourceModel.ResizeDirections.South;

            return new Core.NineGridData(paths)
            {
                Stretch = Stretch.Fill,

                Width = isHorizontalLine ? LineWidth : (float)Width,
                Height = isHorizontalLine ? (float)Height : LineWidth,

                VerticalAlignment = isHorizontalLine ? VerticalAlignment.Stretch : VerticalAlignment.Top,
                HorizontalAlignment = isHorizontalLine ? HorizontalAlignment.Left : HorizontalAlignment.Stretch
            };
        }

        private Core.RenderData GetRenderDataFromList()
        {
            // Expects _list to be built already for this direction; any direction outside the
            // eight named ones yields null render data.
            switch (_direction)
            {
                case NationalInstruments.SourceModel.ResizeDirections.North:
                case NationalInstruments.SourceModel.ResizeDirections.East:
                case NationalInstruments.SourceModel.ResizeDirections.South:
                case NationalInstruments.SourceModel.ResizeDirections.West:
                    return GetEdgePathData(_list);

                case NationalInstruments.SourceModel.ResizeDirections.NorthWest:
                case NationalInstruments.SourceModel.ResizeDirections.NorthEast:
                case NationalInstruments.SourceModel.ResizeDirections.SouthEast:
                case NationalInstruments.SourceModel.ResizeDirections.SouthWest:
                    return new Core.NineGridData(_list);

                default:
                    return null;
            }
        }

        private Core.RenderData GetRenderData()
        {
            // Reuse the cached list until OnHardSelectedChanged clears it.
            if (_list != null)
            {
                return GetRenderDataFromList();
            }

            // Builds the list for the direction; an unmatched direction leaves _list null, so each
            // later render comes back through this switch.
            switch (_direction)
            {
                case NationalInstruments.SourceModel.ResizeDirections.North:
                case NationalInstruments.SourceModel.ResizeDirections.East:
                case NationalInstruments.SourceModel.ResizeDirections.South:
                case NationalInstruments.SourceModel.ResizeDirections.West:
                    _list = BuildEdgePathList();
                    break;

                case NationalInstruments.SourceModel.ResizeDirections.NorthWest:
                    _list = BuildCornerPathList(TopLeftPathData);
                    break;

                case NationalInstruments.SourceModel.ResizeDirections.NorthEast:
                    _list = BuildCornerPathList(TopRightPathData);
                    break;

                case NationalInstruments.SourceModel.ResizeDirections.SouthWest:
                    _list = BuildCornerPathList(BottomLeftPathData);
                    break;

                case NationalInstruments.SourceModel.ResizeDirections.SouthEast:
                    _list = BuildCornerPathList(BottomRightPathData);
                    break;
            }

            return GetRenderDataFromList();
        }
        #endregion
    }
}
