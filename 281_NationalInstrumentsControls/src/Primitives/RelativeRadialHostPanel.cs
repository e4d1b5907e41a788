/*
 * Places children radially, either stacked on an outside or inside ring chosen by the Edge
 * attached property, or in the interior. PrepareLayout builds a fresh LayoutInfo on each layout
 * pass: it registers every child with its edge and group, then calls Complete, which sizes the
 * rings, sets EdgeSize and computes the desired radius. That LayoutInfo is returned as the layout
 * state and handed back to CalculateDesiredSize, PerformLayout and ArrangeChild. Those methods ask
 * it for interior and ring rectangles derived from the panel size. Changing ArcSweep or
 * EdgeSizeOverride discards the state and remeasures, and OnLayoutChanging discards it when a
 * child's edge group is missing.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Defines an area in which to position child <see cref="UIElement"/> objects on a radial basis.
    /// </summary>
    public class RelativeRadialHostPanel : RelativeHostPanel
    {
        /// <summary>
        /// Identifies the RelativeRadialHostPanel.Edge dependency property.
        /// </summary>
        public static readonly DependencyProperty EdgeProperty =
            DependencyProperty.RegisterAttached(
                "Edge",
                typeof(RadialEdge),
                typeof(RelativeRadialHostPanel),
                new PropertyMetadata(RadialEdge.None, OnAttachedLayoutStatePropertyChanged),
                DependencyPropertyCallbacks.IsValidEnum<RadialEdge>);

        /// <summary>
        /// The key keeps EdgeSize read-only from outside; only PrepareLayout writes it, through the
        /// private setter.
        /// </summary>
        private static readonly DependencyPropertyKey EdgeSizePropertyKey =
            DependencyProperty.RegisterReadOnly(
                "EdgeSize",
                typeof(double),
                typeof(RelativeRadialHostPanel),
                new PropertyMetadata(0d));

        /// <summary>
        /// Identifies the EdgeSize dependency property.
        /// </summary>
        public static readonly DependencyProperty EdgeSizeProperty =
            EdgeSizePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the RelativeRadialHostPanel.EdgeSizeOverride dependency property.
        /// </summary>
        public static readonly DependencyProperty EdgeSizeOverrideProperty =
            DependencyProperty.Register(
                "EdgeSizeOverride",
                typeof(double),
                typeof(RelativeRadialHostPanel),
                new PropertyMetadata(double.NaN, OnPanelLayoutChanged));

        /// <summary>
        /// Gets the RelativeRadialHostPanel.Edge attached property value from the specified object.
        /// </summary>
        /// <param name="element">The object from which to retrieve the Edge attached property value.</param>
        /// <returns>Returns a RelativeRadialHostPanel.Edge attached property value.</returns>
        public static RadialEdge GetEdge(UIElement element)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));
            return (RadialEdge)element.GetValue(EdgeProperty);
        }

        /// <summary>
        /// Sets the RelativeRadialHostPanel Edge attached property value into the specified object.
        /// </summary>
        /// <param name="element">The object on which to set the Edge attached property value.</param>
        /// <param name="value">The Edge attached property value to set.</param>
        public static void SetEdge(UIElement element, RadialEdge value)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));
            element.SetValue(EdgeProperty, value);
        }

        /// <summary>
        /// Rotates like Perpendicular, but being its own type lets ArrangeChild detect it with a
        /// type test and give such children the full interior diameter instead of the radius.
        /// </summary>
        private sealed class ContourOrientationImpl : RelativeOrientation
        {
            private ContourOrientationImpl()
            {
            }

            public override string Name
            {
                get
                {
                    return nameof(ContourOrientation);
                }
            }

            public override double GetRotationAngle(double baseAngle)
            {
                // Place all children perpendicular to their path
                return RelativeOrientation.Perpendicular.GetRotationAngle(baseAngle);
            }

            /// <summary>
            /// The private constructor can't be called from the enclosing class, so this is the
            /// single instance and type checks and reference checks agree.
            /// </summary>
            public static readonly ContourOrientationImpl Instance = new ContourOrientationImpl();
        }

        internal static RelativeOrientation ContourOrientation
        {
            get
            {
                return ContourOrientationImpl.Instance;
            }
        }

        /// <summary>
        /// Identifies the RelativeRadialHostPanel.DefaultDiameter dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultDiameterProperty =
            DependencyProperty.Register(
                "DefaultDiameter",
                typeof(double),
                typeof(RelativeRadialHostPanel),
                new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the RelativeRadialHostPanel.ArcSweep dependency property.
        /// </summary>
        public static readonly DependencyProperty ArcSweepProperty =
            DependencyProperty.Register(
                "ArcSweep",
                typeof(ArcSweep),
                typeof(RelativeRadialHostPanel),
                new PropertyMetadata(AngleUtility.FullCircleArc, OnPanelLayoutChanged));

        /// <summary>
        /// Gets the size of the edge area.
        /// </summary>
        public double EdgeSize
        {
            get { return (double)GetValue(EdgeSizeProperty); }
            private set { SetValue(EdgeSizePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the size used for the outside edge instead of the calculated one.
        /// </summary>
        public double EdgeSizeOverride
        {
            get { return (double)GetValue(EdgeSizeOverrideProperty); }
            set { SetValue(EdgeSizeOverrideProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default diameter of the panel.
        /// </summary>
        public double DefaultDiameter
        {
            get { return (double)GetValue(DefaultDiameterProperty); }
            set { SetValue(DefaultDiameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the arc along which children are placed.
        /// </summary>
        public ArcSweep ArcSweep
        {
            get { return (ArcSweep)GetValue(ArcSweepProperty); }
            set { SetValue(ArcSweepProperty, value); }
        }
        
        /// <summary>
        /// Builds the layout information for the children of this panel.
        /// </summary>
        protected override object PrepareLayout(object previousState)
        {
            // The layout mode is read from RelativeRadialScalePanel's attached property on this
            // panel. Nested mode uses unit relative bounds instead of bounds derived from the arc.
            var layoutMode = RelativeRadialScalePanel.GetLayoutMode(this);
            var layout = new LayoutInfo(ArcSweep, layoutMode, EdgeSizeOverride);

            // Children are added in index order; the index makes a unique group id for any child
            // without a positive group.
            for (int childIndex = 0; childIndex < InternalChildren.Count; childIndex++)
            {
                var child = InternalChildren[childIndex];
                var edge = GetEdge(child);
                layout.AddChild(child, childIndex, edge);
            }
            // Complete must follow the last AddChild. It returns the outside ring's size, or the
            // inside ring's when there is no outside ring, or 0 when there is no ring.
            EdgeSize = layout.Complete();
            return layout;
        }

        #region Measure

        /// <summary>
        /// Called to calculate the desired size that will be returned by <see cref="Measure(Size)"/>.
        /// </summary>
        /// <param name="availableSize">
        /// The available size.
        /// This value is determined by the user's layout and will affect how much of the 
        /// total area is used by the panel.
        /// </param>
        /// <returns>The total area desired by this panel.</returns>
        protected override Size CalculateDesiredSize(Size availableSize, object layoutState)
        {
            // The state must be the LayoutInfo returned by PrepareLayout.
            var layout = layoutState.GuardParam(nameof(layoutState)).Is<LayoutInfo>().Value;
            
            double desiredDiameter = DefaultDiameter;
            // Required radius is outside size plus the larger of the minimum interior radius and
            // the inside size. Example: outside 10, inside 5 and minimum interior 20 give a radius
            // of 30 and a diameter of 60; a DefaultDiameter of 80 then wins through Math.Max.
            double requiredDiameter = 2 * layout.GetDesiredRadius();
            double diameter = Math.Max(desiredDiameter.NotSpecialValueOrDefault(0), requiredDiameter);

            return ArcSweep.GetDesiredSize(
                layout.RelativeBounds,
                availableSize,
                diameter,
                0,
                0);
        }

        /// <summary>
        /// Called to measure a child during the layout process.
        /// </summary>
        /// <param name="availableSize">The available size.</param>
        protected override void MeasureChild(UIElement child, Size availableSize)
        {
            // Gives bounded-stack edge children a placeholder layout info carrying the ArcSweep
            // before the base measure runs.
            SetInitialLayoutInfo(child);
            
            base.MeasureChild(child, availableSize);
        }
        #endregion // Measure

        #region Arrange

        /// <summary>
        /// Called to place a single child within the panel.
        /// </summary>
        /// <param name="child">Child to place.</param>
        /// <param name="panelSize">The absolutely sized area of the panel.</param>
        protected override void ArrangeChild(
            UIElement child,
            Size panelSize,
            object layoutState)
        {
            var layout = layoutState.GuardParam(nameof(layoutState)).Is<LayoutInfo>().Value;

            RelativeRadialScalePanel.GroupInfo edgeGroup;
            var edge = GetEdge(child);
            // Repeats the placeholder step, since arrange can reach a child whose layout info is
            // still empty.
            SetInitialLayoutInfo(child);
            // This returns false only for RadialEdge.None, so interior children take the else
            // branch.
            if (layout.TryGetEdgeGroup(edge, child, out edgeGroup))
            {
                // Without a maximum stack size the child uses the base arrange with the ring's
                // square size; with one, ArrangeChildCore gets the ring size and the ArcSweep.
                if (double.IsNaN(GetMaximumStackSize(child)))
                {
                    var edgeBounds = layout.GetEdgeBounds(edge, panelSize, edgeGroup);
                    Size arrangeSize = edgeBounds.Size;
                    base.ArrangeChild(child, arrangeSize, layoutState);
                }
                else
                {
                    var edgeBounds = layout.GetEdgeBounds(edge, panelSize, edgeGroup);
                    ArrangeChildCore(child, edgeBounds.Size, layout.ArcSweep);
                }
            }
            else
            {
                var interiorBounds = layout.GetInteriorBounds(panelSize);
                // The interior width is used as the diameter.
                double interiorDiameter = interiorBounds.Width;
                double interiorRadius = interiorDiameter / 2;
                Size layoutSize;
                // Contour children are sized within the full diameter using their relative height;
                // others get a radius-sized square. Example: an interior width of 200 gives
                // 200×200 or 100×100, and a radius of 100 is passed to ArrangeChildCore.
                if (GetRelativeOrientation(child) is ContourOrientationImpl)
                {
                    double arrangeHeight = GetRelativeHeight(child);
                    var desiredSize = new Size(interiorDiameter, interiorDiameter);
                    layoutSize = GetChildArrangeSize(child,
                                                     desiredSize,
                                                     arrangeHeight,
                                                     arrangeHeight);
                }
                else
                {
                    var desiredSize = new Size(interiorRadius, interiorRadius);
                    layoutSize = GetChildArrangeSize(child, desiredSize);
                }

                ArrangeChildCore(child, layoutSize, interiorRadius);
            }
        }
        #endregion // Arrange

        #region OnLayoutChanging

        /// <summary>
        /// Raises the LayoutChanging event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLayoutChanging(EventArgs e)
        {
            base.OnLayoutChanging(e);
            // With no layout state built yet there is nothing to check.
            var layout = TryGetLayoutState().AssertTypeOrNull<LayoutInfo>();
            if (layout == null)
            {
                return;
            }

            foreach (UIElement child in InternalChildren)
            {
                var edge = GetEdge(child);
                // A child whose edge and group weren't registered by the last PrepareLayout makes
                // the state stale. One such child is enough to reset it, hence the break.
                if (layout.HasEdgeGroup(edge, child))
                {
                    continue;
                }

                Log.Verbose(LogCategory,  
                    "Found child without layout information for edge {0}: {1}",
                    edge,
                    Log.Format(child));

                ResetLayoutState();
                break;
            }
        }

        #endregion // OnLayoutChanging

        #region PerformLayout

        /// <summary>
        /// Preforms that actual layout of children.
        /// </summary>
        /// <param name="panelSize">The absolutely sized area of the children.</param>
        protected override void PerformLayout(
            IEnumerable<UIElement> children,
            Size panelSize,
            object layoutState)
        {
            var layout = layoutState.GuardParam(nameof(layoutState)).Is<LayoutInfo>().Value;
            // Both calls reuse the interior rectangle cached for this panel size.
            var relativeBounds = layout.GetInteriorBounds(panelSize);
            var interior = layout.GetInterior(panelSize);

            foreach (var child in children)
            {
                var edge = GetEdge(child);
                RelativeRadialScalePanel.GroupInfo edgeGroup;
                Matrix transform;
                // There are three cases. Interior children use the shared interior group.
                // Unbounded ring children use their group's transform. Bounded ring children are
                // only translated.
                if (!layout.TryGetEdgeGroup(edge, child, out edgeGroup))
                {
                    transform = interior.GetTransform(child, relativeBounds, layout.ArcSweep, RadialEdge.None, false, null);
                }
                else if (double.IsNaN(GetMaximumStackSize(child)))
                {
                    var bounds = layout.GetEdgeBounds(edge, panelSize, edgeGroup);
                    transform = edgeGroup.GetTransform(child, bounds, layout.ArcSweep, edge, false, 0);
                }
                else
                {
                    var fullBounds = layout.GetEdgeBounds(edge, panelSize, edgeGroup);
                    // The child's layout info becomes the ring's size at origin zero with the
                    // ArcSweep as state, and the translation supplies the position.
                    RelativeScalePanel.SetLayoutInfo(child, layout.FromBounds(fullBounds));
                    transform = Matrix.Identity;
                    transform.Translate(fullBounds.X, fullBounds.Y);
                }
                
                // The child is re-arranged only when UpdateTransform returns true.
                if (UpdateTransform(child, transform))
                {
                    ArrangeChild(child, panelSize, layoutState);
                }
            }
        }

        #endregion // PerformLayout

        #region Layout Invalidation

        /// <summary>
        /// Shared by ArcSweep and EdgeSizeOverride. Dropping the layout state makes the next pass
        /// call PrepareLayout again, so the new values reach a new LayoutInfo.
        /// </summary>
        private static void OnPanelLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d.AssertType<RelativeRadialHostPanel>();
            
            panel.ResetLayoutState();
            panel.InvalidateMeasure();
        }
        #endregion // Layout Invalidation

        #region Helpers

        /// <summary>
        /// Acts only on ring children with a maximum stack size whose layout info bounds are still
        /// empty; existing layout info is left untouched.
        /// </summary>
        private void SetInitialLayoutInfo(UIElement child)
        {
            var edge = GetEdge(child);
            var maxStackSize = GetMaximumStackSize(child);
            var layoutInfo = RelativeScalePanel.GetLayoutInfo(child);
            if (edge != RadialEdge.None && !double.IsNaN(maxStackSize) && layoutInfo.Bounds.IsEmpty)
            {
                var arcSweep = ArcSweep;
                RelativeScalePanel.SetLayoutInfo(child, new RelativePanelLayoutInfo(Rect.Empty, arcSweep));
            }
        }

        /// <summary>
        /// Per-pass state: ring infos are created on first use, and the interior rectangle and
        /// interior group are cached and recomputed only when the panel size or interior height
        /// changes.
        /// </summary>
        private sealed class LayoutInfo
        {
            private const int EdgeStackId = 0;

            private RelativeRadialScalePanel.LayoutInfo _outsideEdge;
            private RelativeRadialScalePanel.LayoutInfo _insideEdge;
            private RelativeRadialScalePanel.GroupInfo _interior;

            public ArcSweep ArcSweep { get; }
            private readonly double _edgeSizeOverride;
            public Rect RelativeBounds { get; }

            /// <summary>
            /// Size.Empty never equals a real panel size, so the first GetInteriorBounds call
            /// computes the interior.
            /// </summary>
            private Size _lastPanelSize = Size.Empty;
            private Rect _lastInterior = Rect.Empty;
            private double _desiredRadius = double.NaN;
            /// <summary>
            /// Grows to cover the minimum size of every visible child, including ring children.
            /// </summary>
            private Size _minimumInteriorSize = MathUtility.MinimumShapeSize;

            public LayoutInfo(ArcSweep arcSweep, RadialLayoutMode layoutMode, double edgeSizeOverride)
            {
                _edgeSizeOverride = edgeSizeOverride;
                // The frozen current value means later changes to the panel's ArcSweep can't alter
                // this state in mid-pass.
                ArcSweep = arcSweep.GetCurrentValueAsFrozen().AssertType<ArcSweep>();
                RelativeBounds = layoutMode == RadialLayoutMode.Nested
                    ? new Rect(0, 0, 1, 1)
                    : arcSweep.GetRelativeBounds();
            }

            public void AddChild(UIElement child, int childIndex, RadialEdge edge)
            {
                // Collapsed children don't raise the minimum interior size.
                if (child.Visibility != Visibility.Collapsed)
                {
                    var minimumSize = GetMinimumSize(child);
                    _minimumInteriorSize = MathUtility.Max(_minimumInteriorSize, minimumSize);
                }

                if (edge == RadialEdge.None)
                {
                    return;
                }

                var farOverhang = GetFarOverhang(child);
                var nearOverhang = GetNearOverhang(child);
                var childMaxStackSize = GetMaximumStackSize(child);

                // Without a maximum the measured height is used; with one, the vertical margin is
                // added. Example: a maximum of 20 with margins of 2 and 3 gives 25.
                if (double.IsNaN(childMaxStackSize))
                {
                    childMaxStackSize = child.DesiredSize.Height;
                }
                else
                {
                    var margin = GetChildMargin(child);
                    childMaxStackSize += margin.Top + margin.Bottom;
                }

                var edgeGroup = RelativeScalePanel.GetGroup(child);
                // Groups at or below the default get a unique negative id, such as int.MinValue +
                // 3 for index 3, so each forms its own group. That id is stored on the child so
                // lookups find it, and because it stays at or below the default it is reassigned
                // on the next pass.
                if (edgeGroup <= default(RelativeScalePanelGroup))
                {
                    edgeGroup = (RelativeScalePanelGroup)(int.MinValue + childIndex);
                    RelativeScalePanel.SetGroup(child, edgeGroup);
                }

                var edgeInfo = GetEdgeInfo(edge);
                // Collapsed children are still registered, with size 0, so group lookups succeed
                // while they add no thickness or overhang.
                if (child.Visibility == Visibility.Collapsed)
                {
                    edgeInfo.AddChildToGroup(RelativeScalePanelStack.Default, edgeGroup, 0);
                }
                else
                {
                    edgeInfo.AddChildToGroup(RelativeScalePanelStack.Default,
                                       edgeGroup, childMaxStackSize);
                    edgeInfo.UpdateOverhang(nearOverhang, farOverhang);
                }
            }

            public double Complete()
            {
                _outsideEdge?.Complete();
                _insideEdge?.Complete();

                // The minimum interior radius is the larger side of the rounded-up minimum size;
                // for example, 12.3×7 gives 13.
                var minimumSize = _minimumInteriorSize.Ceiling();
                double minimumInteriorRadius = Math.Max(minimumSize.Width, minimumSize.Height);

                _desiredRadius = CalculateEdgeSizesAndDesiredSize(
                    minimumInteriorRadius,
                    GetEdgeSize(_outsideEdge),
                    GetEdgeSize(_insideEdge));

                return GetEdgeSize(_outsideEdge ?? _insideEdge);
            }

            public double GetDesiredRadius()
            {
                return _desiredRadius;
            }

            public Rect GetInteriorBounds(Size panelSize)
            {
                // The interior is recalculated only when the panel size changes. A non-NaN
                // EdgeSizeOverride replaces the computed outside ring size.
                if (panelSize != _lastPanelSize)
                {
                    _lastPanelSize = panelSize;
                    var outsideEdgeSize = double.IsNaN(_edgeSizeOverride) ? GetEdgeSize(_outsideEdge) : _edgeSizeOverride;
                    _lastInterior = CalculateInterior(panelSize, RelativeBounds, outsideEdgeSize);
                }
                return _lastInterior;
            }

            public Rect GetEdgeBounds(RadialEdge edge, Size panelSize, RelativeRadialScalePanel.GroupInfo edgeGroup)
            {
                var interiorBounds = GetInteriorBounds(panelSize);
                // Inside groups move inward by their offset and outside groups move outward, so
                // the square shrinks or grows by twice the offset, never below zero. Example: an
                // interior at (20,20) with width 160 and an offset of 10 gives (30,30,140,140)
                // inside or (10,10,180,180) outside.
                var edgeOffset = edge == RadialEdge.Inside ? edgeGroup.Offset : -edgeGroup.Offset;
                var edgeSize = Math.Max(0, interiorBounds.Width - (2 * edgeOffset));
                return new Rect(
                    interiorBounds.X + edgeOffset,
                    interiorBounds.Y + edgeOffset,
                    edgeSize,
                    edgeSize);
            }

            public RelativePanelLayoutInfo FromBounds(Rect fullBounds)
            {
                // Only the size is kept; PerformLayout supplies the position as a translation.
                return new RelativePanelLayoutInfo(new Rect(fullBounds.Size), ArcSweep);
            }

            public bool HasEdgeGroup(RadialEdge edge, UIElement child)
            {
                // Interior children need no group, so they always count as registered.
                if (edge == RadialEdge.None)
                {
                    return true;
                }

                var edgeInfo = GetEdgeInfo(edge);
                var groupId = RelativeScalePanel.GetGroup(child);
                return edgeInfo.HasGroup(RelativeScalePanelStack.Default, groupId);
            }

            public bool TryGetEdgeGroup(RadialEdge edge, UIElement child, out RelativeRadialScalePanel.GroupInfo edgeGroup)
            {
                // The result depends only on the edge: every edge other than None returns true
                // with whatever group GetGroup finds for the child's group id.
                if (edge == RadialEdge.None)
                {
                    edgeGroup = null;
                    return false;
                }

                var edgeInfo = GetEdgeInfo(edge);
                var groupId = RelativeScalePanel.GetGroup(child);
                edgeGroup = edgeInfo.GetGroup(RelativeScalePanelStack.Default, groupId);
                return true;
            }

            public RelativeRadialScalePanel.GroupInfo GetInterior(Size panelSize)
            {
                var bounds = GetInteriorBounds(panelSize);
                var height = bounds.Height / 2;
                // The interior group is rebuilt only when half the interior height differs from
                // its current size.
                if (_interior == null || !MathUtility.AreClose(_interior.Size, height))
                {
                    _interior = new RelativeRadialScalePanel.GroupInfo(RelativeScalePanelGroup.Default);
                    _interior.UpdateSize(height);
                }
                return _interior;
            }

            private static double GetEdgeSize(RelativeRadialScalePanel.LayoutInfo edge)
            {
                // A ring that was never created counts as size 0.
                return edge?.LargestStackSize ?? 0;
            }

            private static double CalculateEdgeSizesAndDesiredSize(double minimumInteriorRadius, double outsideSize, double insideSize)
            {
                return outsideSize + Math.Max(minimumInteriorRadius, insideSize);
            }

            private static Rect CalculateInterior(Size panelSize, Rect relativeBounds, double outsideSize)
            {
                return ArcSweep.GetFullBounds(relativeBounds, panelSize, outsideSize, 0);
            }

            private RelativeRadialScalePanel.LayoutInfo GetEdgeInfo(RadialEdge edge)
            {
                // Any edge other than Outside maps to the inside ring at the Near position;
                // callers filter out None first.
                return edge == RadialEdge.Outside
                    ? EnsureEdgeInfo(ref _outsideEdge, RelativePosition.Far, ArcSweep)
                    : EnsureEdgeInfo(ref _insideEdge, RelativePosition.Near, ArcSweep);
            }

            private static RelativeRadialScalePanel.LayoutInfo EnsureEdgeInfo(ref RelativeRadialScalePanel.LayoutInfo edgeInfo, RelativePosition position, ArcSweep arcSweep)
            {
                // Creates the ring info on first use and stores it through the ref, so later calls
                // reuse the same instance.
                if (edgeInfo == null)
                {
                    edgeInfo = new RelativeRadialScalePanel.LayoutInfo(arcSweep, position, false);
                }
                return edgeInfo;
            }
        }
        #endregion // Helpers
    }
}
