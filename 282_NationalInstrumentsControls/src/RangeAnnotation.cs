/*
 * Draws a rectangular graph annotation that highlights a horizontal and a vertical data range.
 * Each range comes from a dependency property or, when that property is null, defaults to the full
 * extent of its axis. The data ranges are kept in _actualHorizontalRange and _actualVerticalRange,
 * and GetRelativeRange maps them through the axis data mapper into clipped 0..1 relative ranges.
 * The target rectangle, its relative center and the arrow head bounds are all derived from those
 * relative ranges. UpdateRelativeTargetCenter is the shared recompute step: it runs after parent
 * registration, range property changes, axis data mapper changes and completed scale collection
 * changes. Dragging the target shifts both data ranges by the data-unit distance moved, while
 * dragging the label only changes its offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A annotation which point to an area on the graph.
    /// </summary>
    public class RangeAnnotation : Annotation
    {
        /// <summary>
        /// A relative interval to show the boundaries of the affected area.
        /// </summary>
        private static readonly Range<double> RelativeRangeLimit = new Range<double>(0d, 1d);

        /// <summary>
        /// The default vertical relative range.
        /// </summary>
        private static readonly Range<double> DefaultVerticalRelativeRange = new Range<double>(0.0, 1.0);

        /// <summary>
        /// The default horizontal relative range.
        /// </summary>
        private static readonly Range<double> DefaultHorizontalRelativeRange = new Range<double>(0.0, 1.0);

        /// <summary>
        /// The default range maker.
        /// </summary>
        private static readonly IGenericMaker<Func<IDataMapper, Range<double>, IRange>> GetDefaultRangeMaker = new DataTypeOpsService<Func<IDataMapper, Range<double>, IRange>>(
                        _ => null,
                        () => new Func<IDataMapper, Range<double>, IRange>((mapper, relativeRange) => GetDefaultRange<double>((IDataMapper<double>)mapper, relativeRange)),
                        () => new Func<IDataMapper, Range<double>, IRange>((mapper, relativeRange) => GetDefaultRange<int>((IDataMapper<int>)mapper, relativeRange)),
                        () => new Func<IDataMapper, Range<double>, IRange>((mapper, relativeRange) => GetDefaultRange<float>((IDataMapper<float>)mapper, relativeRange)));

        /// <summary>
        /// The shift range maker
        /// </summary>
        private static readonly IGenericMaker<Func<IDataMapper, IRange, double, double, IRange>> ShiftRangeMaker = new DataTypeOpsService<Func<IDataMapper, IRange, double, double, IRange>>(
            _ => null,
            () => new Func<IDataMapper, IRange, double, double, IRange>((mapper, range, oldPosition, newPosition) => ShiftRange<double, double, DoubleDescriptor>((IDataMapper<double>)mapper, (Range<double>)range, oldPosition, newPosition)),
            () => new Func<IDataMapper, IRange, double, double, IRange>((mapper, range, oldPosition, newPosition) => ShiftRange<int, int, Int32Descriptor>((IDataMapper<int>)mapper, (Range<int>)range, oldPosition, newPosition)),
            () => new Func<IDataMapper, IRange, double, double, IRange>((mapper, range, oldPosition, newPosition) => ShiftRange<float, float, SingleDescriptor>((IDataMapper<float>)mapper, (Range<float>)range, oldPosition, newPosition)),
            () => new Func<IDataMapper, IRange, double, double, IRange>((mapper, range, oldPosition, newPosition) => ShiftRange<sbyte, sbyte, SByteDescriptor>((IDataMapper<sbyte>)mapper, (Range<sbyte>)range, oldPosition, newPosition)),
            () => new Func<IDataMapper, IRange, double, double, IRange>((mapper, range, oldPosition, newPosition) => ShiftRange<long, long, Int64Descriptor>((IDataMapper<long>)mapper, (Range<long>)range, oldPosition, newPosition)),
            () => new Func<IDataMapper, IRange, double, double, IRange>((mapper, range, oldPosition, newPosition) => ShiftRange<short, short, Int16Descriptor>((IDataMapper<short>)mapper, (Range<short>)range, oldPosition, newPosition)),
            () => new Func<IDataMapper, IRange, double, double, IRange>((mapper, range, oldPosition, newPosition) => ShiftRange<uint, uint, UInt32Descriptor>((IDataMapper<uint>)mapper, (Range<uint>)range, oldPosition, newPosition)),
            () => new Func<IDataMapper, IRange, double, double, IRange>((mapper, range, oldPosition, newPosition) => ShiftRange<ulong, ulong, UInt64Descriptor>((IDataMapper<ulong>)mapper, (Range<ulong>)range, oldPosition, newPosition)),
            () => new Func<IDataMapper, IRange, double, double, IRange>((mapper, range, oldPosition, newPosition) => ShiftRange<ushort, ushort, UInt16Descriptor>((IDataMapper<ushort>)mapper, (Range<ushort>)range, oldPosition, newPosition)));

        /// <summary>
        /// The actual horizontal range.
        /// </summary>
        private IRange _actualHorizontalRange;

        /// <summary>
        /// The actual vertical range.
        /// </summary>
        private IRange _actualVerticalRange;

        /// <summary>
        /// <see cref="AlignmentArgs"/> for alignment of the arrow head.
        /// </summary>
        private AlignmentArgs _arrowHeadAlignmentArgs;

        /// <summary>
        /// <see cref="RenderTargetOptionsCreator"/> for mouse target properties.
        /// </summary>
        private static readonly RenderTargetOptionsCreator MouseTargetOptionsCreator = new RenderTargetOptionsCreator();

        /// <summary>
        /// <see cref="RenderTargetOptionsCreator"/> for display target properties.
        /// </summary>
        private static readonly RenderTargetOptionsCreator DisplayTargetOptionsCreator = new RenderTargetOptionsCreator();

        /// <summary/>
        public static readonly DependencyProperty HorizontalRangeProperty;

        /// <summary/>
        public static readonly DependencyProperty VerticalRangeProperty;

        /// <summary/>
        public static readonly DependencyProperty ArrowHeadAlignmentProperty;

        /// <summary>
        /// Backing fields for the lazily built private properties at the end of the class; a null
        /// value means the property is built again on its next read.
        /// </summary>
        private IScale _privateBackingFieldForProperty_ActualHorizontalAxis;
        private IScale _privateBackingFieldForProperty_ActualVerticalAxis;
        private RenderTargetOptions _privateBackingFieldForProperty_DisplayTargetOptions;
        private RenderTargetOptions _privateBackingFieldForProperty_MouseTargetOptions;
        private IWeakEventListener<IDataMapper> _privateBackingFieldForProperty_AxisDataMapperChangedListener;

        /// <summary>
        /// Set during a target drag so that UpdateRelativeTargetCenter skips its own invalidation
        /// and OnDragMoveCore raises a single one at the end.
        /// </summary>
        private readonly ScopedFlag _delayInvalidate = new ScopedFlag("Delay RangeAnnotation position change invalidation");
        /// <summary>
        /// Center of the highlighted rectangle in relative 0..1 graph coordinates; it starts at the
        /// middle of the plot and is what GetTargetRelativePosition returns.
        /// </summary>
        private Point _relativeTargetCenter = new Point(0.5, 0.5);
        /// <summary>
        /// Relative position reached by the previous drag step; it holds the invalid point whenever
        /// no target drag is in progress.
        /// </summary>
        private Point _dragReferencePoint = MathUtility.InvalidPoint;

#region constructors and members
        /// <summary/>
        public RangeAnnotation()
        {
            // Until a parent is registered there is no axis to map through, so the actual ranges
            // hold the 0..1 relative defaults; OnParentRegistered replaces them with ranges in
            // data units.
            _actualHorizontalRange = DefaultHorizontalRelativeRange;
            _actualVerticalRange = DefaultVerticalRelativeRange;
            // Starts with empty context bounds; because Rect.Empty has a size that no render
            // target has, the first DrawTarget recomputes them.
            _arrowHeadAlignmentArgs = new AlignmentArgs(0, 0, default(Point), Rect.Empty, DefaultArrowHeadSize);
        }

        /// <summary/>
        protected override Point GetTargetRelativePosition()
        {
            // This value is recomputed by UpdateRelativeTargetCenter whenever the ranges, the axes
            // or their mappings change.
            return _relativeTargetCenter;
        }

        /// <summary/>
        protected override Point GetArrowHeadRelativePosition()
        {
            // ArrowHeadAlignment positions the arrow head using the range bounds and reference
            // point stored in the args. Adding half the item size gives the middle of the arrow
            // head box in screen units, which is then converted to relative coordinates.
            Point position = ArrowHeadAlignment.AdjustPosition(_arrowHeadAlignmentArgs);
            position.X += _arrowHeadAlignmentArgs.ItemSize.Width / 2;
            position.Y += _arrowHeadAlignmentArgs.ItemSize.Height / 2;
            return GraphParent.ScreenToRelative(position);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
        /// <summary/>
        protected override void RenderLegendCore(LegendRenderArgs args)
        {
            // The four x,y pairs trace a square over the middle half of the legend swatch in each
            // direction. The display options mark the shape as closed, and both buffers are
            // disposed after drawing.
            using (var x = new double[] { 0.25, 0.25, 0.75, 0.75 }.ToBuffer())
            using (var y = new double[] { 0.25, 0.75, 0.75, 0.25 }.ToBuffer())
            {
                args.RenderTarget.DrawArea(DisplayTargetOptions, x, y);
            }
        }

        /// <summary/>
        protected override void DrawTarget(IRenderTarget renderTarget, bool interactive)
        {
            // The context bounds are the range rectangle in screen units, so they are refreshed
            // whenever their size differs from the target's size. This covers the first draw with
            // empty bounds and every resize; when the range covers less than the whole target, the
            // sizes differ and the bounds are recomputed on each draw.
            if (_arrowHeadAlignmentArgs.ContextBounds.Size != renderTarget.Size)
            {
                AdjustArrowHeadContextBounds();
            }

            // Interactive drawing uses the mouse options, which carry the cursor and the mouse
            // callbacks. Normal drawing uses the fill and stroke options, which are not hit-test
            // visible.
            DrawTargetCore(renderTarget, interactive ? MouseTargetOptions : DisplayTargetOptions);
        }

        /// <summary/>
        protected override void OnDragMoveCore(Point updatedAnnotationRelativePosition, object context)
        {
            // A context that is not an AnnotationDraggableParts value becomes null here and is
            // handled as a label drag.
            if (context as AnnotationDraggableParts? == AnnotationDraggableParts.Target)
            {
                // On the first move of a target drag, the reference starts at the current center,
                // so the first shift is measured from where the rectangle already sits.
                if (double.IsNaN(_dragReferencePoint.X))
                {
                    _dragReferencePoint = _relativeTargetCenter;
                }

                // This uses the center from before the shift; UpdateRelativeTargetCenter below
                // sets the label reference point again from the shifted center.
                UpdateLabelReferencePoint(GraphParent.RelativeToScreen(_relativeTargetCenter));
                // Each step shifts by the distance moved since the previous step, not since the
                // drag began. For example, on a linear axis a drag from 0.5 to 0.6 and then to
                // 0.65 shifts by the data equivalent of 0.1 and then of 0.05.
                _actualHorizontalRange = ShiftRange(ActualHorizontalAxis, _actualHorizontalRange, _dragReferencePoint.X, updatedAnnotationRelativePosition.X);
                _actualVerticalRange = ShiftRange(ActualVerticalAxis, _actualVerticalRange, _dragReferencePoint.Y, updatedAnnotationRelativePosition.Y);
                // The flag suppresses the invalidation inside UpdateRelativeTargetCenter, so the
                // single PositionalChange below covers both the range shift and the recentering.
                using (_delayInvalidate.SetFlag())
                {
                    UpdateRelativeTargetCenter();
                }

                // Stores the position reached so that the next step measures only the new
                // movement.
                _dragReferencePoint = updatedAnnotationRelativePosition;
            }
            else
            {
                // For a label drag only the offset changes: it becomes the new screen position
                // minus the label's current screen center. The ranges and the target center stay
                // as they are.
                var center = GetLabelScreenCenter();
                var newPosition = GraphParent.RelativeToScreen(updatedAnnotationRelativePosition);
                UpdateLabelOffset(newPosition.X - center.X, newPosition.Y - center.Y);
            }

            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        /// <summary/>
        protected override void OnTargetDragCompleteCore()
        {
            // Marks that no target drag is in progress, so the next drag seeds its reference point
            // from the current center again.
            _dragReferencePoint = MathUtility.InvalidPoint;
        }

        /// <summary/>
        protected override void OnParentRegistered()
        {
            // Clearing the cached axes makes the next read resolve them against the new parent.
            // This has to come before the range defaults below, because their GetDefaultRange
            // calls read the axes.
            ActualHorizontalAxis = null;
            ActualVerticalAxis = null;

            // A null range property means the full axis, found by inverse mapping relative 0 and 1
            // through the axis data mapper. A range property that is set is used as given, in data
            // units.
            _actualVerticalRange = VerticalRange ?? GetDefaultRange(ActualVerticalAxis, DefaultVerticalRelativeRange);
            _actualHorizontalRange = HorizontalRange ?? GetDefaultRange(ActualHorizontalAxis, DefaultHorizontalRelativeRange);

            // Scale collection changes can remove or replace the axes cached here, so the
            // annotation listens until OnParentUnregistered detaches the handler.
            GraphParent.AllScales.CollectionChanging += OnAxesCollectionChanging;
            UpdateRelativeTargetCenter();
        }

        /// <summary/>
        protected override void OnParentUnregistered(IQueryableGraph oldParent)
        {
            // Uses the old parent's collection, because this handler was attached to that graph's
            // scales in OnParentRegistered.
            oldParent.AllScales.CollectionChanging -= OnAxesCollectionChanging;
            // Clearing the cached axes means the next read resolves them from whatever parent is
            // registered at that time.
            ActualHorizontalAxis = null;
            ActualVerticalAxis = null;
        }

        /// <summary/>
        protected override void OnHorizontalAxisChanged(IScale oldValue, IScale newValue)
        {
            // An explicitly set axis replaces the cached one, and the setter moves the data mapper
            // listener to the new axis. The data ranges keep their data values.
            base.OnHorizontalAxisChanged(oldValue, newValue);
            ActualHorizontalAxis = newValue;
        }

        /// <summary/>
        protected override void OnVerticalAxisChanged(IScale oldValue, IScale newValue)
        {
            // As in the horizontal case, the cached vertical axis follows the explicit axis, and
            // its setter moves the data mapper listener.
            base.OnVerticalAxisChanged(oldValue, newValue);
            ActualVerticalAxis = newValue;
        }

        /// <summary/>
        protected override void OnArrowHeadSizeChanged(Size oldValue, Size newValue)
        {
            // Passes only the new size, in the same way that AdjustArrowHeadContextBounds passes
            // only the reference point and the bounds. The args are updated before the base
            // handler runs.
            _arrowHeadAlignmentArgs = _arrowHeadAlignmentArgs.Change(null, null, null, null, newValue);
            base.OnArrowHeadSizeChanged(oldValue, newValue);
        }

        /// <summary>
        /// Gets the default <see cref="IRange"/>.
        /// </summary>
        /// <param name="scale"><see cref="IScale"/>.</param>
        /// <param name="relativeRange">A relative <see cref="Range{T}"/>.</param>
        /// <returns><see cref="IRange"/> for <paramref name="scale"/>.</returns>
        private IRange GetDefaultRange(IScale scale, Range<double> relativeRange)
        {
            // The mapper's data type selects a typed delegate, which casts the mapper back to
            // IDataMapper of that type. Only double, int and float have default-range delegates
            // here.
            var dataMapper = scale.GetDataMapper(GraphParent);
            return GetDefaultRangeMaker.Make(dataMapper.DataType)(dataMapper, relativeRange);
        }

        /// <summary>
        /// Shift <paramref name="range"/> by <paramref name="oldRelativePosition"/> -<paramref name="newRelativePosition"/> offset.
        /// </summary>
        /// <param name="scale"><see cref="IScale"/>.</param>
        /// <param name="range"><see cref="IRange"/> to shift.</param>
        /// <param name="oldRelativePosition">Old relative position.</param>
        /// <param name="newRelativePosition">New relative position.</param>
        /// <returns>Shifted <see cref="IRange"/>.</returns>
        private IRange ShiftRange(IScale scale, IRange range, double oldRelativePosition, double newRelativePosition)
        {
            // Uses the same dispatch as GetDefaultRange, but ShiftRangeMaker has delegates for
            // nine numeric types. Each delegate casts the range to Range of the axis data type, so
            // the stored range has to use that type.
            var dataMapper = scale.GetDataMapper(GraphParent);
            return ShiftRangeMaker.Make(dataMapper.DataType)(dataMapper, range, oldRelativePosition, newRelativePosition);
        }

        /// <summary>
        /// Get standard <see cref="Range{T}"/>.
        /// </summary>
        /// <typeparam name="TData">Type of <see cref="Range{T}"/> component.</typeparam>
        /// <param name="dataMapper"><see cref="IDataMapper{T}"/>.</param>
        /// <param name="relativeRange">A relative <see cref="Range{T}"/>.</param>
        /// <returns>Standard <see cref="Range{T}"/></returns>
        private static IRange GetDefaultRange<TData>(IDataMapper<TData> dataMapper, Range<double> relativeRange)
        {
            TData relativeMinimum;
            // Relative 0 and 1 are the ends of the axis, so the defaults inverse-map to its
            // current data extent. For a linear axis from 0 to 100, the default relative range
            // 0..1 gives Range(0, 100).
            dataMapper.TryInverseMap(relativeRange.Minimum, out relativeMinimum);
            TData relativeMaximum;
            dataMapper.TryInverseMap(relativeRange.Maximum, out relativeMaximum);
            return new Range<TData>(relativeMinimum, relativeMaximum);
        }

        /// <summary>
        /// Moves both ends of the range by the same data-unit offset, which keeps its width.
        /// TOperations supplies the arithmetic and comparison for TData, and every delegate in
        /// ShiftRangeMaker uses the same type for TData and TOffset.
        /// </summary>
        private static IRange ShiftRange<TData, TOffset, TOperations>(
            IDataMapper<TData> mapper,
            Range<TData> range,
            double oldRelativePosition,
            double newRelativePosition)
                where TOperations : struct, IOpComparison<TData>, IOpNumeric<TData>, IOpAddition<TData, TOffset>, IOpSubtraction<TData, TOffset>
        {
            var opsType = new TOperations();
            TData oldValue;
            mapper.TryInverseMap(oldRelativePosition, out oldValue);
            TData newValue;
            mapper.TryInverseMap(newRelativePosition, out newValue);
            // The offset is measured in data units between the two inverse-mapped positions. For
            // example, on a linear axis from 0 to 100, moving from relative 0.2 to 0.5 maps 20 to
            // 50, giving an offset of +30. The unsigned types' descriptors take unsigned offsets, so
            // for them a shift toward smaller values counts as a wrap and leaves the range as it is.
            var offset = opsType.Difference(newValue, oldValue);
            // Both ends move by the same offset, so the width stays fixed unless an addition
            // wraps.
            var minimum = opsType.Add(range.Minimum, offset);
            var maximum = opsType.Add(range.Maximum, offset);
            // Adding the offset to zero gives its sign in TData. A negative offset that raised the
            // minimum, or a positive offset that lowered the maximum, counts as a wrap, and the
            // range is returned unchanged. For example, if an int range ending at int.MaxValue - 5
            // is shifted by +10 and its maximum comes out lower, the original range is kept.
            return (opsType.Compare(opsType.Add(opsType.Zero, offset), opsType.Zero) < 0 && opsType.Compare(minimum, range.Minimum) > 0) || (opsType.Compare(opsType.Add(opsType.Zero, offset), opsType.Zero) > 0 && opsType.Compare(maximum, range.Maximum) < 0)
                ? (IRange)range
                : new Range<TData>(minimum, maximum);
        }

#region event handlers
        /// <summary>
        /// Moves the data mapper listener from the old axis's mapper to the new one, so that
        /// mapping changes on the axis in use reach OnAxisDataMapperChanged. Either axis may be
        /// null; without a parent no mapper can be obtained, and nothing is done.
        /// </summary>
        private void OnActualAxisChanged(IScale oldValue, IScale newValue)
        {
            var parent = GraphParent;
            if (parent == null)
            {
                return;
            }

            var oldMapper = oldValue?.GetDataMapper(parent);
            var newMapper = newValue?.GetDataMapper(parent);

            AxisDataMapperChangedListener.Replace(oldMapper, newMapper);
        }

        private void OnAxesCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // The scales that are about to change may include the cached axes, so both are cleared
            // and resolved again on their next read.
            ActualHorizontalAxis = null;
            ActualVerticalAxis = null;
            // Recentering waits until the collection change has completed, so the axes it resolves
            // come from the updated collection.
            e.AddChangeCompleteCallback(UpdateRelativeTargetCenter);
        }

        private void UpdateRelativeTargetCenter()
        {
            // Nothing can be mapped before a parent exists or while either range is null. A range
            // is not expected to be null here, but the check keeps the mapping safe.
            if (_actualHorizontalRange == null || _actualVerticalRange == null || GraphParent == null)
            {
                return;
            }

            // Each coordinate is the midpoint of the range after it is mapped to 0..1 and clipped.
            // Reading ActualHorizontalAxis and ActualVerticalAxis here also resolves any axis that
            // was cleared.
            _relativeTargetCenter = new Point(GetRelativeCenter(ActualHorizontalAxis, _actualHorizontalRange), GetRelativeCenter(ActualVerticalAxis, _actualVerticalRange));
            // Keeps the arrow head bounds and the label reference point in line with the new
            // center.
            AdjustArrowHeadContextBounds();
            UpdateLabelReferencePoint(GraphParent.RelativeToScreen(_relativeTargetCenter));

            // During a target drag, OnDragMoveCore raises the invalidation itself.
            if (!_delayInvalidate.IsSet)
            {
                OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
            }
        }

        private void OnHorizontalRangeChanged()
        {
            // With no range set, the full axis is used when a parent exists. Without a parent, the
            // relative 0..1 default is kept until OnParentRegistered maps the axis.
            _actualHorizontalRange = HorizontalRange ?? (GraphParent != null ? GetDefaultRange(ActualHorizontalAxis, DefaultHorizontalRelativeRange) : DefaultHorizontalRelativeRange);
            UpdateRelativeTargetCenter();
        }

        private void OnVerticalRangeChanged()
        {
            // Vertical counterpart of OnHorizontalRangeChanged, with the same fallback order.
            _actualVerticalRange = VerticalRange ?? (GraphParent != null ? GetDefaultRange(ActualVerticalAxis, DefaultVerticalRelativeRange) : DefaultVerticalRelativeRange);
            UpdateRelativeTargetCenter();
        }

        private void OnAxisDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            // A new mapping, such as a changed axis range, moves the range on screen while its
            // data values stay the same. So only the relative center, the arrow head bounds and
            // the label reference point are recomputed.
            UpdateRelativeTargetCenter();
        }

        private void OnArrowHeadAlignmentChanged()
        {
            // GetArrowHeadRelativePosition reads the alignment each time it runs, so a redraw is
            // all that is needed.
            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }
#endregion

        /// <summary>
        /// Convert <paramref name="range"/> to relative <see cref="Range{T}"/>.
        /// </summary>
        /// <param name="range"><see cref="IRange"/> to convert.</param>
        /// <param name="scale">Base <see cref="IScale"/>.</param>
        /// <returns>A relative <see cref="Range{T}"/> of double/</returns>
        private Range<double> GetRelativeRange(IRange range, IScale scale)
        {
            // Converting both ends to the mapper's data type lets a range of another numeric type
            // be mapped on this axis.
            var dataMapper = scale.GetDataMapper(GraphParent);
            var minimum = ConversionUtility.ConvertToType(range.GetMinimum(), dataMapper.DataType);
            var maximum = ConversionUtility.ConvertToType(range.GetMaximum(), dataMapper.DataType);
            // Ends beyond the axis map outside 0..1 and are clipped to it. For an axis from 0 to
            // 100, a range from -20 to 50 maps to -0.2 and 0.5 and becomes 0 to 0.5.
            var relativeMinimum = dataMapper.UnsafeMap(minimum);
            var relativeMaximum = dataMapper.UnsafeMap(maximum);
            relativeMinimum = RelativeRangeLimit.Clip(relativeMinimum);
            relativeMaximum = RelativeRangeLimit.Clip(relativeMaximum);
            // A reversed axis maps the larger value to the smaller relative position, and swapping
            // keeps Minimum at most Maximum. On an axis running from 100 down to 0, a range from
            // 20 to 50 maps to 0.8 and 0.5 and becomes 0.5 to 0.8.
            if (relativeMinimum > relativeMaximum)
            {
                Pair.Swap(ref relativeMinimum, ref relativeMaximum);
            }

            return Range.Create(relativeMinimum, relativeMaximum);
        }

        /// <summary>
        /// Gets a <see cref="Rect"/> which is the boundary of the <see cref="Range"/>.
        /// </summary>
        /// <returns>A <see cref="Rect"/> which is the boundary of the <see cref="Range"/> in screen resolution.</returns>
        internal Rect GetArrowHeadContextRangeBounds()
        {
            var horizontalRange = GetRelativeRange(_actualHorizontalRange, ActualHorizontalAxis);
            var verticalRange = GetRelativeRange(_actualVerticalRange, ActualVerticalAxis);
            // The relative corners are converted to screen points, which can come out in either
            // order on each axis. So left and top take the smaller coordinate, and the size uses
            // absolute differences.
            var min = GraphParent.RelativeToScreen(new Point(horizontalRange.Minimum, verticalRange.Minimum));
            var max = GraphParent.RelativeToScreen(new Point(horizontalRange.Maximum, verticalRange.Maximum));

            var left = Math.Min(min.X, max.X);
            var top = Math.Min(min.Y, max.Y);

            // Arrow height and width should be differences.
            var width = Math.Abs(min.X - max.X);
            var height = Math.Abs(min.Y - max.Y);

            return new Rect(left, top, width, height);
        }

        /// <summary>
        /// Adjust boundaries for the arrow head area.
        /// </summary>
        private void AdjustArrowHeadContextBounds()
        {
            Rect contextBounds = GetArrowHeadContextRangeBounds();
            // The center of the rectangle becomes the reference point that the arrow head
            // alignment works from.
            var newReferencePoint = new Point((contextBounds.Left + contextBounds.Right) / 2, (contextBounds.Top + contextBounds.Bottom) / 2);
            _arrowHeadAlignmentArgs = _arrowHeadAlignmentArgs.Change(null, null, newReferencePoint, contextBounds, null);
        }

        /// <summary>
        /// Get the center position for <see cref="IRange"/>.
        /// </summary>
        /// <param name="axis"><see cref="IScale"/>.</param>
        /// <param name="range"><see cref="IRange"/>.</param>
        /// <returns>Center relative position for <see cref="IRange"/>.</returns>
        internal double GetRelativeCenter(IScale axis, IRange range)
        {
            // For a clipped relative range of 0 to 0.5 the center is 0.25. Because of the
            // clipping, the center stays on the visible part of the range.
            var relativeRange = GetRelativeRange(range, axis);
            return (relativeRange.Minimum + relativeRange.Maximum) / 2;
        }

        /// <summary>
        /// Draw the target.
        /// </summary>
        /// <param name="renderTarget"><see cref="IRenderTarget"/>.</param>
        /// <param name="options"><see cref="RenderTargetOptions"/>.</param>
        private void DrawTargetCore(IRenderTarget renderTarget, RenderTargetOptions options)
        {
            // Repeats the mapping of GetArrowHeadContextRangeBounds, so the size is the
            // screen-space width and height of the range rectangle.
            var relativeHorizontalRange = GetRelativeRange(_actualHorizontalRange, ActualHorizontalAxis);
            var relativeVerticalRange = GetRelativeRange(_actualVerticalRange, ActualVerticalAxis);
            var min = GraphParent.RelativeToScreen(new Point(relativeHorizontalRange.Minimum, relativeVerticalRange.Minimum));
            var max = GraphParent.RelativeToScreen(new Point(relativeHorizontalRange.Maximum, relativeVerticalRange.Maximum));
            var rectSize = new Size(Math.Abs(min.X - max.X), Math.Abs(min.Y - max.Y));
            // The center is passed in relative coordinates, while the size is in screen units.
            var rectCenter = new Point((relativeHorizontalRange.Minimum + relativeHorizontalRange.Maximum) / 2, (relativeVerticalRange.Minimum + relativeVerticalRange.Maximum) / 2);
            renderTarget.DrawShape(options, rectCenter, PointShape.Rectangle, rectSize);
        }
#endregion end of constructors and members

#region cctor
        /// <summary>
        /// Fills the shared option creators from which every instance builds its options. Display
        /// options draw a closed, filled and stroked shape that does not take hit tests. Mouse
        /// options carry only the cursor, the stroke thickness and the z-order.
        /// </summary>
        private static void InitializeType()
        {
#pragma warning disable 618
            DisplayTargetOptionsCreator.AddSetting(RenderTargetOptionsSetting.IsClosed, true)
                                   .AddValue(RenderTargetOptionsProperty.IsHitTestVisible, false)
                                    .AddProperty(RenderTargetOptionsProperty.Fill, FillProperty)
                                    .AddProperty(RenderTargetOptionsProperty.Stroke, StrokeProperty)
                                    .AddProperty(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty)
                                    .AddProperty(RenderTargetOptionsProperty.StrokeDashArray, StrokeDashArrayProperty)
                                    .AddProperty(RenderTargetOptionsProperty.StrokeDashOffset, StrokeDashOffsetProperty)
                                    .AddProperty(RenderTargetOptionsProperty.StrokeDashCap, StrokeLineCapProperty)
                                    .AddProperty(RenderTargetOptionsProperty.StrokeLineJoin, StrokeLineJoinProperty)
                                    .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty);
            MouseTargetOptionsCreator.AddProperty(RenderTargetOptionsProperty.Cursor, CursorProperty)
                                    .AddProperty(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty)
                                    .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty);
#pragma warning restore 618
        }
#endregion cctor

#region dependency properties
        /// <summary>
        /// Range to highlight horizontally.
        /// <see cref="Range"/> bounds should be within <see cref="Axis"/> Minimum and Maximum values.
        /// If this property is NULL, the entire graph horizontal range will be highlighted.
        /// </summary>
        public IRange HorizontalRange
        {
            // A null value means the full horizontal extent of the axis. A value that is set is in
            // the axis's data units, and for dragging its runtime type must match the axis data
            // type.
            get => (IRange)GetValue(HorizontalRangeProperty);
            set => SetValue(HorizontalRangeProperty, value);
        }

        /// <summary>
        /// Forwards the property change to the instance, which recomputes the actual range and the
        /// target center.
        /// </summary>
        private static void HorizontalRangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RangeAnnotation)d).OnHorizontalRangeChanged();
        }

        /// <summary>
        /// Range to highlight vertically.
        /// <see cref="Range"/> bounds should be within <see cref="Axis"/> Minimum and Maximum values.
        /// If this property is NULL, the entire graph Y range will be highlighted.
        /// </summary>
        public IRange VerticalRange
        {
            // A null value means the full vertical extent of the axis; as with HorizontalRange, a
            // value that is set is in data units.
            get => (IRange)GetValue(VerticalRangeProperty);
            set => SetValue(VerticalRangeProperty, value);
        }

        /// <summary>
        /// Forwards the change so that the vertical actual range and the target center are
        /// recomputed.
        /// </summary>
        private static void VerticalRangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RangeAnnotation)d).OnVerticalRangeChanged();
        }

        /// <summary>
        /// Arrow Head alignment.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", Justification = "Matches winforms naming.")]
        public BoundsAlignment ArrowHeadAlignment { get => (BoundsAlignment)GetValue(ArrowHeadAlignmentProperty); set => SetValue(ArrowHeadAlignmentProperty, value); }

        /// <summary>
        /// Forwards the change, which only triggers a redraw.
        /// </summary>
        private static void ArrowHeadAlignmentChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RangeAnnotation)d).OnArrowHeadAlignmentChanged();
        }
#endregion // dependency properties

#region private properties
        /// <summary>
        /// Resolves lazily to the explicit HorizontalAxis or, failing that, the parent's default
        /// horizontal axis. If neither exists, it stays null and is tried again on the next read.
        /// </summary>
        private IScale ActualHorizontalAxis
        {
            get
            {
                if (_privateBackingFieldForProperty_ActualHorizontalAxis == null)
                {
                    // Assigning through the setter rather than the field runs the change handling
                    // that attaches the data mapper listener.
                    ActualHorizontalAxis = HorizontalAxis ?? GraphParent?.GetDefaultAxis(Orientation.Horizontal);
                }

                return _privateBackingFieldForProperty_ActualHorizontalAxis;
            }

            set
            {
                // Only a different axis is stored and reported, so repeated reads of a resolved
                // axis do not move the listener.
                if (!EqualityComparer<IScale>.Default.Equals(_privateBackingFieldForProperty_ActualHorizontalAxis, value))
                {
                    IScale oldValue = _privateBackingFieldForProperty_ActualHorizontalAxis;
                    _privateBackingFieldForProperty_ActualHorizontalAxis = value;
                    ActualHorizontalAxisChanged(oldValue);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void ActualHorizontalAxisChanged(IScale oldValue)
        {
            // Reads the backing field, so when the value was just reset to null the listener is
            // removed and the default axis is only resolved on the next read.
            IScale newValue = _privateBackingFieldForProperty_ActualHorizontalAxis;
            OnActualAxisChanged(oldValue, newValue);
        }

        /// <summary>
        /// Vertical counterpart of ActualHorizontalAxis, with the same lazy resolution and change
        /// handling.
        /// </summary>
        private IScale ActualVerticalAxis
        {
            get
            {
                if (_privateBackingFieldForProperty_ActualVerticalAxis == null)
                {
                    ActualVerticalAxis = VerticalAxis ?? GraphParent?.GetDefaultAxis(Orientation.Vertical);
                }

                return _privateBackingFieldForProperty_ActualVerticalAxis;
            }

            set
            {
                if (!EqualityComparer<IScale>.Default.Equals(_privateBackingFieldForProperty_ActualVerticalAxis, value))
                {
                    IScale oldValue = _privateBackingFieldForProperty_ActualVerticalAxis;
                    _privateBackingFieldForProperty_ActualVerticalAxis = value;
                    ActualVerticalAxisChanged(oldValue);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void ActualVerticalAxisChanged(IScale oldValue)
        {
            // Reads the stored value, as ActualHorizontalAxisChanged does, and passes both axes to
            // OnActualAxisChanged.
            IScale newValue = _privateBackingFieldForProperty_ActualVerticalAxis;
            OnActualAxisChanged(oldValue, newValue);
        }

        /// <summary>
        /// Built on first use from the shared display creator, bound to this instance's properties,
        /// and then reused for display drawing and the legend.
        /// </summary>
        private RenderTargetOptions DisplayTargetOptions
        {
            get
            {
                if (_privateBackingFieldForProperty_DisplayTargetOptions == null)
                {
                    DisplayTargetOptions = DisplayTargetOptionsCreator.CreateOptions(this);
                }

                return _privateBackingFieldForProperty_DisplayTargetOptions;
            }

            set
            {
                if (!EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_DisplayTargetOptions, value))
                {
                    _privateBackingFieldForProperty_DisplayTargetOptions = value;
                }
            }
        }

        /// <summary>
        /// Built on first use from the shared mouse creator together with the target mouse
        /// callbacks, and used when drawing interactively.
        /// </summary>
        private RenderTargetOptions MouseTargetOptions
        {
            get
            {
                if (_privateBackingFieldForProperty_MouseTargetOptions == null)
                {
                    MouseTargetOptions = MouseTargetOptionsCreator.CreateOptions(this, GetTargetMouseCallbacks());
                }

                return _privateBackingFieldForProperty_MouseTargetOptions;
            }

            set
            {
                if (!EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseTargetOptions, value))
                {
                    _privateBackingFieldForProperty_MouseTargetOptions = value;
                }
            }
        }

        /// <summary>
        /// Created on first use by OnActualAxisChanged. The same listener is moved between axis
        /// data mappers and routes their change events to OnAxisDataMapperChanged.
        /// </summary>
        private IWeakEventListener<IDataMapper> AxisDataMapperChangedListener
        {
            get
            {
                if (_privateBackingFieldForProperty_AxisDataMapperChangedListener == null)
                {
                    AxisDataMapperChangedListener = WeakEvent.CreateDataMapperChangedListener(new EventHandler<DataMapperChangedEventArgs>(OnAxisDataMapperChanged));
                }

                return _privateBackingFieldForProperty_AxisDataMapperChangedListener;
            }

            set
            {
                if (!EqualityComparer<IWeakEventListener<IDataMapper>>.Default.Equals(_privateBackingFieldForProperty_AxisDataMapperChangedListener, value))
                {
                    _privateBackingFieldForProperty_AxisDataMapperChangedListener = value;
                }
            }
        }
#endregion properties
    }
}
