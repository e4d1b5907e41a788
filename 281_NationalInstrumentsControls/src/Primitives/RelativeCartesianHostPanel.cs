using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Positions and resizes its children relative to one or more panel edges.
    /// </summary>
    public class RelativeCartesianHostPanel : RelativeHostPanel
    {
        /// <summary>
        /// Identifies the <see cref="RelativeCartesianHostPanel.Edge"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EdgeProperty = DependencyProperty.RegisterAttached("Edge",
            typeof(CartesianEdge),
            typeof(RelativeCartesianHostPanel),
            new PropertyMetadata(CartesianEdge.None, OnAttachedLayoutStatePropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<CartesianEdge>);

        /// <summary>
        /// Identifies the <see cref="RelativeCartesianHostPanel.IsInverted"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInvertedProperty = DependencyProperty.Register("IsInverted",
            typeof(bool),
            typeof(RelativeCartesianHostPanel),
            new PropertyMetadata(false, OnPanelLayoutChanged));

        /// <summary>
        /// Identifies the <see cref="RelativeCartesianHostPanel.EdgePadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EdgePaddingProperty = DependencyProperty.Register("EdgePadding",
            typeof(Thickness),
            typeof(RelativeCartesianHostPanel),
            new PropertyMetadata(default(Thickness), OnPanelLayoutChanged));

        /// <summary>
        /// Identifies the <see cref="RelativeCartesianHostPanel.EdgeSizeOverride"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EdgeSizeOverrideProperty = DependencyProperty.Register("EdgeSizeOverride",
            typeof(Thickness),
            typeof(RelativeCartesianHostPanel),
            new PropertyMetadata(new Thickness(double.NaN), OnPanelLayoutChanged));

        private static readonly DependencyPropertyKey DesiredEdgeSizePropertyKey = DependencyProperty.RegisterReadOnly("DesiredEdgeSize",
            typeof(Thickness),
            typeof(RelativeCartesianHostPanel),
            new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// Gets the edge size desired by the children of the panel.
        /// </summary>
        /// <remarks>
        /// Size properties are in horizontal orientation invariant layout space.
        /// </remarks>
        [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Property reexposed from private key.")]
        public static readonly DependencyProperty DesiredEdgeSizeProperty = DesiredEdgeSizePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="RelativeCartesianHostPanel.DefaultSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultSizeProperty = DependencyProperty.Register("DefaultSize",
            typeof(Size),
            typeof(RelativeCartesianHostPanel),
            new FrameworkPropertyMetadata(Size.Empty, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="RelativeCartesianHostPanel.ResizeTolerance"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ResizeToleranceProperty = DependencyProperty.Register("ResizeTolerance",
            typeof(double),
            typeof(RelativeCartesianHostPanel),
            new PropertyMetadata(1d, OnPanelLayoutChanged),
            DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>);

        private sealed class LayoutInfo
        {
            private const int EdgeStackId = 0;
            private const int EdgeCount = 4;
            private double[] _edgeSizeDeltas;
            private readonly Thickness _edgePadding;
            private const CartesianEdge MinimumEdge = CartesianEdge.HorizontalNear;

            public Thickness EdgeSizeOverride { get; }

            public bool IsInverted { get; }

            private readonly RelativeCartesianScalePanel.LayoutInfo[] _edgeInfo = new RelativeCartesianScalePanel.LayoutInfo[EdgeCount];

            private readonly double[] _edgeSizes = new double[EdgeCount];

            private Size _lastPanelSize = Size.Empty;

            private Rect _lastInterior = Rect.Empty;

            private Size _desiredSize = Size.Empty;

            private Size _minimumInteriorSize = MathUtility.MinimumShapeSize;

            public LayoutInfo(Thickness edgeSizeOverride, Thickness edgePadding, bool isInverted)
            {
                EdgeSizeOverride = edgeSizeOverride;
                _edgePadding = edgePadding;
                IsInverted = isInverted;
            }

            public void AddChild(UIElement child, int childIndex, CartesianEdge edge)
            {
                // Every visible child, with or without an edge, raises the minimum interior size,
                // so the interior is never smaller than the largest child's minimum size.
                if (child.Visibility != Visibility.Collapsed)
                {
                    var size = GetMinimumSize(child);
                    _minimumInteriorSize = MathUtility.Max(_minimumInteriorSize, size);
                }

                if (edge == CartesianEdge.None)
                {
                    // None of the following size properties are valid or used for children without an edge.
                    // These will be ignored and 'GetDesiredSize' or 'PerformLayout' will not be called.
                    return;
                }

                var farOverhang = GetFarOverhang(child);
                var nearOverhang = GetNearOverhang(child);
                var explicitStackSize = GetMaximumStackSize(child);
                if (double.IsNaN(explicitStackSize))
                {
                    // Without an explicit maximum stack size the measured height is used as the
                    // stack size, since edge children are measured in horizontal orientation
                    // invariant space.
                    explicitStackSize = child.DesiredSize.Height;
                }
                else
                {
                    var margin = GetChildMargin(child);
                    // An explicit stack size excludes the margin, so the margin across the
                    // stacking direction is added to it: top and bottom for horizontal edges, left
                    // and right for vertical ones.
                    explicitStackSize += edge.IsHorizontal()
                        ? margin.Top + margin.Bottom
                        : margin.Left + margin.Right;
                }

                var group = RelativeScalePanel.GetGroup(child);
                if (group <= RelativeScalePanelGroup.None)
                {
                    // Children without a group each get a distinct negative group derived from
                    // their index, so ungrouped children never share a stack slot with each other
                    // or with named groups. The group is written back to the child so that later
                    // lookups in HasEdgeGroup and TryGetEdgeGroup find the same group.
                    group = (RelativeScalePanelGroup)(int.MinValue + childIndex);
                    RelativeScalePanel.SetGroup(child, group);
                }

                var edgeInfo = GetEdgeInfo(edge);
                if (child.Visibility == Visibility.Collapsed)
                {
                    // Collapsed children are still registered with a zero size so they keep a
                    // group and HasEdgeGroup stays true for them, but they add no stack size and
                    // no overhang.
                    edgeInfo.AddChildToGroup(RelativeScalePanelStack.Default, group, 0);
                }
                else
                {
                    edgeInfo.AddChildToGroup(RelativeScalePanelStack.Default, group, explicitStackSize);
                    edgeInfo.UpdateOverhang(nearOverhang, farOverhang);
                }
            }

            public Thickness Complete(LayoutInfo previousLayoutInfo, double resizeTolerance)
            {
                foreach (var child in _edgeInfo)
                {
                    if (child != null)
                    {
                        child.Complete();
                    }
                }

                // The layout info returned from the previous measure will often look very similar for the 2nd measure.
                // This comes into play when two similar VIs should be left mostly unresized (within the resize tolerance) so that they will look visually similar.
                // For instance, when multiple SubVIs are inlined, minor overhang changes can drastically alter the desired size of the diagram.
                // This can be frustrating and make it difficult to compare inlined subvis, because one may end up appearing wider than the others.
                // By keeping the old size, unless the new size exceeds a certain maximum resize value, VIs will on average look more same sized.
                var minimumInteriorSize = MathUtility.Ceiling(_minimumInteriorSize);
                // A null previous layout means no tolerance is applied and every edge takes its
                // newly desired size.
                var previousEdgeSizes = previousLayoutInfo?._edgeSizes;
                CalculateEdgeSizesAndDesiredSize(minimumInteriorSize, EdgeSizeOverride, _edgeInfo.WhereNotNull(), _edgeSizes, resizeTolerance, previousEdgeSizes, out _edgeSizeDeltas, out Thickness desiredEdgeSizeWithMargin, out _desiredSize);
                // Deltas are only non-null when sizes were held at their previous values, so the
                // previous panel size and interior are carried over; otherwise the next
                // GetInteriorBounds call would recompute the interior from the held sizes against
                // the same panel size.
                if (_edgeSizeDeltas != null && previousLayoutInfo != null)
                {
                    _lastPanelSize = previousLayoutInfo._lastPanelSize;
                    _lastInterior = previousLayoutInfo._lastInterior;
                }

                return desiredEdgeSizeWithMargin;
            }

            public Size GetDesiredSize()
            {
                return _desiredSize;
            }

            public Rect GetInteriorBounds(Size panelSize)
            {
                if (panelSize != _lastPanelSize)
                {
                    if (_edgeSizeDeltas != null)
                    {
                        // Before the panel size is changed, make sure edge resizes are complete.
                        for (var i = 0; i < EdgeCount; i++)
                        {
                            // Holding a size kept it at the previous value; subtracting the delta
                            // releases it to the newly desired size once the panel size changes.
                            // Example: previous 20, desired 19.4, delta 0.6 gives Ceiling(19.4) =
                            // 20 again, while desired 18.2 with delta 1.8 would never have been
                            // held at the default tolerance of 1.
                            _edgeSizes[i] = Math.Ceiling(_edgeSizes[i] - _edgeSizeDeltas[i]);
                        }

                        // Clearing the deltas makes the release happen once; later panel size
                        // changes use the released sizes as they stand.
                        _edgeSizeDeltas = null;
                    }

                    _lastPanelSize = panelSize;
                    _lastInterior = CalculateInterior(panelSize, _edgeSizes);
                }

                return _lastInterior;
            }

            public Rect GetEdgeBounds(CartesianEdge edge, Size panelSize, RelativeCartesianScalePanel.GroupInfo edgeGroup, Thickness margin)
            {
                Orientation orientation;
                RelativePosition position;
                edge.Decompose(out orientation, out position);
                var isNear = position == RelativePosition.Near;
                var interior = GetInteriorBounds(panelSize);

                Rect edgeBounds;
                if (orientation.IsHorizontal())
                {
                    var offset = _edgePadding.Left;
                    var paddingSize = offset + _edgePadding.Right;
                    // Near horizontal edges sit below the interior and stack outward from the
                    // interior height; far edges sit above it, with their offset measured upward
                    // from the interior top.
                    var heightOffset = isNear ? interior.Height + edgeGroup.Offset : -edgeGroup.Offset - edgeGroup.Size;
                    // Padding shortens the edge along its length only and is clamped at zero, so
                    // large padding on a small interior gives a zero-length edge.
                    edgeBounds = new Rect(interior.X + offset, interior.Y + heightOffset, Math.Max(0d, interior.Width - paddingSize), edgeGroup.Size);
                }
                else
                {
                    var offset = _edgePadding.Top;
                    var paddingSize = _edgePadding.Bottom + offset;
                    // Near vertical edges sit to the left of the interior and far vertical edges
                    // to the right, mirroring the horizontal case.
                    var widthOffset = isNear ? -edgeGroup.Offset - edgeGroup.Size : interior.Width + edgeGroup.Offset;
                    edgeBounds = new Rect(interior.X + widthOffset, interior.Y + offset, edgeGroup.Size, Math.Max(0d, interior.Height - paddingSize));
                }

                edgeBounds.Size = ApplyMargin(CartesianEdge.None, margin, edgeBounds.Size, false);
                return edgeBounds;
            }

            public static RelativePanelLayoutInfo FromBounds(Rect sourceBounds)
            {
                Contract.Ensures(Contract.Result<RelativePanelLayoutInfo>() != null);
                return new RelativePanelLayoutInfo(new Rect(sourceBounds.Size), sourceBounds);
            }

            public bool HasEdgeGroup(CartesianEdge edge, UIElement child)
            {
                if (edge == CartesianEdge.None)
                {
                    // Children without an edge need no group, so they never trigger a layout
                    // reset.
                    return true;
                }

                var edgeInfo = GetEdgeInfo(edge);
                var group = RelativeScalePanel.GetGroup(child);
                return edgeInfo.HasGroup(RelativeScalePanelStack.Default, group);
            }

            public bool TryGetEdgeGroup(CartesianEdge edge, UIElement child, out RelativeCartesianScalePanel.GroupInfo edgeGroup)
            {
                if (edge == CartesianEdge.None)
                {
                    edgeGroup = null;
                    return false;
                }

                var edgeInfo = GetEdgeInfo(edge);
                var group = RelativeScalePanel.GetGroup(child);
                edgeGroup = edgeInfo.GetGroup(RelativeScalePanelStack.Default, group);
                return true;
            }

            private static int ToIndex(CartesianEdge edge)
            {
                Contract.Requires(edge != CartesianEdge.None);
                // This relies on CartesianEdge numbering the four edges consecutively right after
                // None, in the same order FromIndex uses starting from HorizontalNear.
                return (int)edge - 1;
            }

            private static CartesianEdge FromIndex(int index)
            {
                Contract.Requires(index >= 0);
                Contract.Requires(index < EdgeCount);
                return (CartesianEdge)(MinimumEdge + index);
            }

            private static bool SetIfDefined(double value, ref double target)
            {
                if (double.IsNaN(value))
                {
                    return false;
                }

                target = value;
                return true;
            }

            private static void CalculateEdgeSizesAndDesiredSize(Size minimumInteriorSize, Thickness edgeSizeOverride, IEnumerable<RelativeCartesianScalePanel.LayoutInfo> edgeInfo, double[] edgeSizes, double resizeTolerance, double[] previousEdgeSizes, out double[] edgeSizeDeltas, out Thickness desiredEdgeSize, out Size desiredSize)
            {
                Contract.Requires(minimumInteriorSize == MathUtility.Ceiling(minimumInteriorSize));
                Contract.Requires(edgeInfo != null);
                Contract.Requires(Contract.ForAll(edgeInfo, child => child.Edge != CartesianEdge.None));
                Contract.Requires(edgeSizes != null);
                Contract.Requires(edgeSizes.Length == EdgeCount);
                Contract.Requires(Contract.ForAll(edgeSizes, size => size >= 0 && !double.IsInfinity(size)));
                Contract.Requires(resizeTolerance >= 0 && !double.IsInfinity(resizeTolerance));
                Contract.Requires(previousEdgeSizes == null || previousEdgeSizes.Length == EdgeCount);
                Contract.Requires(Contract.ForAll(previousEdgeSizes, size => size >= 0 && !double.IsInfinity(size)));
                Contract.Ensures(Contract.ValueAtReturn(out edgeSizeDeltas) == null || Contract.ValueAtReturn(out edgeSizeDeltas).Length == EdgeCount);

                Contract.Ensures(Contract.ForAll(0, EdgeCount, i => Contract.ValueAtReturn(out edgeSizes)[i] >= 0 && !double.IsInfinity(Contract.ValueAtReturn(out edgeSizes)[i])));

                Contract.Ensures(Contract.ValueAtReturn(out desiredEdgeSize).Left >= 0 && !double.IsInfinity(Contract.ValueAtReturn(out desiredEdgeSize).Left));
                Contract.Ensures(Contract.ValueAtReturn(out desiredEdgeSize).Top >= 0 && !double.IsInfinity(Contract.ValueAtReturn(out desiredEdgeSize).Top));
                Contract.Ensures(Contract.ValueAtReturn(out desiredEdgeSize).Right >= 0 && !double.IsInfinity(Contract.ValueAtReturn(out desiredEdgeSize).Right));
                Contract.Ensures(Contract.ValueAtReturn(out desiredEdgeSize).Bottom >= 0 && !double.IsInfinity(Contract.ValueAtReturn(out desiredEdgeSize).Bottom));

                Contract.Ensures(MathUtility.IsFinitePositive(Contract.ValueAtReturn(out desiredSize).Width));
                Contract.Ensures(MathUtility.IsFinitePositive(Contract.ValueAtReturn(out desiredSize).Height));

                // Sizes are rebuilt from zero on every measure, so an edge whose children are all
                // gone shrinks to nothing rather than keeping a stale size.
                Array.Clear(edgeSizes, 0, 4);

                foreach (var layoutInfo in edgeInfo)
                {
                    var edge = layoutInfo.Edge;
                    var isVertical = edge.IsHorizontal();

                    // NB: 'Bottom' and 'Top' are translated to the far and near respectively, which are swapped in case of vert orientation.
                    var edgeNear = isVertical
                        ? CartesianEdge.VerticalNear
                        : CartesianEdge.HorizontalNear;
                    var edgeFar = isVertical
                        ? CartesianEdge.VerticalFar
                        : CartesianEdge.HorizontalFar;
                    // Each edge takes the largest stack on it, and the overhang of children on one
                    // edge widens the two edges that run across its ends.
                    MathUtility.UseIfLarger(layoutInfo.LargestStackSize, ref edgeSizes[ToIndex(edge)]);
                    MathUtility.UseIfLarger(layoutInfo.NearOverhang, ref edgeSizes[ToIndex(edgeNear)]);
                    MathUtility.UseIfLarger(layoutInfo.FarOverhang, ref edgeSizes[ToIndex(edgeFar)]);
                }

                // The desired edge size is captured before overrides and held sizes are applied,
                // so DesiredEdgeSize always reports what the children want.
                desiredEdgeSize = new Thickness
                {
                    Bottom = edgeSizes[ToIndex(CartesianEdge.HorizontalNear)],
                    Top = edgeSizes[ToIndex(CartesianEdge.HorizontalFar)],
                    Left = edgeSizes[ToIndex(CartesianEdge.VerticalNear)],
                    Right = edgeSizes[ToIndex(CartesianEdge.VerticalFar)],
                };

                var resizeChildren = false;
                // Any defined override forces the children to be re-laid out, so no previous sizes
                // are held in that case.
                resizeChildren |= SetIfDefined(edgeSizeOverride.Bottom, ref edgeSizes[ToIndex(CartesianEdge.HorizontalNear)]);
                resizeChildren |= SetIfDefined(edgeSizeOverride.Top, ref edgeSizes[ToIndex(CartesianEdge.HorizontalFar)]);
                resizeChildren |= SetIfDefined(edgeSizeOverride.Left, ref edgeSizes[ToIndex(CartesianEdge.VerticalNear)]);
                resizeChildren |= SetIfDefined(edgeSizeOverride.Right, ref edgeSizes[ToIndex(CartesianEdge.VerticalFar)]);

                // This should only be non-null if the children do not need to be resized.
                edgeSizeDeltas = resizeChildren
                    ? null
                    : RetainPreviousEdgeSizes(edgeSizes, resizeTolerance, previousEdgeSizes);

                desiredSize = minimumInteriorSize;
                for (var index = 0; index < EdgeCount; index++)
                {
                    var edge = FromIndex(index);
                    var edgeSize = edgeSizes[index];
                    // Only positive edge sizes are added; interior height grows from horizontal
                    // edges and interior width from vertical ones. Example: a 100 by 50 minimum
                    // interior with bottom 20, top 5 and left 30 gives a desired size of 130 by
                    // 75.
                    if (edgeSize > 0)
                    {
                        if (edge.IsHorizontal())
                        {
                            desiredSize.Height += edgeSize;
                        }
                        else
                        {
                            desiredSize.Width += edgeSize;
                        }
                    }
                }
            }

            private static double[] RetainPreviousEdgeSizes(double[] edgeSizes, double resizeTolerance, double[] previousEdgeSizes)
            {
                Contract.Requires(edgeSizes != null);
                Contract.Requires(edgeSizes.Length == EdgeCount);
                Contract.Requires(Contract.ForAll(edgeSizes, size => size >= 0 && !double.IsInfinity(size)));

                Contract.Requires(resizeTolerance >= 0 && !double.IsInfinity(resizeTolerance));
                Contract.Requires(previousEdgeSizes == null || previousEdgeSizes.Length == EdgeCount);
                Contract.Requires(Contract.ForAll(previousEdgeSizes, size => size >= 0 && !double.IsInfinity(size)));
                Contract.Ensures(Contract.Result<double[]>() == null || Contract.Result<double[]>().Length == EdgeCount);
                Contract.Ensures(Contract.ForAll(Contract.Result<double[]>(), deltaSize => deltaSize >= 0 && !double.IsInfinity(deltaSize)));

                double[] edgeSizeDeltas = null;
                // A zero tolerance or no previous layout disables holding, and the newly desired
                // sizes are used directly.
                if (resizeTolerance > 0 && previousEdgeSizes != null)
                {
                    for (var index = 0; index < EdgeCount; index++)
                    {
                        var previousEdgeSizeValue = previousEdgeSizes[index];
                        var edgeSizeDelta = previousEdgeSizeValue - edgeSizes[index];
                        // Only shrinking by no more than the tolerance is absorbed. For example,
                        // previous 20 and desired 19.5 with a tolerance of 1 keeps 20 and records
                        // a delta of 0.5.
                        if (edgeSizeDelta > 0 && edgeSizeDelta <= resizeTolerance)
                        {
                            edgeSizeDeltas = edgeSizeDeltas ?? new double[EdgeCount];

                            // Assign the needed size to be transitioned onto over the next couple frames.
                            edgeSizes[index] = previousEdgeSizeValue;

                            // Store the delta which will eventually be transitioned out as the panel get larger.
                            edgeSizeDeltas[index] = edgeSizeDelta;
                        }
                        else if (!edgeSizeDelta.AreClose(0))
                        {
                            // Resizing is too large or is making the interior bounds or edge smaller.
                            // Use the newly desired edge sizes.
                            for (var i = 0; edgeSizeDeltas != null && i < index; i++)
                            {
                                edgeSizes[i] -= edgeSizeDeltas[i];
                            }

                            edgeSizeDeltas = null;
                            // One edge that grows, or shrinks beyond the tolerance, cancels
                            // holding on all edges. Sizes already raised earlier in the loop are
                            // returned to their newly desired values.
                            break;
                        }
                    }
                }

                return edgeSizeDeltas;
            }

            private static Rect CalculateInterior(Size panelSize, double[] edgeSizes)
            {
                Contract.Requires(edgeSizes != null);
                Contract.Requires(edgeSizes.Length == EdgeCount);
                Contract.Requires(Contract.ForAll(edgeSizes, size => size >= 0 && !double.IsInfinity(size)));
                Contract.Ensures(Contract.Result<Rect>().X >= 0 && !double.IsInfinity(Contract.Result<Rect>().X));
                Contract.Ensures(Contract.Result<Rect>().Y >= 0 && !double.IsInfinity(Contract.Result<Rect>().Y));
                Contract.Ensures(Contract.Result<Rect>().Width >= 0 && !double.IsInfinity(Contract.Result<Rect>().Width));
                Contract.Ensures(Contract.Result<Rect>().Height >= 0 && !double.IsInfinity(Contract.Result<Rect>().Height));
                // Horizontal edges take height from the interior and vertical edges take width.
                // Far horizontal and near vertical edges also move its origin down or right. Each
                // size is clamped at zero so a small panel yields an empty interior rather than a
                // negative one.
                var interior = new Rect(panelSize);
                for (var index = 0; index < EdgeCount; index++)
                {
                    Orientation orientation;
                    RelativePosition position;
                    FromIndex(index).Decompose(out orientation, out position);
                    var edgeSize = edgeSizes[index];
                    if (orientation.IsHorizontal())
                    {
                        interior.Height = Math.Max(0d, interior.Height - edgeSize);
                        if (position == RelativePosition.Far)
                        {
                            interior.Y += edgeSize;
                        }
                    }
                    else
                    {
                        interior.Width = Math.Max(0d, interior.Width - edgeSize);
                        if (position == RelativePosition.Near)
                        {
                            interior.X += edgeSize;
                        }
                    }
                }

                return interior;
            }

            private RelativeCartesianScalePanel.LayoutInfo GetEdgeInfo(CartesianEdge edge)
            {
                var index = ToIndex(edge);
                return EnsureEdgeInfo(ref _edgeInfo[index], edge);
            }

            private static RelativeCartesianScalePanel.LayoutInfo EnsureEdgeInfo(ref RelativeCartesianScalePanel.LayoutInfo edgeInfo, CartesianEdge edge)
            {
                if (edgeInfo == null)
                {
                    Orientation orientation;
                    RelativePosition position;
                    edge.Decompose(out orientation, out position);
                    edgeInfo = new RelativeCartesianScalePanel.LayoutInfo(orientation, position, false);
                }

                return edgeInfo;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the panel should be inverted.
        /// </summary>
        /// <value>
        /// <c>true</c> if the panel should be inverted; otherwise, <c>false</c>.
        /// </value>
        public bool IsInverted
        {
            get { return (bool)GetValue(IsInvertedProperty); }
            set { SetValue(IsInvertedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the panel interior reserved for panel edge children.
        /// </summary>
        /// <value>
        /// The size of the panel edge padding.
        /// </value>
        public Thickness EdgePadding
        {
            get { return (Thickness)GetValue(EdgePaddingProperty); }
            set { SetValue(EdgePaddingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the fixed size to reserve around the panel interior for panel edge children.
        /// </summary>
        /// <value>
        /// The size of the edge area.
        /// </value>
        public Thickness EdgeSizeOverride
        {
            get { return (Thickness)GetValue(EdgeSizeOverrideProperty); }
            set { SetValue(EdgeSizeOverrideProperty, value); }
        }

        /// <summary>
        /// Gets the edge size desired by the children of the panel.
        /// </summary>
        /// <value>
        /// The desired edge size.
        /// </value>
        /// <remarks>
        /// Size properties are in horizontal orientation invariant layout space.
        /// </remarks>
        public Thickness DesiredEdgeSize
        {
            get { return (Thickness)GetValue(DesiredEdgeSizeProperty); }
            private set { SetValue(DesiredEdgeSizePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the default size of the panel when not explicitly constrained or set.
        /// </summary>
        /// <value>
        /// The default size.
        /// </value>
        public Size DefaultSize
        {
            get { return (Size)GetValue(DefaultSizeProperty); }
            set { SetValue(DefaultSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the amount of size change to allow on the panel before resizing child elements.
        /// </summary>
        /// <value>
        /// The resize tolerance.
        /// </value>
        public double ResizeTolerance
        {
            get { return (double)GetValue(ResizeToleranceProperty); }
            set { SetValue(ResizeToleranceProperty, value); }
        }

        /// <summary>Gets the value of the <see cref="EdgeProperty"/> attached dependency property.</summary>
        /// <param name="element">The element whose property value to retrieve.</param>
        /// <returns>The property value.</returns>
        public static CartesianEdge GetEdge(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (CartesianEdge)element.GetValue(EdgeProperty);
        }

        /// <summary>Sets the value of the <see cref="EdgeProperty"/> attached dependency property.</summary>
        /// <param name="element">The element whose property value to set.</param>
        /// <param name="value">The property value to assign.</param>
        public static void SetEdge(UIElement element, CartesianEdge value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(EdgeProperty, value);
        }

        /// <summary>
        /// Prepares for a layout calculation.
        /// </summary>
        /// <param name="previousState">The previous state.</param>
        /// <returns>The state to be kept for the new layout calculation.</returns>
        protected override object PrepareLayout(object previousState)
        {
            var knownPreviousLayoutInfo = previousState.AssertTypeOrNull<LayoutInfo>();

            var layoutInfo = new LayoutInfo(EdgeSizeOverride, EdgePadding, IsInverted);
            for (var i = 0; i < InternalChildren.Count; i++)
            {
                var child = InternalChildren[i];
                var edge = GetEdge(child);
                layoutInfo.AddChild(child, i, edge);
            }

            DesiredEdgeSize = layoutInfo.Complete(knownPreviousLayoutInfo, ResizeTolerance);
            return layoutInfo;
        }

        /// <summary>
        /// Calculates the desired size of the panel.
        /// </summary>
        /// <param name="availableSize">The size available to be measured into.</param>
        /// <param name="layoutState">State computed from the children.</param>
        /// <returns>The desired size of the control ignoring children.</returns>
        protected override Size CalculateDesiredSize(Size availableSize, object layoutState)
        {
            var layoutInfo = layoutState.GuardParam("layoutState").Is<LayoutInfo>().Value;
            var defaultSize = DefaultSize;
            var desiredSize = layoutInfo.GetDesiredSize();
            // DefaultSize only raises the desired size; the result is then clamped to the
            // available size.
            var result = MathUtility.Max(defaultSize.NotSpecialValueOrDefault(), desiredSize);
            var respectingMaxWidth = MathUtility.Min(result, availableSize);
            Contract.Assume(MathUtility.IsFinitePositive(respectingMaxWidth.Width));
            Contract.Assume(MathUtility.IsFinitePositive(respectingMaxWidth.Height));
            return respectingMaxWidth;
        }

        /// <summary>
        /// Transform a child element into the bounds specified by the complete measure.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <param name="panelSize">Size of the panel.</param>
        /// <param name="layoutState">State of the layout.</param>
        protected override void ArrangeChild(UIElement child, Size panelSize, object layoutState)
        {
            var layoutInfo = layoutState.GuardParam("layoutState").Is<LayoutInfo>().Value;
            var edge = GetEdge(child);
            RelativeCartesianScalePanel.GroupInfo edgeGroup;
            // Children without an edge are arranged into the interior; edge children with an
            // explicit maximum stack size are arranged directly into their margin-reduced edge
            // bounds.
            if (!layoutInfo.TryGetEdgeGroup(edge, child, out edgeGroup))
            {
                var interior = layoutInfo.GetInteriorBounds(panelSize);
                base.ArrangeChild(child, interior.Size, layoutState);
            }
            else if (double.IsNaN(GetMaximumStackSize(child)))
            {
                var margin = GetChildMargin(child);
                var edgeBounds = layoutInfo.GetEdgeBounds(edge, panelSize, edgeGroup, margin);
                var edgeOrientedSize = GetEdgeOrientedSize(edge, edgeBounds.Size);
                base.ArrangeChild(child, edgeOrientedSize, layoutState);
            }
            else
            {
                var margin = GetChildMargin(child);
                var edgeBounds = layoutInfo.GetEdgeBounds(edge, panelSize, edgeGroup, margin);
                ArrangeChildCore(child, edgeBounds.Size, edgeBounds);
            }
        }

        /// <summary>
        /// Raises the <see cref="Panel.LayoutChanging"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnLayoutChanging(EventArgs e)
        {
            base.OnLayoutChanging(e);
            var layoutInfo = TryGetLayoutState().AssertTypeOrNull<LayoutInfo>();
            if (layoutInfo == null)
            {
                // If layout is outside of a measure then just assume all children are included.
                return;
            }

            // Verify that all children have layout information.
            // If not reset the panel so that a future layout pass will update it properly.
            foreach (UIElement child in InternalChildren)
            {
                var edge = GetEdge(child);
                if (!layoutInfo.HasEdgeGroup(edge, child))
                {
                    Log.Verbose(LogCategory, "Found child without layout information for edge {0}: {1}", edge, Log.Format(child));
                    ResetLayoutState();
                    return;
                }
            }
        }

        /// <summary>
        /// Performs a layout calculation.
        /// </summary>
        /// <param name="children">The children.</param>
        /// <param name="panelSize">Size of the panel.</param>
        /// <param name="layoutState">The layout state.</param>
        protected override void PerformLayout(IEnumerable<UIElement> children, Size panelSize, object layoutState)
        {
            var layoutInfo = layoutState.GuardParam("layoutState").Is<LayoutInfo>().Value;
            var interior = layoutInfo.GetInteriorBounds(panelSize);
            foreach (var child in children)
            {
                Matrix transform;
                RelativeCartesianScalePanel.GroupInfo edgeGroup;
                var edge = GetEdge(child);
                if (!layoutInfo.TryGetEdgeGroup(edge, child, out edgeGroup))
                {
                    var point = GetPrimaryPosition(child, layoutInfo.IsInverted);
                    var xAlignment = point.Item2;
                    var yAlignment = GetRelativeVerticalAlignment(child);
                    var xAlignmentOffset = xAlignment.ToRelativeFactor();
                    // The vertical factors are flipped so that relative vertical position 0 is the
                    // bottom of the interior.
                    var yAlignmentOffset = 1 - yAlignment.ToRelativeFactor();
                    var relativeXPosition = point.Item1;
                    var relativeYPosition = 1 - GetRelativeVerticalPosition(child);
                    var absoluteXPosition = relativeXPosition * interior.Width;
                    var absoluteYPosition = relativeYPosition * interior.Height;
                    var angle = GetRelativeOrientation(child).GetRotationAngle(0);
                    transform = GetStandardMatrix(child, angle, interior.TopLeft, new Point(absoluteXPosition, absoluteYPosition), new Point(xAlignmentOffset, yAlignmentOffset));
                }
                else if (double.IsNaN(GetMaximumStackSize(child)))
                {
                    // The margin is passed as zero here, unlike in ArrangeChild, so these bounds
                    // cover the full group area for the transform.
                    var edgeBounds = layoutInfo.GetEdgeBounds(edge, panelSize, edgeGroup, default(Thickness));
                    transform = edgeGroup.GetTransform(child, edgeBounds, edge, layoutInfo.IsInverted, 0);
                }
                else
                {
                    var margin = GetChildMargin(child);
                    var edgeBounds = layoutInfo.GetEdgeBounds(edge, panelSize, edgeGroup, margin);
                    RelativeScalePanel.SetLayoutInfo(child, LayoutInfo.FromBounds(edgeBounds));
                    transform = Matrix.Identity;
                    transform.Translate(edgeBounds.X, edgeBounds.Y);
                }

                // The child is only rearranged when its transform actually changed.
                if (UpdateTransform(child, transform))
                {
                    ArrangeChild(child, panelSize, layoutState);
                }
            }
        }

        private static void OnPanelLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d.AssertType<RelativeCartesianHostPanel>();
            // Any panel-level setting change discards the layout state, so the next measure starts
            // without a previous layout and nothing is held by the tolerance.
            panel.ResetLayoutState();
        }
    }
}
