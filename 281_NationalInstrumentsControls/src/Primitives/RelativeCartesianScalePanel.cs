/*
 * Lays out children along one edge of a region chosen by Orientation and Position, placing them in
 * numbered stacks and groups that are stacked perpendicular to that edge. PrepareLayout walks the
 * children once and records its results in a LayoutInfo: each group grows to its tallest child,
 * and the panel notes the widest child and how far children overhang the panel's ends. Complete
 * then assigns group offsets and records which groups of different stacks overlap.
 * CalculateDesiredSize, GetPanelBounds, ArrangeChild and PerformLayout all read that state.
 * Children carrying a MaximumStackSize are sized from values another panel's
 * SetAttachedLayoutInformation wrote onto them, and PerformLayout hands their group bounds back
 * through SetLayoutInfo.
 */
namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using JetBrains.Annotations;
    using Internal;
    using Restricted;

    /// <include file='RelativeScalePanel/RelativeCartesianScalePanel.include' path='Class[@name="RelativeCartesianScalePanel"]/*'/>
    public class RelativeCartesianScalePanel : RelativeScalePanel
    {
        #region Orientation

        /// <summary>
        /// The DependencyProperty for the <see cref="Orientation"/> property.
        /// </summary>
        /// <NonShipping/>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(RelativeCartesianScalePanel),
                new PropertyMetadata(Orientation.Horizontal, OnPanelLayoutChanged),
                DependencyPropertyCallbacks.IsValidEnum<Orientation>);

        /// <summary>
        /// Gets or sets the orientation of child elements in this panel when they are arranged along horizontal axis.
        /// </summary>
        /// <value>The orientation of child elements in this panel when they are arranged along horizontal axis.</value>
        /// <NonShipping/>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        #endregion

        #region Position

        /// <summary>
        /// The DependencyProperty for the <see cref="Position"/> property.
        /// </summary>
        /// <NonShipping/>
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register(nameof(Position), typeof(RelativePosition), typeof(RelativeCartesianScalePanel),
                new PropertyMetadata(RelativePosition.Near, OnPanelLayoutChanged),
                DependencyPropertyCallbacks.IsValidEnum<RelativePosition>);

        /// <summary>
        /// Gets or sets the position where this panel is arranged.
        /// </summary>
        /// <value>The position where this panel is arranged.</value>
        /// <NonShipping/>
        public RelativePosition Position
        {
            get { return (RelativePosition)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        #endregion

        #region IsInverted

        /// <summary>
        /// The DependencyProperty for the <see cref="IsInverted"/> property.
        /// </summary>
        /// <NonShipping/>
        public static readonly DependencyProperty IsInvertedProperty = DependencyProperty.Register(
            nameof(IsInverted),
            typeof(bool),
            typeof(RelativeCartesianScalePanel),
            new PropertyMetadata(false, OnPanelLayoutChanged));

        /// <summary>
        /// Gets or sets the value indicating whether the panel is rendered inverted.
        /// </summary>
        /// <value>True if the panel is rendered inverted.</value>
        /// <NonShipping/>
        public bool IsInverted
        {
            get { return (bool)GetValue(IsInvertedProperty); }
            set { SetValue(IsInvertedProperty, value); }
        }

        #endregion

        #region IncludeOverhangInSize

        /// <summary>
        /// The DependencyProperty for the "IncludeOverhangInSize" property of this panel.
        /// </summary>
        /// <NonShipping/>
        public static readonly DependencyProperty IncludeOverhangInSizeProperty =
             DependencyProperty.RegisterAttached(
                "IncludeOverhangInSize", typeof(bool), typeof(RelativeCartesianScalePanel),
                new PropertyMetadata(true, IncludeOverhangInSizeChanged));

        /// <summary>
        /// Gets a value indicating whether to include the overhang of child elements contained by this <see cref="RelativeScalePanel"/>
        /// when calculating the final render size of the panel.
        /// </summary>
        /// <param name="element">The element on which to query the value of the "IncludeOverhangInSize" property.</param>
        /// <returns>True if the overhang of child elements contained by this <see cref="RelativeScalePanel"/> is included
        /// when calculating the final render size of the panel.</returns>
        /// <NonShipping/>
        public static bool GetIncludeOverhangInSize(UIElement element)
        {
            // The guard throws for a null element before the value is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));

            // The default is true. CalculateDesiredSize and GetPanelBoundsCore read this value on
            // the panel itself, and OnAttachedLayoutInformationTargetChanged may bind it to an
            // ancestor's value.
            return (bool)element.GetValue(IncludeOverhangInSizeProperty);
        }

        /// <summary>
        /// Sets a value indicating whether to include the overhang of child elements contained by this <see cref="RelativeScalePanel"/>
        /// when calculating the final render size of the panel.
        /// </summary>
        /// <param name="element">The element on which to set the "IncludeOverhangInSize" property.</param>
        /// <param name="value">A value indicating whether to include the overhang of child elements contained by this <see cref="RelativeScalePanel"/>
        /// when calculating the final render size of the panel.</param>
        public static void SetIncludeOverhangInSize(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));

            element.SetValue(IncludeOverhangInSizeProperty, value);
        }

        #endregion

        #region GroupInfo

        /// <summary>
        /// Holds one group's extent in the stacking direction as an OcclusionBounds pair, Near and
        /// Far. It also holds the set of groups in other stacks whose extent overlaps it, which
        /// PerformLayout passes to occlusion testing.
        /// </summary>
        internal sealed class GroupInfo
        {
            private readonly HashSet<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>> _overlappingGroups;
            private OcclusionBounds _bounds;

            public GroupInfo(RelativeScalePanelGroup id)
            {
                _overlappingGroups = new HashSet<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>>();
                Id = id;
            }

            public RelativeScalePanelGroup Id { get; }

            /// <summary>
            /// Offset and Size are both derived from _bounds, so changing one means rebuilding the
            /// bounds from the other.
            /// </summary>
            public double Offset => _bounds.Near;

            public double Size => _bounds.Far - _bounds.Near;

            public IEnumerable<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>> OverlappingGroups => _overlappingGroups;

            /// <summary>
            /// Moves the group to a new start and keeps its current size. For example, bounds (0,
            /// 12) moved to 30 become (30, 42).
            /// </summary>
            public void UpdateOffset(double offset)
            {
                _bounds = new OcclusionBounds(offset, offset + Size);
            }

            /// <summary>
            /// Groups only grow. A smaller or equal size is ignored and returns false, and the
            /// caller uses that result to decide whether cached stack sizes must be recomputed.
            /// </summary>
            public bool UpdateSize(double primarySize)
            {
                if (primarySize <= Size)
                {
                    return false;
                }

                _bounds = new OcclusionBounds(Offset, Offset + primarySize);
                return true;
            }

            /// <summary>
            /// The comparison decides the result: zero means the two extents overlap, so the other
            /// group is recorded together with the stack it belongs to. The sign is returned so the
            /// caller can stop scanning once the other groups lie past this one.
            /// </summary>
            public int UpdateOverlap([NotNull] GroupInfo other, RelativeScalePanelStack stack)
            {
                var comparison = OcclusionBoundsOverlapComparer.Instance.Compare(_bounds, other._bounds);
                if (comparison == 0)
                {
                    _overlappingGroups.Add(Create.Pair(stack, other.Id));
                }

                return comparison;
            }

            /// <summary>
            /// Builds the matrix that places an ordinary child inside this group. The along-edge
            /// position is the child's relative horizontal position times the edge-oriented width.
            /// The cross position is the group offset, or offsetOverride, plus the relative
            /// vertical position times the group size. For vertical edges the two coordinates and
            /// alignment factors are swapped, and the result is rotated by the child's relative
            /// orientation about the edge's base angle.
            /// </summary>
            public Matrix GetTransform([NotNull] UIElement child, Rect panelBounds, CartesianEdge edge, bool isInverted, double? offsetOverride = null)
            {
                double edgeBaseAngle;
                Orientation orientation;
                RelativePosition position;
                FrameworkExtensions.Decompose(edge, out orientation, out position, out edgeBaseAngle);

                var isHorizontal = orientation.IsHorizontal();
                var isNear = position == RelativePosition.Near;

                var alignedPosition = RelativePanel.GetPrimaryPosition(child, isInverted);
                var alignment = alignedPosition.Item2;
                var verticalAlignment = RelativePanel.GetRelativeVerticalAlignment(child);

                var horizontalAlignmentFactor = alignment.ToRelativeFactor();
                var verticalAlignmentFactor = verticalAlignment.ToRelativeFactor();

                var size = RelativePanel.GetEdgeOrientedSize(edge, panelBounds.Size);

                // An offsetOverride of null falls back to this group's own Offset.
                var offset = offsetOverride ?? Offset;
                // This branch runs for a horizontal orientation at the far position or a vertical
                // one at the near position. There the vertical alignment factor is mirrored, and
                // the offset is taken from the other side, scaled by that mirrored factor. For
                // example, height 40, offset 10 and factor 0.25 give a factor of 0.75 and an
                // offset of (40 - 10) * 0.75 = 22.5.
                if (isNear != isHorizontal)
                {
                    var adjustedVerticalAlignmentFactor = 1 - verticalAlignmentFactor;
                    offset = (size.Height - offset) * adjustedVerticalAlignmentFactor;
                    verticalAlignmentFactor = adjustedVerticalAlignmentFactor;
                }

                var horizontalPosition = alignedPosition.Item1;
                var verticalPosition = RelativePanel.GetRelativeVerticalPosition(child);
                var primaryPosition = horizontalPosition * size.Width;
                var secondaryPosition = offset + verticalPosition * Size;

                // The computations above are written for a horizontal edge, so for a vertical edge
                // the primary and secondary values trade axes.
                if (!isHorizontal)
                {
                    Pair.Swap(ref horizontalAlignmentFactor, ref verticalAlignmentFactor);
                    Pair.Swap(ref primaryPosition, ref secondaryPosition);
                }

                var angle = RelativePanel.GetRelativeOrientation(child).GetRotationAngle(edgeBaseAngle);
                var transform = RelativePanel.GetStandardMatrix(
                    child,
                    angle,
                    panelBounds.TopLeft,
                    new Point(primaryPosition, secondaryPosition),
                    new Point(horizontalAlignmentFactor, verticalAlignmentFactor));

                // Applies the child's margin as a translation after the standard matrix, taking
                // into account the rotation angle used for the child.
                var marginHack = RelativePanel.MarginHack(RelativePanel.GetChildMargin(child), angle);

                transform.Translate(marginHack.X, marginHack.Y);

                return transform;
            }
        }

        #endregion

        #region StackInfo

        /// <summary>
        /// Holds the groups of one stack and the stack's total size in the stacking direction.
        /// Groups are created on first access through the lazy map's factory.
        /// </summary>
        internal sealed class StackInfo
        {
            /// <summary>
            /// This field starts at zero, not NaN, and becomes NaN only when AddChildToGroup grows
            /// a group. GetSize recomputes the size, and with it every group offset, only when the
            /// field is NaN.
            /// </summary>
            private double _stackSize;

            private readonly LazyLocalMap<RelativeScalePanelGroup, GroupInfo> _groups =
                new LazyLocalMap<RelativeScalePanelGroup, GroupInfo>(i => new GroupInfo(i));

            public StackInfo(RelativeScalePanelStack id)
            {
                Id = id;
            }

            public RelativeScalePanelStack Id { get; }

            public double GetSize()
            {
                if (double.IsNaN(_stackSize))
                {
                    _stackSize = CalculateOffsetsAndStackSize(_groups.CurrentItems);
                }

                return _stackSize;
            }

            /// <summary>
            /// Records overlaps between each non-empty group here and the non-empty groups of the
            /// given stacks. Within each other stack the groups are visited in increasing offset
            /// order. The scan stops at the first group that the comparer ranks after this group,
            /// because later groups start further out.
            /// </summary>
            public void UpdateOverlap([NotNull] ICollection<StackInfo> other)
            {
                foreach (var group in _groups.CurrentValues)
                {
                    // Zero-size groups belong to collapsed or hidden children and take no part in
                    // overlap.
                    if (group.Size.IsExactly(0))
                    {
                        continue;
                    }

                    foreach (var otherStack in other)
                    {
                        foreach (var otherGroup in otherStack._groups.CurrentValues.OrderBy(g => g.Offset))
                        {
                            if (otherGroup.Size.IsExactly(0))
                            {
                                continue;
                            }

                            if (group.UpdateOverlap(otherGroup, otherStack.Id) < 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Uses CurrentlyContainsKey so that asking whether a group exists does not go through
            /// the indexer, whose factory supplies entries.
            /// </summary>
            public bool HasGroup(RelativeScalePanelGroup groupId)
            {
                return _groups.CurrentlyContainsKey(groupId);
            }

            public GroupInfo GetGroup(RelativeScalePanelGroup groupId)
            {
                return _groups[groupId];
            }

            /// <summary>
            /// Grows the group to the child's size. The baseline group rounds down and every other
            /// group rounds up, so 12.4 becomes 12 for the baseline and 13 otherwise. When the
            /// group actually grows, the cached stack size is marked NaN so the next GetSize
            /// recalculates it.
            /// </summary>
            public bool AddChildToGroup(RelativeScalePanelGroup groupId, double primarySize)
            {
                var info = _groups[groupId];
                var increasedSize = groupId == RelativeScalePanelGroup.Baseline
                    ? Math.Floor(primarySize)
                    : Math.Ceiling(primarySize);

                var result = info.UpdateSize(increasedSize);
                if (result)
                {
                    _stackSize = double.NaN;
                }

                return result;
            }

            /// <summary>
            /// Places groups end to end in ascending group order. Each group's offset is the sum of
            /// the sizes before it, and the total is returned. For example, sizes 10, 5 and 8 give
            /// offsets 0, 10 and 15 and a stack size of 23.
            /// </summary>
            private static double CalculateOffsetsAndStackSize(IEnumerable<KeyValuePair<RelativeScalePanelGroup, GroupInfo>> groups)
            {
                var result = 0.0;

                foreach (var group in groups.OrderBy(kvp => kvp.Key))
                {
                    var info = group.Value;
                    info.UpdateOffset(result);
                    result += info.Size;
                }

                return result;
            }
        }

        #endregion

        #region LayoutInfo

        /// <summary>
        /// Holds the result of one PrepareLayout pass. This covers the edge, its base angle and the
        /// inversion flag, the stacks and groups, the largest along-edge child extent, the near and
        /// far overhangs, and the largest stack size.
        /// </summary>
        internal sealed class LayoutInfo
        {
            private double _nearOverhang;
            private double _farOverhang;

            private double _largestChildSize;
            /// <summary>
            /// Like StackInfo's size field, this starts at zero and becomes NaN only after some
            /// group grows. EnsureLargestStackSizeAndOffsets then recomputes it along with all
            /// offsets and overlaps.
            /// </summary>
            private double _largestStackSize;

            public CartesianEdge Edge { get; }

            public double EdgeBaseAngle { get; }

            public bool IsInverted { get; }

            private readonly LazyLocalMap<RelativeScalePanelStack, StackInfo> _stacks =
                new LazyLocalMap<RelativeScalePanelStack, StackInfo>(i => new StackInfo(i));

            /// <summary>
            /// Maps the orientation and position to a CartesianEdge and keeps that edge's base
            /// angle for rotating children into the edge's frame.
            /// </summary>
            public LayoutInfo(Orientation orientation, RelativePosition position, bool isInverted)
            {
                double edgeBaseAngle;
                var isHorizontal = orientation.IsHorizontal();
                var isNear = position == RelativePosition.Near;

                Edge = isHorizontal.ToEdge(isNear);
                Edge.Decompose(out orientation, out position, out edgeBaseAngle);

                EdgeBaseAngle = edgeBaseAngle;
                IsInverted = isInverted;
            }

            public double NearOverhang => _nearOverhang;

            public double FarOverhang => _farOverhang;

            public double LargestChildSize => _largestChildSize;

            public double LargestStackSize => EnsureLargestStackSizeAndOffsets();

            /// <summary>
            /// Must run after all children are added so that group offsets and overlap sets are
            /// current before arrange and layout read them.
            /// </summary>
            public void Complete()
            {
                EnsureLargestStackSizeAndOffsets();
            }

            /// <summary>
            /// Shrinks the extent along the edge by both overhangs when they are included, never
            /// below zero. It then shifts the start past the overhang that lies at the start, and
            /// inversion decides which overhang that is. For example, a width of 200 with near 6
            /// and far 4, not inverted, gives X = 6 and width 190.
            /// </summary>
            public Rect GetPanelBounds(Size panelSize, bool includeOverhang)
            {
                var result = new Rect(panelSize);
                var overhang = includeOverhang ? NearOverhang + FarOverhang : 0;

                if (Edge.IsHorizontal())
                {
                    result.Width = Math.Max(0, result.Width - overhang);
                    if (includeOverhang)
                    {
                        result.X += IsInverted ? FarOverhang : NearOverhang;
                    }
                }
                else
                {
                    result.Height = Math.Max(0, result.Height - overhang);
                    if (includeOverhang)
                    {
                        result.Y += IsInverted ? NearOverhang : FarOverhang;
                    }
                }

                return result;
            }

            /// <summary>
            /// Checks that the stack exists first so the query does not go through the stack map's
            /// factory-backed indexer.
            /// </summary>
            public bool HasGroup(RelativeScalePanelStack stackId, RelativeScalePanelGroup groupId)
            {
                return _stacks.CurrentlyContainsKey(stackId) && _stacks[stackId].HasGroup(groupId);
            }

            public GroupInfo GetGroup(RelativeScalePanelStack stackId, RelativeScalePanelGroup groupId)
            {
                return _stacks[stackId].GetGroup(groupId);
            }

            /// <summary>
            /// Any growth invalidates the cached largest stack size so it and the offsets are
            /// recomputed on next access.
            /// </summary>
            public void AddChildToGroup(RelativeScalePanelStack stackId, RelativeScalePanelGroup groupId, double primarySize)
            {
                var result = _stacks[stackId].AddChildToGroup(groupId, primarySize);
                if (result)
                {
                    _largestStackSize = double.NaN;
                }
            }

            /// <summary>
            /// Updates the largest child extent with the rounded-up extent. Then, if
            /// IsOverhangingPosition places the child at an end, it records how far the child
            /// sticks out there. The near side gets extent times the alignment factor and the far
            /// side gets extent times one minus it. For example, an extent of 30 with factor 0.25
            /// gives a near overhang of 8 or a far overhang of 23.
            /// </summary>
            public void UpdateOverhang(double secondarySize, double relativePosition, double alignmentFactor)
            {
                Math.Ceiling(secondarySize).UseIfLarger(ref _largestChildSize);

                switch (IsOverhangingPosition(relativePosition))
                {
                    case RelativeLocation.Near:
                        Math.Ceiling(secondarySize * alignmentFactor).UseIfLarger(ref _nearOverhang);
                        break;
                    case RelativeLocation.Far:
                        Math.Ceiling(secondarySize * (1 - alignmentFactor)).UseIfLarger(ref _farOverhang);
                        break;
                }
            }

            /// <summary>
            /// Used for nested panels, whose overhangs are already computed. Each value replaces
            /// the stored one only if it is larger.
            /// </summary>
            public void UpdateOverhang(double nearOverhang, double farOverhang)
            {
                nearOverhang.UseIfLarger(ref _nearOverhang);
                farOverhang.UseIfLarger(ref _farOverhang);
            }

            /// <summary>
            /// Returns the rectangle a group occupies inside the panel bounds. Its length along the
            /// edge is the panel length less the margin, and its thickness is the group size. It is
            /// placed from the panel's near side at the near position, and otherwise from the
            /// opposite side. For example, a horizontal edge with height 100, offset 10 and size 20
            /// at the far position gives y = 70.
            /// </summary>
            public Rect GetGroupBounds([NotNull] Rect panelBounds,
                RelativeScalePanelStack stackId,
                RelativeScalePanelGroup groupId,
                Thickness margin,
                Point offset = default(Point))
            {
                Orientation orientation;
                RelativePosition position;
                Edge.Decompose(out orientation, out position);

                var groupInfo = GetGroup(stackId, groupId);
                var groupOffset = groupInfo.Offset;
                var groupSize = groupInfo.Size;

                var panelSizeWithoutMargin = RelativePanel.ApplyMargin(Edge, margin, panelBounds.Size, false);

                Rect result;
                if (orientation.IsHorizontal())
                {
                    var x = panelBounds.X;
                    var y = panelBounds.Y + ((position == RelativePosition.Near)
                                ? groupOffset
                                : panelBounds.Height - groupOffset - groupSize);

                    result = new Rect(x, y, panelSizeWithoutMargin.Width, groupSize);
                }
                else
                {
                    // For vertical edges the near position counts from the right side, the reverse
                    // of the horizontal case.
                    var x = panelBounds.X + ((position == RelativePosition.Near)
                                ? panelBounds.Width - groupOffset - groupSize
                                : groupOffset);
                    var y = panelBounds.Y;

                    result = new Rect(x, y, groupSize, panelSizeWithoutMargin.Height);
                }

                result.Offset(offset.X, offset.Y);

                return result;
            }

            /// <summary>
            /// Wraps bounds for a nested panel: a rectangle of the same size at the origin, plus
            /// the original bounds.
            /// </summary>
            public static RelativePanelLayoutInfo FromBounds(Rect sourceBounds)
            {
                return new RelativePanelLayoutInfo(new Rect(sourceBounds.Size), sourceBounds);
            }

            private double EnsureLargestStackSizeAndOffsets()
            {
                if (double.IsNaN(_largestStackSize))
                {
                    _largestStackSize = CalculateLargestStackSizeAndOffset(_stacks.CurrentItems);
                }

                return _largestStackSize;
            }

            /// <summary>
            /// Visits stacks in descending key order, takes the largest size, and computes each
            /// stack's group offsets through GetSize. It then compares the stack only with stacks
            /// already visited, so overlaps are recorded on the lower-keyed stack of each pair.
            /// GetSize must run before UpdateOverlap so the bounds being compared are current.
            /// </summary>
            private static double CalculateLargestStackSizeAndOffset(IEnumerable<KeyValuePair<RelativeScalePanelStack, StackInfo>> stacks)
            {
                var result = 0.0;

                var allStacks = new List<StackInfo>();
                foreach (var stack in stacks.OrderByDescending(kvp => kvp.Key))
                {
                    var stackInfo = stack.Value;
                    stackInfo.GetSize().UseIfLarger(ref result);
                    stackInfo.UpdateOverlap(allStacks);

                    allStacks.Add(stackInfo);
                }

                return result;
            }
        }

        #endregion

        #region Event Handler

        /// <inheritdoc />
        protected override void OnAttachedLayoutInformationTargetChanged(int oldValue, int newValue)
        {
            // Values pushed to the previous ancestor are removed before rebinding, so the old
            // target does not keep stale stack size or overhang values.
            base.OnAttachedLayoutInformationTargetChanged(oldValue, newValue);

            ClearAttachedLayoutInformation(oldValue);

            ClearValue(LayoutInfoProperty);
            // A level of zero or less leaves the properties unbound. Otherwise the panel's layout
            // info, LayoutWhenHidden and IncludeOverhangInSize follow the ancestor at that level.
            if (newValue > 0)
            {
                var relativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(UIElement), newValue);
                var layoutInfoBinding = new Binding
                                        {
                                            Path = new PropertyPath(LayoutInfoProperty),
                                            RelativeSource = relativeSource,
                                            Mode = BindingMode.OneWay
                                        };

                var layoutWhenHiddenBinding = new Binding
                                              {
                                                  Path = new PropertyPath(RelativeHostPanel.LayoutWhenHiddenProperty),
                                                  RelativeSource = relativeSource,
                                                  Mode = BindingMode.OneWay
                                              };

                var includeOverhangInSizeBinding = new Binding
                                              {
                                                  Path = new PropertyPath(IncludeOverhangInSizeProperty),
                                                  RelativeSource = relativeSource,
                                                  Mode = BindingMode.OneWay
                                              };

                SetBinding(LayoutInfoProperty, layoutInfoBinding);
                SetBinding(RelativeHostPanel.LayoutWhenHiddenProperty, layoutWhenHiddenBinding);
                SetBinding(IncludeOverhangInSizeProperty, includeOverhangInSizeBinding);
            }

            // Pushes any already prepared state to the new target immediately instead of waiting
            // for the next PrepareLayout.
            var state = TryGetLayoutState().AssertTypeOrNull<LayoutInfo>();
            SetAttachedLayoutInformation(state, newValue);
        }

        /// <inheritdoc />
        protected override object PrepareLayout(object previousState)
        {
            // With ClipToBounds set, NaN is passed to UpdateOverhang as the alignment factor
            // instead of the child's own alignment factor.
            var panelMaximumSize = ClipToBounds ? (double?)double.NaN : null;
            var layoutInfo = new LayoutInfo(Orientation, Position, IsInverted);

            foreach (var child in InternalChildren.OfType<UIElement>())
            {
                var stack = GetStack(child);
                var group = GetGroup(child);
                var maximumStackSize = RelativeHostPanel.GetMaximumStackSize(child);

                // Collapsed or hidden children still create their stack and group with zero size.
                // That way OnLayoutChanging finds them, while they add nothing to sizes or
                // overlap.
                if ((child.Visibility == Visibility.Collapsed) || IsHidden(GetOcclusionMargin(child)))
                {
                    layoutInfo.AddChildToGroup(stack, group, 0);
                    continue;
                }

                // A NaN MaximumStackSize marks an ordinary child. Any other value marks an element
                // carrying a nested panel's attached results.
                if (double.IsNaN(maximumStackSize))
                {
                    // Measures only when needed, with infinite space, so DesiredSize reflects the
                    // child's natural size.
                    if (!child.IsMeasureValid)
                    {
                        MeasureChild(child, MathUtility.InfiniteSize);
                    }

                    var alignedPosition = GetPrimaryPosition(child, layoutInfo.IsInverted);
                    var horizontalAlignment = alignedPosition.Item1;
                    var alignment = alignedPosition.Item2;

                    var orientation = GetRelativeOrientation(child);

                    var sourcePanelAngle = layoutInfo.EdgeBaseAngle;
                    // Rotates the desired size into the edge's frame using the child's angle
                    // relative to the edge. Height is then the extent in the stacking direction,
                    // which grows the group, and Width is the extent along the edge, which feeds
                    // the overhang.
                    var size = MathUtility.Transform(
                        MathUtility.CreateRotationMatrix(orientation.GetRotationAngle(sourcePanelAngle) - sourcePanelAngle),
                        child.DesiredSize);

                    layoutInfo.AddChildToGroup(stack, group, size.Height);

                    layoutInfo.UpdateOverhang(size.Width, horizontalAlignment, panelMaximumSize ?? alignment.ToRelativeFactor());
                }
                else
                {
                    var nearOverhang = RelativeHostPanel.GetNearOverhang(child);
                    var farOverhang = RelativeHostPanel.GetFarOverhang(child);

                    layoutInfo.AddChildToGroup(stack, group, maximumStackSize);
                    layoutInfo.UpdateOverhang(nearOverhang, farOverhang);
                }
            }

            // Offsets and the largest stack size must be final before they are pushed to the
            // ancestor and returned as layout state.
            layoutInfo.Complete();

            SetAttachedLayoutInformation(layoutInfo, AttachedLayoutInformationTarget);

            return layoutInfo;
        }

        /// <inheritdoc />
        protected override Rect GetPanelBounds(Size panelSize, object layoutState)
        {
            var layoutInfo = DalneLix.GuardParam(layoutState, nameof(layoutState)).Is<LayoutInfo>().Value;
            return GetPanelBoundsCore(panelSize, layoutInfo);
        }

        /// <inheritdoc />
        protected override Size CalculateDesiredSize(Size availableSize, object layoutState)
        {
            // Along the edge the desired size is the widest child, plus both overhangs when this
            // panel includes them. Across the edge it is the largest stack. For example, a child
            // width of 50 with overhangs 5 and 3 gives 58, so a horizontal edge returns (58, stack
            // size).
            var layoutInfo = DalneLix.GuardParam(layoutState, nameof(layoutState)).Is<LayoutInfo>().Value;

            var stackCrossOffset = layoutInfo.LargestChildSize;
            if (GetIncludeOverhangInSize(this))
            {
                stackCrossOffset += layoutInfo.NearOverhang + layoutInfo.FarOverhang;
            }

            var stackSize = layoutInfo.LargestStackSize;

            return layoutInfo.Edge.IsHorizontal()
                ? new Size(stackCrossOffset, stackSize)
                : new Size(stackSize, stackCrossOffset);
        }

        /// <inheritdoc />
        protected override void ArrangeChild(UIElement child, Size panelSize, object layoutState)
        {
            var layoutInfo = DalneLix.GuardParam(layoutState, nameof(layoutState)).Is<LayoutInfo>().Value;
            var bounds = GetPanelBoundsCore(panelSize, layoutInfo);

            // Ordinary children are arranged by the base class within the edge-oriented panel
            // size. Nested panels instead receive the full bounds of their group.
            if (double.IsNaN(RelativeHostPanel.GetMaximumStackSize(child)))
            {
                var elementSize = RelativePanel.GetEdgeOrientedSize(layoutInfo.Edge, bounds.Size);
                base.ArrangeChild(child, elementSize, layoutState);
                return;
            }

            var stack = GetStack(child);
            var group = GetGroup(child);

            var margin = RelativePanel.GetChildMargin(child);
            var panelBounds = layoutInfo.GetGroupBounds(bounds, stack, group, margin);

            ArrangeChildCore(child, panelBounds.Size, panelBounds);
        }

        /// <inheritdoc />
        public override Size GetLogicalSize(UIElement child, RelativeOrientation orientationOverride)
        {
            // Before any layout state exists, the logical size is Size.Empty.
            var layoutInfo = TryGetLayoutState().AssertTypeOrNull<LayoutInfo>();
            if (layoutInfo == null)
            {
                return Size.Empty;
            }

            var panelBounds = GetPanelBoundsCore(RenderSize, layoutInfo);

            Size logicalSize;
            RelativeOrientation logicalOrientation;
            // A null child asks for the panel's own logical size.
            if (child == null)
            {
                logicalOrientation = null;
                logicalSize = panelBounds.Size;
            }
            else if (double.IsNaN(RelativeHostPanel.GetMaximumStackSize(child)))
            {
                var elementSize = RelativePanel.GetEdgeOrientedSize(layoutInfo.Edge, panelBounds.Size);
                logicalSize = GetChildArrangeSize(child, elementSize);
                logicalOrientation = orientationOverride ?? GetRelativeOrientation(child);
            }
            else
            {
                var stack = GetStack(child);
                var group = GetGroup(child);
                var margin = RelativePanel.GetChildMargin(child);

                var panelBoundsForChild = layoutInfo.GetGroupBounds(panelBounds, stack, group, margin);
                logicalSize = panelBoundsForChild.Size;
                logicalOrientation = null;
            }

            // Sizes with no orientation are only mapped into the edge frame. A child's size is
            // rotated by its orientation relative to the edge base angle, the same rotation
            // PrepareLayout uses.
            Size result;
            if (logicalOrientation == null)
            {
                result = RelativePanel.GetEdgeOrientedSize(layoutInfo.Edge, logicalSize);
            }
            else
            {
                double sourcePanelAngle;
                Orientation orientation;
                RelativePosition position;
                layoutInfo.Edge.Decompose(out orientation, out position, out sourcePanelAngle);
                result = MathUtility.Transform(
                    MathUtility.CreateRotationMatrix(logicalOrientation.GetRotationAngle(sourcePanelAngle) - sourcePanelAngle),
                    logicalSize);
            }

            return result;
        }

        /// <inheritdoc />
        protected override void OnLayoutChanging(EventArgs e)
        {
            base.OnLayoutChanging(e);

            var layoutInfo = TryGetLayoutState().AssertTypeOrNull<LayoutInfo>();
            if (layoutInfo == null)
            {
                return;
            }

            // A child whose stack or group was not seen by the last PrepareLayout would have no
            // GroupInfo during layout. In that case the state is reset to force a new preparation.
            foreach (var child in InternalChildren.OfType<UIElement>())
            {
                var stack = GetStack(child);
                var group = GetGroup(child);

                if (!layoutInfo.HasGroup(stack, group))
                {
                    Log.Verbose(LogCategory,
                    "Found child without layout information for stack {0} and group {1}: {2}",
                    stack,
                    group,
                    Log.Format(child));

                    ResetLayoutState();
                    return;
                }
            }
        }

        /// <inheritdoc />
        protected override void PerformLayout(IEnumerable<UIElement> children, Size panelSize, object layoutState)
        {
            var layoutInfo = DalneLix.GuardParam(layoutState, nameof(layoutState)).Is<LayoutInfo>().Value;

            var isHorizontal = layoutInfo.Edge.IsHorizontal();
            var bounds = GetPanelBoundsCore(panelSize, layoutInfo);

            var occlusionInfo = new OcclusionInfo();

            // Stacks, groups within a stack and children within a group are all visited in
            // descending order: stack key, then group key, then ZIndex. Because occlusion testing
            // accumulates, this order decides which child is hidden when two collide.
            var stacks = from child in children
                         group child by GetStack(child) into g
                         orderby g.Key descending
                         select g;

            foreach (var stack in stacks)
            {
                var stackId = stack.Key;

                var groups = from child in stack
                             group child by GetGroup(child) into g
                             orderby g.Key descending
                             select g;

                foreach (var group in groups)
                {
                    var groupId = group.Key;
                    var info = layoutInfo.GetGroup(stackId, groupId);

                    // The group's overlap set must be registered before its children are tested,
                    // so that occlusion against overlapping groups in other stacks is considered.
                    occlusionInfo.SetOverlappingGroups(stackId, groupId, info.OverlappingGroups);

                    foreach (var child in from c in @group
                                          orderby GetZIndex(c) descending
                                          select c)
                    {
                        Matrix transform;
                        if (double.IsNaN(RelativeHostPanel.GetMaximumStackSize(child)))
                        {
                            transform = info.GetTransform(child, bounds, layoutInfo.Edge, layoutInfo.IsInverted);
                            // An occluded child gets the zero matrix rather than being skipped, so
                            // its previous placement does not linger.
                            if (IsOccluded(occlusionInfo, child, transform, isHorizontal, GetOcclusionBounds))
                            {
                                transform = MathUtility.ZeroMatrix;
                            }
                        }
                        else
                        {
                            var margin = RelativePanel.GetChildMargin(child);
                            var marginHack = RelativePanel.MarginHack(margin, layoutInfo.EdgeBaseAngle);
                            // The nested panel's bounds get the margin translation for the edge
                            // base angle as an offset. SetLayoutInfo then passes them on, and the
                            // nested panel's GetPanelBoundsCore reads them instead of computing
                            // its own bounds.
                            var childBounds = layoutInfo.GetGroupBounds(bounds, stackId, groupId, margin, marginHack);

                            SetLayoutInfo(child, LayoutInfo.FromBounds(childBounds));

                            transform = Matrix.Identity;
                            transform.Translate(childBounds.X, childBounds.Y);
                        }

                        // The child is re-arranged only when its transform actually changed.
                        if (UpdateTransform(child, transform))
                        {
                            ArrangeChild(child, panelSize, layoutState);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places a rectangle of the given size relative to a reference element. The vertical
        /// alignment is inverted, and y is measured up from the element's bottom edge. When
        /// IsInverted equals whether Position is Far, the horizontal position and alignment are
        /// mirrored. For example, a 100x20 element with position 0.5, factor 0.5 and a 10x4 size
        /// gives x = 45.
        /// </summary>
        internal override Pair<Rect, Matrix> GetReferenceBounds(UIElement referenceElement, Size size, double relativeHorizontalPosition, RelativeAlignment relativeHorizontalAlignment)
        {
            var relativeVerticalPosition = GetRelativeVerticalPosition(referenceElement);
            var relativeVerticalAlignment = GetRelativeVerticalAlignment(referenceElement).Invert();

            if (IsInverted == (Position == RelativePosition.Far))
            {
                relativeHorizontalPosition = 1 - relativeHorizontalPosition;
                relativeHorizontalAlignment = relativeHorizontalAlignment.Invert();
            }

            var referenceElementSize = referenceElement.RenderSize;
            var x = referenceElementSize.Width * relativeHorizontalPosition - size.Width * relativeHorizontalAlignment.ToRelativeFactor();
            var y = referenceElementSize.Height * relativeVerticalPosition + size.Height * relativeVerticalAlignment.ToRelativeFactor();

            var topLeft = new Point(x, referenceElementSize.Height - y);

            return Create.Pair(new Rect(topLeft, size), Matrix.Identity);
        }

        /// <inheritdoc />
        protected override void OnLayoutPropertyChanged(UIElement child, DependencyPropertyChangedEventArgs e, object layoutState)
        {
            // Some property changes invalidate the group structure and need a full reset, while
            // others are left to the base class handling.
            if (RequiresReset(child, e))
            {
                LogPropertyChange(child, e);
                ResetLayoutState();
            }
            else
            {
                base.OnLayoutPropertyChanged(child, e, layoutState);
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Orientation, Position and IsInverted all change the edge or the direction, so the whole
        /// prepared layout state is discarded.
        /// </summary>
        private static void OnPanelLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.AssertType<RelativeCartesianScalePanel>().ResetLayoutState();
        }

        /// <summary>
        /// The attached property can sit on elements that are not this panel. Those are ignored,
        /// and for the panel only measure is invalidated because just the desired size depends on
        /// the value.
        /// </summary>
        private static void IncludeOverhangInSizeChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var panel = d as RelativeCartesianScalePanel;

            panel?.InvalidateMeasure();
        }

        /// <summary>
        /// Writes this panel's stack size and overhangs onto the ancestor at the target level,
        /// where the enclosing panel's PrepareLayout reads them as a nested child. Without layout
        /// info only the stack size is set, to zero, and the overhangs keep their earlier values.
        /// </summary>
        private void SetAttachedLayoutInformation(LayoutInfo layoutInfo, int targetLevel)
        {
            var target = GetAncestor(targetLevel);
            if (target == null)
            {
                return;
            }

            if (layoutInfo != null)
            {
                RelativeHostPanel.SetMaximumStackSize(target, layoutInfo.LargestStackSize);
                RelativeHostPanel.SetNearOverhang(target, layoutInfo.NearOverhang);
                RelativeHostPanel.SetFarOverhang(target, layoutInfo.FarOverhang);
            }
            else
            {
                RelativeHostPanel.SetMaximumStackSize(target, 0);
            }
        }

        private void ClearAttachedLayoutInformation(int targetLevel)
        {
            var target = GetAncestor(targetLevel);
            if (target != null)
            {
                target.ClearValue(RelativeHostPanel.MaximumStackSizeProperty);
                target.ClearValue(RelativeHostPanel.NearOverhangProperty);
                target.ClearValue(RelativeHostPanel.FarOverhangProperty);
            }
        }

        /// <summary>
        /// Reduces a transformed child to its single extent along the edge, left to right for
        /// horizontal edges and top to bottom for vertical ones, for the occlusion test.
        /// </summary>
        private static IEnumerable<OcclusionBounds> GetOcclusionBounds(Matrix matrix, Rect childBounds, bool isHorizontal)
        {
            var childOcclusionBounds = MathUtility.Transform(matrix, childBounds);
            var near = isHorizontal ? childOcclusionBounds.Left : childOcclusionBounds.Top;
            var far = isHorizontal ? childOcclusionBounds.Right : childOcclusionBounds.Bottom;

            yield return new OcclusionBounds(near, far);
        }

        /// <summary>
        /// Bounds handed down by an enclosing panel through the layout info property win. The
        /// target ancestor is used if present, otherwise this panel. Only when those bounds are
        /// empty are they computed from this panel's size and overhangs.
        /// </summary>
        private Rect GetPanelBoundsCore(Size panelSize, LayoutInfo layoutInfo)
        {
            var panelBounds = GetLayoutInfo(GetAncestor(AttachedLayoutInformationTarget) ?? this).Bounds;
            if (panelBounds.IsEmpty)
            {
                bool includeOverhang = GetIncludeOverhangInSize(this);
                panelBounds = layoutInfo.GetPanelBounds(panelSize, includeOverhang);
            }

            return panelBounds;
        }

        #endregion
    }
}
