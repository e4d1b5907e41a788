namespace NationalInstruments.Controls.Primitives
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using static NationalInstruments.Restricted.DalneLix;
using static NationalInstruments.Controls.Internal.AngleUtility;
using static NationalInstruments.Controls.Internal.DependencyPropertyCallbacks;
using static NationalInstruments.Controls.Internal.GuardExtensions;
using static NationalInstruments.Controls.Internal.MathUtility;
using static NationalInstruments.Restricted.CommonExtensions;
#if CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis;
#endif

    /// <summary>
    /// Arranges items along the edge, center, or circular arc of a possibly-sliced circular area.
    /// </summary>
    /// <remarks>
    /// RelativePanel and RelativeScalePanel positions child elements by default according to their relative location
    /// on the parent bounds. This panel changes that behavior such that items are arranged as though their layout
    /// acted on a circular arc.
    /// </remarks>
    public class RelativeRadialScalePanel : RelativeScalePanel
    {
        #region Dependency Properties

        /// <summary>
        /// Represents the <see cref="Position"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register("Position", typeof(RelativePosition), typeof(RelativeRadialScalePanel),
            new PropertyMetadata(RelativePosition.Near, OnPanelLayoutChanged), IsValidEnum<RelativePosition>);

        /// <summary>
        /// Represents the <see cref="IsInverted"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInvertedProperty =
            DependencyProperty.Register("IsInverted", typeof(bool), typeof(RelativeRadialScalePanel),
            new PropertyMetadata(false, OnPanelLayoutChanged));

        /// <summary>
        /// Represents the <see cref="ArcSweep"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArcSweepProperty =
            DependencyProperty.RegisterAttached("ArcSweep", typeof(ArcSweep), typeof(RelativeRadialScalePanel),
            new PropertyMetadata(null, OnPanelLayoutChanged));

        /// <summary>
        /// Represents the <see cref="LayoutMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LayoutModeProperty =
            DependencyProperty.RegisterAttached("LayoutMode", typeof(RadialLayoutMode), typeof(RelativeRadialScalePanel),
                        new PropertyMetadata(RadialLayoutMode.Default, RelativePanel.OnLayoutPropertyChanged),
                        IsValidEnum<RadialLayoutMode>);

        #endregion

        internal sealed class LayoutInfo
        {
            private readonly Rect _relativeBounds;
            
            private readonly LazyLocalMap<RelativeScalePanelStack, StackInfo> _stacks =
                new LazyLocalMap<RelativeScalePanelStack, StackInfo>(i => new StackInfo(i));

            private double _nearOverhang;
            private double _farOverhang;
            private double _largestChildSize;
            private double _largestStackSize;

            public ArcSweep ArcSweep { get; }
            public RadialEdge Edge { get; }
            public bool IsInverted { get; }

            public LayoutInfo(ArcSweep arcSweep, RelativePosition position, bool isInverted)
            {
                var isNear = position == RelativePosition.Near;

                ArcSweep = arcSweep.GetCurrentValueAsFrozen().AssertType<ArcSweep>();
                _relativeBounds = arcSweep.GetRelativeBounds();
                Edge = isNear ? RadialEdge.Inside : RadialEdge.Outside;
                IsInverted = isInverted;
            }

            public double NearOverhang => _nearOverhang;
            public double FarOverhang => _farOverhang;
            public double LargestChildSize => _largestChildSize;

            public double LargestStackSize => EnsureLargestStackSizeAndOffsets();

            public void Complete()
            {
                EnsureLargestStackSizeAndOffsets();
            }

            public Rect GetPanelBounds(Size panelSize)
            {
                return ArcSweep.GetFullBounds(_relativeBounds, panelSize);
            }

            public bool HasGroup(RelativeScalePanelStack stackId, RelativeScalePanelGroup groupId)
            {
                return _stacks.CurrentlyContainsKey(stackId) && _stacks[stackId].HasGroup(groupId);
            }

            public GroupInfo GetGroup(RelativeScalePanelStack stackId, RelativeScalePanelGroup groupId)
            {
                return _stacks[stackId].GetGroup(groupId);
            }

            public void AddChildToGroup(RelativeScalePanelStack stackId, RelativeScalePanelGroup groupId, double primarySize)
            {
                if (_stacks[stackId].AddChildToGroup(groupId, primarySize))
                {
                    _largestStackSize = double.NaN;
                }
            }

            public void UpdateOverhang(double secondarySize, double relativePosition, double alignmentFactor)
            {
                MathUtility.UseIfLarger(Math.Ceiling(secondarySize), ref _largestChildSize);

                switch (IsOverhangingPosition(relativePosition))
                {
                    case RelativeLocation.Near:
                        MathUtility.UseIfLarger(Math.Ceiling(secondarySize * alignmentFactor), ref _nearOverhang);
                        break;
                    case RelativeLocation.Far:
                        MathUtility.UseIfLarger(Math.Ceiling(secondarySize * (1 - alignmentFactor)), ref _farOverhang);
                        break;
                }
            }

            public void UpdateOverhang(double nearOverhang, double farOverhang)
            {
                MathUtility.UseIfLarger(nearOverhang, ref _nearOverhang);
                MathUtility.UseIfLarger(farOverhang, ref _farOverhang);
            }

            public Rect GetGroupBounds(
                Rect panelBounds, RelativeScalePanelStack stackId, RelativeScalePanelGroup groupId, bool outsideEdge = false)
            {
                var group = GetGroup(stackId, groupId);

                var offset = group.Offset + (outsideEdge ? group.Size : 0);
                var response = Edge == RadialEdge.Inside ? -offset : offset;
                var delta = response * 2;
                var result = panelBounds;

                result.Offset(-response, -response);
                result.Width = Math.Max(0, result.Width + delta);
                result.Height = Math.Max(0, result.Height + delta);

                return result;
            }

            public RelativePanelLayoutInfo FromBounds(Rect sourceBounds)
            {
                return new RelativePanelLayoutInfo(new Rect(sourceBounds.Size), ArcSweep);
            }

            private double EnsureLargestStackSizeAndOffsets()
            {
                if (double.IsNaN(_largestStackSize))
                {
                    _largestStackSize = CalculateLargestStackSizeAndOffset(_stacks.CurrentItems);
                }

                return _largestStackSize;
            }

            private static double CalculateLargestStackSizeAndOffset(IEnumerable<KeyValuePair<RelativeScalePanelStack, StackInfo>> stacks)
            {
                var largestStackSize = 0d;
                var processedStacks = new List<StackInfo>();

                foreach (var stack in stacks.OrderByDescending(kvp => kvp.Key).Select(kvp => kvp.Value))
                {
                    MathUtility.UseIfLarger(stack.GetSize(), ref largestStackSize);
                    stack.UpdateOverlap(processedStacks);
                    processedStacks.Add(stack);
                }

                return largestStackSize;
            }
        }

        internal sealed class StackInfo
        {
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

            public void UpdateOverlap(ICollection<StackInfo> other)
            {
                foreach (var thisGroup in _groups.CurrentValues)
                {
                    if (MathUtility.IsExactly(thisGroup.Size, 0d))
                    {
                        continue;
                    }

                    foreach (var otherStack in other)
                    {
                        foreach (var otherGroup in otherStack._groups.CurrentValues.OrderBy(g => g.Offset))
                        {
                            if (!MathUtility.IsExactly(otherGroup.Size, 0d) && thisGroup.UpdateOverlap(otherGroup, otherStack.Id) < 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            public bool HasGroup(RelativeScalePanelGroup groupId)
            {
                return _groups.CurrentlyContainsKey(groupId);
            }

            public GroupInfo GetGroup(RelativeScalePanelGroup groupId)
            {
                return _groups[groupId];
            }

            public bool AddChildToGroup(RelativeScalePanelGroup groupId, double primarySize)
            {
                var group = _groups[groupId];
                var ceiledPrimarySize = groupId == RelativeScalePanelGroup.Baseline
                    ? Math.Floor(primarySize) : Math.Ceiling(primarySize);
                var groupResized = group.UpdateSize(ceiledPrimarySize);

                if (groupResized)
                {
                    _stackSize = double.NaN;
                }

                return groupResized;
            }

            private static double CalculateOffsetsAndStackSize(
                IEnumerable<KeyValuePair<RelativeScalePanelGroup, GroupInfo>> groups)
            {
                var stackSize = 0d;

                foreach (var kvp in groups.OrderBy(kvp => kvp.Key))
                {
                    var group = kvp.Value;

                    group.UpdateOffset(stackSize);
                    stackSize += group.Size;
                }

                return stackSize;
            }
        }

        internal sealed class GroupInfo
        {
            private readonly HashSet<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>> _overlappingGroups;
            private RelativeScalePanel.OcclusionBounds _bounds;

            public GroupInfo(RelativeScalePanelGroup id)
            {
                _overlappingGroups = new HashSet<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>>();

                Id = id;
            }

            public RelativeScalePanelGroup Id { get; }
            public double Offset => _bounds.Near;
            public double Size => _bounds.Far - _bounds.Near;

            public IEnumerable<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>> OverlappingGroups => _overlappingGroups;

            public void UpdateOffset(double offset)
            {
                _bounds = new RelativeScalePanel.OcclusionBounds(offset, offset + Size);
            }

            public bool UpdateSize(double primarySize)
            {
                if (primarySize <= Size)
                {
                    return false;
                }

                _bounds = new RelativeScalePanel.OcclusionBounds(Offset, Offset + primarySize);
                return true;
            }

            public int UpdateOverlap(GroupInfo other, RelativeScalePanelStack stack)
            {
                var comparison = RelativeScalePanel.OcclusionBoundsOverlapComparer.Instance.Compare(_bounds, other._bounds);

                if (comparison == 0)
                {
                    _overlappingGroups.Add(Create.Pair(stack, other.Id));
                }

                return comparison;
            }

            public Matrix GetTransform(UIElement child, Rect panelBounds, ArcSweep arcSweep, RadialEdge edge,
                bool isInverted, double? offsetOverride = null)
            {
                const double inverted = 1;
                const double inwards = -1;

                if (GetLayoutMode(child) == RadialLayoutMode.Flat)
                {
                    var sign = edge == RadialEdge.Inside ? inverted : inwards;
                    var uniformOffset = (offsetOverride ?? Offset) * sign;
                    var translation = Matrix.Identity;
                    translation.Translate(panelBounds.X + uniformOffset, panelBounds.Y + uniformOffset);
                    return translation;
                }

                var childSize = child.RenderSize;
                var xPosition = RelativePanel.GetPrimaryPosition(child, isInverted);
                var yPosition = new Pair<double, RelativeAlignment>(RelativePanel.GetRelativeVerticalPosition(child),
                    RelativePanel.GetRelativeVerticalAlignment(child));
                var orientation = RelativePanel.GetRelativeOrientation(child);

                return GetTransform(
                    childSize, xPosition, yPosition, orientation, child, panelBounds, arcSweep, edge, offsetOverride);
            }

            public Matrix GetTransform(Size childSize,
                Pair<double, RelativeAlignment> xPosition,
                Pair<double, RelativeAlignment> yPosition,
                RelativeOrientation orientation,
                UIElement referenceElement,
                Rect panelBounds,
                ArcSweep arcSweep,
                RadialEdge edge, double? offsetOverride = null)
            {
                var circleRadius = Math.Min(panelBounds.Width, panelBounds.Height) / 2;

                var xAlignment = xPosition.Item2;
                var yAlignment = yPosition.Item2;
                var xAlignmentFactor = xAlignment.ToRelativeFactor();
                var yAlignmentFactor = yAlignment.ToRelativeFactor();

                if (edge != RadialEdge.Inside)
                {
                    yAlignmentFactor = 1 - yAlignmentFactor;
                }

                var xRelativePosition = xPosition.Item1;
                var yRelativePosition = yPosition.Item1;
                var groupOffset = (offsetOverride ?? Offset) + (yRelativePosition * Size);
                var centerAlignTranslation = Matrix.Identity;

                centerAlignTranslation.Translate(childSize.Width / -2, childSize.Height / -2);

                var edgeBaseAngle = GetEdgeBaseAngle(xRelativePosition, arcSweep);
                var orientRotation = CreateRotationMatrix(orientation.GetRotationAngle(edgeBaseAngle) - edgeBaseAngle);
                double verticalTranslation;

                switch (edge)
                {
                    case RadialEdge.Inside:
                        verticalTranslation = circleRadius - groupOffset;
                        break;
                    case RadialEdge.Outside:
                        verticalTranslation = circleRadius + groupOffset;
                        break;
                    default:
                        verticalTranslation = groupOffset;
                        break;
                }

                var renderSize = orientRotation.Transform(childSize);

                orientRotation.Translate(
                    renderSize.Width / 2 - (xAlignmentFactor * renderSize.Width),
                    renderSize.Height / 2 - (yAlignmentFactor * renderSize.Height) - verticalTranslation);

                var panelTranslation = CreateRotationMatrix(edgeBaseAngle);

                panelTranslation.Translate(panelBounds.X + circleRadius, panelBounds.Y + circleRadius);

                return centerAlignTranslation.Multiply(orientRotation).Multiply(panelTranslation);
            }
        }

        #region Public Element Properties

        /// <summary>
        /// Gets or sets the position of the arrangement on the panel bounds.
        /// </summary>
        /// <remarks>
        /// This should not be confused with <see cref="RelativeScalePanel.Position"/>, which serves the same purpose
        /// for the linear case.
        /// </remarks>
        public RelativePosition Position
        {
            get
            {
                return (RelativePosition)GetValue(PositionProperty);
            }
            set
            {
                SetValue(PositionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to invert the direction of items comprising this panel.
        /// </summary>
        /// <remarks>
        /// This should not be confused with <see cref="RelativeScalePanel.IsInverted"/>, which allows for
        /// reversing the direction of items in the linear case.
        /// </remarks>
        public bool IsInverted
        {
            get
            {
                return (bool)GetValue(IsInvertedProperty);
            }
            set
            {
                SetValue(IsInvertedProperty, value);
            }
        }

        /// <summary>
        /// Gets the arc sweep of the specified UI element.
        /// </summary>
        /// <param name="element">
        /// The UI element to which the arc sweep property is attached. That is, the containing panel.
        /// </param>
        /// <returns>
        /// The arc sweep set on this UI element, or null if none is set.
        /// </returns>
        public static ArcSweep GetArcSweep(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (ArcSweep)element.GetValue(ArcSweepProperty);
        }

        /// <summary>
        /// Sets the arc sweep of the specified UI element.
        /// </summary>
        /// <param name="element">The UI element to which the arc sweep property is attached.</param>
        /// <param name="value">The new value for the property.</param>
        public static void SetArcSweep(UIElement element, ArcSweep value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(ArcSweepProperty, value);
        }

        /// <summary>
        /// Gets the layout mode of the specified UI element.
        /// </summary>
        /// <param name="element">
        /// The UI element to which the layout mode property is attached. That is, a child element of this panel.
        /// </param>
        /// <returns>The current layout mode.</returns>
        public static RadialLayoutMode GetLayoutMode(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RadialLayoutMode)element.GetValue(LayoutModeProperty);
        }

        /// <summary>
        /// Sets the layout mode of the specified UI element.
        /// </summary>
        /// <param name="element">The UI element to which the layout mode property is attached.</param>
        /// <param name="value">The new value for the property.</param>
        public static void SetLayoutMode(UIElement element, RadialLayoutMode value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(LayoutModeProperty, value);
        }
        #endregion

        protected override void OnAttachedLayoutInformationTargetChanged(int oldValue, int newValue)
        {
            base.OnAttachedLayoutInformationTargetChanged(oldValue, newValue);

            ClearAttachedLayoutInformation(oldValue);
            ClearValue(LayoutInfoProperty);

            if (newValue > 0)
            {
                var relativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(UIElement), newValue);
                var layoutInfoBinding =
                    new Binding
                    {
                        Path = new PropertyPath(LayoutInfoProperty),
                        RelativeSource = relativeSource,
                        Mode = BindingMode.OneWay
                    };
                var layoutWhenHiddenBinding =
                    new Binding
                    {
                        Path = new PropertyPath(RelativeHostPanel.LayoutWhenHiddenProperty),
                        RelativeSource = relativeSource,
                        Mode = BindingMode.OneWay
                    };
                var arcSweepBinding =
                    new Binding
                    {
                        Path = new PropertyPath(ArcSweepProperty),
                        RelativeSource = relativeSource,
                        Mode = BindingMode.OneWay
                    };

                SetBinding(LayoutInfoProperty, layoutInfoBinding);
                SetBinding(RelativeHostPanel.LayoutWhenHiddenProperty, layoutWhenHiddenBinding);
                SetBinding(ArcSweepProperty, arcSweepBinding);
            }

            var layoutInfo = TryGetLayoutState().AssertTypeOrNull<LayoutInfo>();

            SetAttachedLayoutInformation(layoutInfo, newValue);
        }

        protected override object PrepareLayout(object previousState)
        {
            var layoutInfo = new LayoutInfo(GetArcSweepCore(this), Position, IsInverted);

            foreach (UIElement child in InternalChildren)
            {
                var stackId = GetStack(child);
                var groupId = GetGroup(child);
                var maximumStackSize = RelativeHostPanel.GetMaximumStackSize(child);

                if (child.Visibility == Visibility.Collapsed || IsHidden(GetOcclusionMargin(child)))
                {
                    layoutInfo.AddChildToGroup(stackId, groupId, 0);
                }
                else if (double.IsNaN(maximumStackSize))
                {
                    if (!child.IsMeasureValid)
                    {
                        MeasureChild(child, MathUtility.InfiniteSize);
                    }

                    var xPosition = RelativePanel.GetPrimaryPosition(child, layoutInfo.IsInverted);
                    var xRelativePosition = xPosition.Item1;
                    var xAlignment = xPosition.Item2;
                    var orientation = RelativePanel.GetRelativeOrientation(child);
                    var edgeBaseAngle = GetEdgeBaseAngle(xRelativePosition, layoutInfo.ArcSweep);
                    var offsetMatrix = CreateRotationMatrix(
                        orientation.GetRotationAngle(edgeBaseAngle) - edgeBaseAngle);
                    var rest = offsetMatrix.Transform(child.DesiredSize);
                    
                    layoutInfo.AddChildToGroup(stackId, groupId, rest.Height);
                    layoutInfo.UpdateOverhang(rest.Width, xRelativePosition, xAlignment.ToRelativeFactor());
                }
                else
                {
                    var nearOverhang = RelativeHostPanel.GetNearOverhang(child);
                    var farOverhang = RelativeHostPanel.GetFarOverhang(child);

                    layoutInfo.AddChildToGroup(stackId, groupId, maximumStackSize);
                    layoutInfo.UpdateOverhang(nearOverhang, farOverhang);
                }
            }

            layoutInfo.Complete();
            SetAttachedLayoutInformation(layoutInfo, AttachedLayoutInformationTarget);

            return layoutInfo;
        }

        protected override Rect GetPanelBounds(Size panelSize, object layoutState)
        {
            var layoutInfo = DalneLix.GuardParam(layoutState, nameof(layoutState)).Is<LayoutInfo>().Value;
            
            return GetPanelBoundsCore(panelSize, layoutInfo);
        }

        protected override Size CalculateDesiredSize(Size availableSize, object layoutState)
        {
            var circleDiameter = 2 * DalneLix.GuardParam(layoutState, nameof(layoutState)).Is<LayoutInfo>().Value.LargestStackSize;

            return new Size(circleDiameter, circleDiameter);
        }

        protected override void MeasureChild(UIElement child, Size availableSize)
        {
            SetInitialLayoutInfo(child);

            base.MeasureChild(child, availableSize);
        }

        protected override void ArrangeChild(UIElement child, Size panelSize, object layoutState)
        {
            var layoutInfo = DalneLix.GuardParam(layoutState, nameof(layoutState)).Is<LayoutInfo>().Value;
            var panelBounds = GetPanelBoundsCore(panelSize, layoutInfo);

            SetInitialLayoutInfo(child);

            if (GetLayoutMode(child) == RadialLayoutMode.Flat)
            {
                var stackId = GetStack(child);
                var groupId = GetGroup(child);
                var groupBounds = layoutInfo.GetGroupBounds(panelBounds, stackId, groupId, layoutInfo.Edge != RadialEdge.Inside);

                ArrangeChildCore(child, groupBounds.Size, null);
            }
            else if (double.IsNaN(RelativeHostPanel.GetMaximumStackSize(child)))
            {
                var arrangeSize = panelBounds.Size;

                base.ArrangeChild(child, arrangeSize, layoutState);
            }
            else
            {
                var stackId = GetStack(child);
                var groupId = GetGroup(child);
                var groupBounds = layoutInfo.GetGroupBounds(panelBounds, stackId, groupId);

                ArrangeChildCore(child, groupBounds.Size, layoutInfo.ArcSweep);
            }
        }

        public override Size GetLogicalSize(UIElement child, RelativeOrientation orientationOverride)
        {
            var layoutInfo = TryGetLayoutState().AssertTypeOrNull<LayoutInfo>();

            if (layoutInfo == null)
            {
                return Size.Empty;
            }

            var panelBounds = GetPanelBoundsCore(RenderSize, layoutInfo);
            var arcSweep = GetArcSweepCore(child as RelativeRadialScalePanel ?? this);
            var layoutMode = CommonExtensions.GetValueOrDefault(child, GetLayoutMode, RadialLayoutMode.Flat);
            Size childSize;
            RelativeOrientation orientation;

            if (child == null)
            {
                orientation = null;
                childSize = panelBounds.Size;

                if (layoutInfo.Edge == RadialEdge.Outside)
                {
                    var groupOffset = Math.Max(panelBounds.Y, layoutInfo.LargestStackSize);

                    childSize.Width += groupOffset;
                    childSize.Height += groupOffset;
                }
            }
            else if (layoutMode != RadialLayoutMode.Flat && double.IsNaN(RelativeHostPanel.GetMaximumStackSize(child)))
            {
                var arrangeSize = panelBounds.Size;

                childSize = GetChildArrangeSize(child, arrangeSize);
                orientation = orientationOverride ?? RelativePanel.GetRelativeOrientation(child);
            }
            else
            {
                var stackId = GetStack(child);
                var groupId = GetGroup(child);
                var groupBounds = layoutInfo.GetGroupBounds(panelBounds, stackId, groupId);

                childSize = groupBounds.Size;
                orientation = null;
            }

            Size logicalSize;

            if (orientation == null)
            {
                var radius = childSize.Height / 2;
                var width = radius * DegreesToRadians(Math.Abs(arcSweep.SweepAngle));

                logicalSize = new Size(width, radius);
            }
            else
            {
                var rotationMatrix = CreateRotationMatrix(
                    orientation.GetRotationAngle(
                        GetEdgeBaseAngle(RelativePanel.GetRelativeHorizontalPosition(child), arcSweep))
                        - GetEdgeBaseAngle(RelativePanel.GetRelativeHorizontalPosition(child), arcSweep));

                logicalSize = rotationMatrix.Transform(childSize);
            }

            return logicalSize;
        }

        protected override void OnLayoutChanging(EventArgs e)
        {
            base.OnLayoutChanging(e);

            // Layout will not be done yet, check for new children and reset state if needed
            // so that Measure pass will prepare a new layout state.
            var layoutInfo = TryGetLayoutState().AssertTypeOrNull<LayoutInfo>();

            if (layoutInfo == null)
            {
                return; // New layout calculation already pending
            }

            foreach (UIElement child in InternalChildren)
            {
                var stackId = GetStack(child);
                var groupId = GetGroup(child);

                if (!layoutInfo.HasGroup(stackId, groupId))
                {
                    Log.Verbose(LogCategory, "Found child without layout information for stack {0} and group {1}: {2}",
                        stackId, groupId, Log.Format(child));

                    ResetLayoutState();
                    break;
                }
            }
        }

        protected override void PerformLayout(IEnumerable<UIElement> children, Size panelSize, object layoutState)
        {
            var layoutInfo = DalneLix.GuardParam(layoutState, nameof(layoutState)).Is<LayoutInfo>().Value;
            var panelBounds = GetPanelBoundsCore(panelSize, layoutInfo);
            var center = new Point(panelBounds.X + (panelBounds.Width / 2), panelBounds.Y + (panelBounds.Height / 2));
            var occlusionInfo = new OcclusionInfo();

            foreach (var item in children.GroupBy(GetStack).OrderByDescending(g => g.Key))
            {
                var stackId = item.Key;

                foreach (var innerItem in item.GroupBy(GetGroup).OrderByDescending(g => g.Key))
                {
                    var groupId = innerItem.Key;
                    var groupInfo = layoutInfo.GetGroup(stackId, groupId);

                    occlusionInfo.SetOverlappingGroups(stackId, groupId, groupInfo.OverlappingGroups);

                    foreach (var child in innerItem.OrderByDescending(Panel.GetZIndex))
                    {
                        if (GetLayoutMode(child) == RadialLayoutMode.Flat)
                        {
                            var groupBounds = layoutInfo.GetGroupBounds(panelBounds, stackId, groupId, layoutInfo.Edge != RadialEdge.Inside);

                            var transform = Matrix.Identity;

                            transform.Translate(groupBounds.X, groupBounds.Y);
                            if (UpdateTransform(child, transform))
                            {
                                ArrangeChild(child, panelSize, layoutState);
                            }
                        }
                        else if (double.IsNaN(RelativeHostPanel.GetMaximumStackSize(child)))
                        {
                            var transform = groupInfo.GetTransform(
                                child, panelBounds, layoutInfo.ArcSweep, layoutInfo.Edge, layoutInfo.IsInverted);

                            if (IsOccluded(occlusionInfo, child, transform, center, GetOcclusionBounds))
                            {
                                transform = ZeroMatrix;
                            }
                            if (UpdateTransform(child, transform))
                            {
                                ArrangeChild(child, panelSize, layoutState);
                            }
                        }
                        else
                        {
                            var groupBounds = layoutInfo.GetGroupBounds(panelBounds, stackId, groupId);

                            SetLayoutInfo(child, layoutInfo.FromBounds(groupBounds));

                            var transform = Matrix.Identity;

                            transform.Translate(groupBounds.X, groupBounds.Y);
                            if (UpdateTransform(child, transform))
                            {
                                ArrangeChild(child, panelSize, layoutState);
                            }
                        }
                    }
                }
            }
        }

        internal override Pair<Rect, Matrix> GetReferenceBounds(
            UIElement referenceElement, Size size, double relativeHorizontalPosition, RelativeAlignment relativeHorizontalAlignment)
        {
            var layoutInfo = TryGetLayoutState().AssertTypeOrNull<LayoutInfo>();

            if (layoutInfo == null)
            {
                return Create.Pair(Rect.Empty, Matrix.Identity);
            }

            var stackId = GetStack(referenceElement);
            var groupId =  GetGroup(referenceElement);
            var groupInfo = layoutInfo.GetGroup(stackId, groupId);
            var panelBounds = GetPanelBoundsCore(RenderSize, layoutInfo);
            var relativeVerticalPosition = RelativePanel.GetRelativeVerticalPosition(referenceElement);
            var relativeVerticalAlignment = RelativePanel.GetRelativeVerticalAlignment(referenceElement);
            var xPosition = new Pair<double, RelativeAlignment>(relativeHorizontalPosition, relativeHorizontalAlignment);
            var yPosition = new Pair<double, RelativeAlignment>(relativeVerticalPosition, relativeVerticalAlignment);
            var orientation = RelativePanel.GetRelativeOrientation(referenceElement);
            var transform = groupInfo.GetTransform(size, xPosition, yPosition, orientation, referenceElement, panelBounds, layoutInfo.ArcSweep, layoutInfo.Edge);
            var inverseOffset = layoutInfo.Edge == RadialEdge.Inside ? groupInfo.Offset :
                (-groupInfo.Offset) - groupInfo.Size;

            // Shift the attachment point to the origin and account for the inverse group offset.
            transform.Translate(-panelBounds.X - inverseOffset, -panelBounds.Y - inverseOffset);

            return Create.Pair(new Rect(size), transform);
        }

        protected override void OnLayoutPropertyChanged(UIElement child, DependencyPropertyChangedEventArgs e, object layoutState)
        {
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

        protected override void OnLayoutInfoChanged(RelativePanelLayoutInfo oldValue, RelativePanelLayoutInfo newValue)
        {
            if (!MathUtility.AreClose(oldValue.State as ArcSweep, newValue.State as ArcSweep))
            {
                ResetLayoutState();
            }
            else
            {
                base.OnLayoutInfoChanged(oldValue, newValue);
            }
        }

#if CODE_ANALYSIS
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
#endif
        static RelativeRadialScalePanel()
        {
        }

        private static void OnPanelLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RelativeRadialScalePanel)?.ResetLayoutState();
        }

        private void SetAttachedLayoutInformation(LayoutInfo layoutInfo, int targetLevel)
        {
            var target = GetAncestor(targetLevel);

            if (target == null)
            {
                return;
            }

            var largestStackSize = layoutInfo?.LargestStackSize ?? 0;

            RelativeHostPanel.SetMaximumStackSize(target, largestStackSize);
        }

        private void ClearAttachedLayoutInformation(int targetLevel)
        {
            var target = GetAncestor(targetLevel);

            if (target == null)
            {
                return;
            }

            target.ClearValue(RelativeHostPanel.MaximumStackSizeProperty);
        }

        private void SetInitialLayoutInfo(UIElement child)
        {
            var layoutMode = GetLayoutMode(child);
            var maximumStackSize = RelativeHostPanel.GetMaximumStackSize(child);
            var layoutInfo = GetLayoutInfo(child);

            if (layoutMode != RadialLayoutMode.Flat && !double.IsNaN(maximumStackSize) &&
                layoutInfo.Bounds.IsEmpty && layoutInfo.State == null)
            {
                var arcSweep = GetArcSweepCore(this);

                SetLayoutInfo(child, new RelativePanelLayoutInfo(Rect.Empty, arcSweep));
            }
        }

        private static ArcSweep GetArcSweepCore(RelativeRadialScalePanel panel)
        {
            var attachedParent = panel.GetAncestor(panel.AttachedLayoutInformationTarget);

            var arcSweep = GetArcSweep(attachedParent ?? panel) ?? GetLayoutInfoArcSweep(attachedParent ?? panel) ??
                FullCircleArc;

            return arcSweep;
        }

        private static ArcSweep GetLayoutInfoArcSweep(UIElement element)
        {
            return GetLayoutInfo(element).State as ArcSweep;
        }

        private static double GetEdgeBaseAngle(double relativeHorizontalPosition, ArcSweep arcSweep)
        {
            var rotationAtInnerEdge = arcSweep.StartAngle + (relativeHorizontalPosition * arcSweep.SweepAngle);

            return 90 - (rotationAtInnerEdge);
        }

        private static IEnumerable<RelativeScalePanel.OcclusionBounds> GetOcclusionBounds(Matrix matrix, Rect childBounds, Point center)
        {
	        var boundCorners = new[]
            {
                childBounds.TopLeft,
                childBounds.TopRight,
                childBounds.BottomRight,
                childBounds.BottomLeft
            };

            matrix.Transform(boundCorners);

            var lowestRelativePosition = double.MaxValue;
            var highestRelativePosition = double.MinValue;

            foreach (var point in boundCorners)
            {
                var arcPosition = GetArcPosition(center, point);

                MathUtility.UseIfSmaller(arcPosition, ref lowestRelativePosition);
                MathUtility.UseIfLarger(arcPosition, ref highestRelativePosition);
            }

            var near = AngleUtility.ModAngleToBetween0And360(lowestRelativePosition);
            var far = AngleUtility.ModAngleToBetween0And360(highestRelativePosition);

            if (near <= far)
            {
                yield return new RelativeScalePanel.OcclusionBounds(near, far);
            }
            else if (far > 90d)
            {
                // The near angle was near the origin, but it wrapped past 360 because its relative angle was negative.
                yield return new RelativeScalePanel.OcclusionBounds(far, near);
            }
            else
            {
                // Split it into two separate bounds since it crossed the origin from the positive with a negative angle near.
                yield return new RelativeScalePanel.OcclusionBounds(near - 360, far);
                yield return new RelativeScalePanel.OcclusionBounds(near, far + 360);
            }
        }

        private static double GetArcPosition(Point center, Point point)
        {
            var x = point.X - center.X;
            var arcPosition = RadiansToDegrees(Math.Atan2(point.Y - center.Y, x));

            return arcPosition;
        }

        private Rect GetPanelBoundsCore(Size panelSize, LayoutInfo layoutInfo)
        {
            return GetLayoutInfo((GetAncestor(AttachedLayoutInformationTarget) ?? this)).Bounds.IsEmpty
                ? layoutInfo.GetPanelBounds(panelSize) : GetLayoutInfo((GetAncestor(AttachedLayoutInformationTarget) ?? this)).Bounds;
        }
    }
}
