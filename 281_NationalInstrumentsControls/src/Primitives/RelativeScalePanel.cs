using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a specialized panel that automatically lays out child
    /// <see cref="UIElement"/> objects according to a created and calibrated
    /// transformation between a designated reference element and a specified container element.
    /// </summary>
    public abstract class RelativeScalePanel : RelativeHostPanel
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static RelativeScalePanel()
        {
            // Registration happens in the static constructor, so every Property field is assigned
            // before any instance or attached accessor can read it. Stack and Group changes go
            // through the attached layout-state callback.
            StackProperty =
                DependencyProperty.RegisterAttached(
                    "Stack",
                    typeof(RelativeScalePanelStack),
                    typeof(RelativeScalePanel),
                    new PropertyMetadata(
                        RelativeScalePanelStack.Default,
                        OnAttachedLayoutStatePropertyChanged));

            GroupProperty =
                DependencyProperty.RegisterAttached(
                    "Group",
                    typeof(RelativeScalePanelGroup),
                    typeof(RelativeScalePanel),
                    new PropertyMetadata(
                        RelativeScalePanelGroup.Default,
                        OnAttachedLayoutStatePropertyChanged));

            // Occlusion margin changes go through the general layout callback. Whether a margin
            // counts as set or hidden is decided from its Left component alone; see IsSet and
            // IsHidden.
            OcclusionMarginProperty =
                DependencyProperty.RegisterAttached(
                    "OcclusionMargin",
                    typeof(Thickness),
                    typeof(RelativeScalePanel),
                    new PropertyMetadata(
                        MathUtility.AutoThickness,
                        OnLayoutPropertyChanged));

            // The default of -1 requests automatic container selection. Changes are forwarded to
            // the virtual OnAttachedLayoutInformationTargetChanged.
            AttachedLayoutInformationTargetProperty =
                DependencyProperty.Register(
                    "AttachedLayoutInformationTarget",
                    typeof(int),
                    typeof(RelativeScalePanel),
                    new PropertyMetadata(
                        -1,
                        AttachedLayoutInformationTargetChangedShim));

            // The validation callback rejects null, so readers of LayoutInfo always get a value;
            // RelativePanelLayoutInfo.Empty is the default.
            LayoutInfoProperty =
                DependencyProperty.RegisterAttached(
                    "LayoutInfo",
                    typeof(RelativePanelLayoutInfo),
                    typeof(RelativeScalePanel),
                    new PropertyMetadata(
                        RelativePanelLayoutInfo.Empty,
                        LayoutInfoChanged),
                    DependencyPropertyCallbacks.IsNotNull<RelativePanelLayoutInfo>);
        }

        /// <summary>
        /// Identifies the <see cref="AttachedLayoutInformationTarget"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AttachedLayoutInformationTargetProperty;

        /// <summary>
        /// Gets or sets index position of the <see cref="IContainerInformation"/> object to use as
        /// a source for the container used by this <see cref="RelativeScalePanel"/>. Phrased
        /// another way, this is the index within the AncestorsInclusive of the container
        /// <see cref="IContainerInformation"/> to use. -1 is used to cause automatic container
        /// calculation. 0 is the index of the first ancestor and indices increase upward toward
        /// the root element.
        /// </summary>
        public int AttachedLayoutInformationTarget
        {
            get
            {
                return (int)GetValue(AttachedLayoutInformationTargetProperty);
            }
            set
            {
                SetValue(AttachedLayoutInformationTargetProperty, value);
            }
        }

        private static void AttachedLayoutInformationTargetChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            RelativeScalePanel self = (RelativeScalePanel)d;

            self.OnAttachedLayoutInformationTargetChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Override to observe changes to the <see cref="AttachedLayoutInformationTarget"/> property.
        /// </summary>
        /// <param name="oldValue">Previous value of the <see cref="AttachedLayoutInformationTarget"/> property.</param>
        /// <param name="newValue">New value of the <see cref="AttachedLayoutInformationTarget"/>property.</param>
        protected virtual void OnAttachedLayoutInformationTargetChanged(int oldValue, int newValue)
        {
        }

        /// <summary>
        /// Identifies the <see cref="Stack"/> attached property.
        /// </summary>
        public static readonly DependencyProperty StackProperty;

        /// <summary>
        /// Returns the value of the <see cref="Stack"/> attached property for the specified
        /// target element.
        /// </summary>
        /// <param name="element">The element from which to read the <see cref="Stack"/> property.</param>
        /// <returns>The value of the <see cref="Stack"/> property on the specified element.</returns>
        public static RelativeScalePanelStack GetStack(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (RelativeScalePanelStack)element.GetValue(StackProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="Stack"/> attached property for a specified target element.
        /// </summary>
        /// <param name="element">The element to which you write <see cref="Stack"/>.</param>
        /// <param name="value">The new value of the <see cref="Stack"/> property.</param>
        public static void SetStack(UIElement element, RelativeScalePanelStack value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(StackProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="Group"/> attached property.
        /// </summary>
        public static readonly DependencyProperty GroupProperty;

        /// <summary>
        /// Returns the value of the <see cref="Group"/> attached property for the specified
        /// target element.
        /// </summary>
        /// <param name="element">The element from which to read the <see cref="Group"/> property.</param>
        /// <returns>The value of the <see cref="Group"/> property on the specified element.</returns>
        public static RelativeScalePanelGroup GetGroup(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (RelativeScalePanelGroup)element.GetValue(GroupProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="Group"/> attached property for a specified target element.
        /// </summary>
        /// <param name="element">The element to which you write <see cref="Group"/>.</param>
        /// <param name="value">The new value of the <see cref="Group"/> property.</param>
        public static void SetGroup(UIElement element, RelativeScalePanelGroup value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(GroupProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="OcclusionMargin"/> attached property.
        /// </summary>
        public static readonly DependencyProperty OcclusionMarginProperty;

        /// <summary>
        /// Returns the value of the <see cref="OcclusionMargin"/> attached property for the specified
        /// target element.
        /// </summary>
        /// <param name="element">The element from which to read the <see cref="OcclusionMargin"/> property.</param>
        /// <returns>The value of the <see cref="OcclusionMargin"/> property on the specified element.</returns>
        public static Thickness GetOcclusionMargin(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (Thickness)element.GetValue(OcclusionMarginProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="OcclusionMargin"/> attached property for a specified target element.
        /// </summary>
        /// <param name="element">The element to which you write <see cref="OcclusionMargin"/>.</param>
        /// <param name="value">The new value of the <see cref="OcclusionMargin"/> property.</param>
        public static void SetOcclusionMargin(UIElement element, Thickness value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(OcclusionMarginProperty, value);
        }

        /// <summary>
        /// Only Left is examined. A NaN Left marks the whole margin as unset, whatever the other
        /// sides hold.
        /// </summary>
        internal static bool IsSet(Thickness occlusionMargin)
        {
            return !double.IsNaN(occlusionMargin.Left);
        }

        /// <summary>
        /// An infinite Left of either sign marks the child as hidden. Such a child is never
        /// occludable and always counts as occluded.
        /// </summary>
        internal static bool IsHidden(Thickness occlusionMargin)
        {
            return double.IsInfinity(occlusionMargin.Left);
        }

        /// <summary>
        /// Identifies the <see cref="LayoutInfo"/> attached property.
        /// </summary>
        public static readonly DependencyProperty LayoutInfoProperty;

        /// <summary>
        /// Returns the value of the <see cref="LayoutInfo"/> attached property for the specified
        /// target element.
        /// </summary>
        /// <param name="element">The element from which to read the <see cref="LayoutInfo"/> property.</param>
        /// <returns>The value of the <see cref="LayoutInfo"/> property on the specified element.</returns>
        public static RelativePanelLayoutInfo GetLayoutInfo(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (RelativePanelLayoutInfo)element.GetValue(LayoutInfoProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="LayoutInfo"/> attached property for a specified target element.
        /// </summary>
        /// <param name="element">The element to which you write <see cref="LayoutInfo"/>.</param>
        /// <param name="value">The new value of the <see cref="LayoutInfo"/> property.</param>
        public static void SetLayoutInfo(UIElement element, RelativePanelLayoutInfo value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(LayoutInfoProperty, value);
        }

        internal abstract Pair<Rect, Matrix> GetReferenceBounds(
            UIElement referenceElement,
            Size size,
            double relativeHorizontalPosition,
            RelativeAlignment relativeHorizontalAlignment);

        /// <summary>
        /// Returns the size of the specified element in the logical space of the panel.
        /// </summary>
        /// <param name="child">The child element whose size to query.</param>
        /// <param name="orientationOverride">Override the orientation to use when calculating
        /// the logical size.</param>
        /// <returns>
        /// The element's size in the logical layout space.
        /// </returns>
        public abstract Size GetLogicalSize(UIElement child, RelativeOrientation orientationOverride);

        /// <summary>
        /// Returns the ancestor at the desired level.
        /// </summary>
        /// <param name="ancestorLevel">The ancestor level.</param>
        /// <returns>The ancestor of the desired level.</returns>
        protected UIElement GetAncestor(int ancestorLevel)
        {
            // Negative levels return null without walking the tree. A level past the last ancestor
            // also yields null through FirstOrDefault.
            return ancestorLevel < 0
                ? null
                : this
                    .GetAncestorsInclusive<UIElement>()
                    .Skip(ancestorLevel)
                    .FirstOrDefault();
        }

        /// <summary>
        /// Called when the layout information is changed.
        /// </summary>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected virtual void OnLayoutInfoChanged(RelativePanelLayoutInfo oldValue, RelativePanelLayoutInfo newValue)
        {
            // A null State on either side counts as a change, so a layout is scheduled even when
            // both are null.
            bool changed = oldValue.Bounds != newValue.Bounds;
            if (changed
                || oldValue.State == null
                || newValue.State == null
                || !oldValue.State.Equals(newValue.State))
            {
                // With clipping on, a bounds change discards the accumulated layout state and only
                // rearranges. No further layout is scheduled for this change.
                if (changed && ClipToBounds)
                {
                    ResetLayoutState();
                    InvalidateArrange();
                    return;
                }

                ScheduleLayout();
            }
        }

        private static void LayoutInfoChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // LayoutInfo is attached, so it may be set on elements that are not panels. Changes on
            // those elements are ignored here.
            RelativeScalePanel overridden = d as RelativeScalePanel;
            if (overridden != null)
            {
                var oldValue = e.OldValue.AssertType<RelativePanelLayoutInfo>();
                var newValue = e.NewValue.AssertType<RelativePanelLayoutInfo>();

                Log.Verbose(overridden.LogCategory, "Layout info override changed to {0}.", newValue);

                overridden.OnLayoutInfoChanged(oldValue, newValue);
            }
        }

        protected override ICollection<UIElement> GetRelatedLayoutChildren(UIElement child)
        {
            ICollection<UIElement> occludableChildren;
            // A null child ends the pass by clearing _visited. The first non-null call after that
            // returns every occludable child, and later calls return null until the next reset, so
            // the related set is handed out once per pass.
            if (child == null)
            {
                occludableChildren = null;
                _visited = false;
            }
            else if (!_visited)
            {
                occludableChildren = InternalChildren.Cast<UIElement>().Where(IsOccludable).ToList();
                _visited = true;
            }
            else
            {
                occludableChildren = null;
            }

            return occludableChildren;
        }

        /// <summary>
        /// Only children with a set, finite-Left margin take part. Unset children are never
        /// occluded and hidden ones always are, so neither needs comparing.
        /// </summary>
        private static bool IsOccludable(UIElement child)
        {
            Thickness occlusionMarginInfo = GetOcclusionMargin(child);
            return IsSet(occlusionMarginInfo) && !IsHidden(occlusionMarginInfo);
        }

        /// <summary>
        /// Extent of a child along the scale. The comparer below assumes Near does not exceed Far.
        /// </summary>
        internal struct OcclusionBounds
        {
            public OcclusionBounds(double near, double far) : this()
            {
                Near = near;
                Far = far;
            }

            public double Near { get; }

            public double Far { get; }
        }

        internal sealed class OcclusionBoundsOverlapComparer : IComparer<OcclusionBounds>
        {
            private OcclusionBoundsOverlapComparer()
            {
            }

            /// <summary>
            /// Touching intervals do not overlap: [0,10] against [10,20] returns -1. Any real
            /// overlap returns 0, which lets BinarySearch find an overlapping entry. This is only a
            /// valid ordering while the searched list holds sorted, disjoint intervals.
            /// </summary>
            public int Compare(OcclusionBounds x, OcclusionBounds y)
            {
                if (x.Far <= y.Near)
                {
                    return -1;
                }

                if (x.Near >= y.Far)
                {
                    return 1;
                }

                return 0;
            }

            public static readonly OcclusionBoundsOverlapComparer Instance = new OcclusionBoundsOverlapComparer();
        }

        /// <summary>
        /// Collapsed and hidden children count as occluded, and children without a margin never do.
        /// Otherwise each transformed bounds is tested against the occlusion lists, and bounds that
        /// overlap nothing are recorded in the current group's list.
        /// </summary>
        internal static bool IsOccluded<TState>(
            OcclusionInfo occlusionInfo,
            UIElement child,
            Matrix matrix,
            TState state,
            Func<Matrix, Rect, TState, IEnumerable<OcclusionBounds>> getOcclusionBounds)
        {
            if (child.Visibility == Visibility.Collapsed)
            {
                return true;
            }

            Thickness occlusionMargin = GetOcclusionMargin(child);
            if (!IsSet(occlusionMargin))
            {
                return false;
            }

            if (IsHidden(occlusionMargin))
            {
                return true;
            }

            Size childSize = child.RenderSize;
            // The margin grows the child's box on each side, while negative margins shrink it,
            // with the size clamped at zero. Example: a 40-wide child with Left 2 and Right 3
            // gives X = -2, Width = 45.
            Rect bounds = new Rect(
                -occlusionMargin.Left,
                -occlusionMargin.Top,
                Math.Max(0, childSize.Width + occlusionMargin.Left + occlusionMargin.Right),
                Math.Max(0, childSize.Height + occlusionMargin.Top + occlusionMargin.Bottom));

            // Check each occlusion bounds against the collection that it could possibly
            // overlap. If it doesn't overlap with any elements we insert it into the current
            // collection (i.e. the first collection).
            bool overlaps = false;
            foreach (OcclusionBounds transformedBounds in getOcclusionBounds(matrix, bounds, state))
            {
                // Lists are walked from the last overlapping group down to the current group at
                // index 0. Other groups are checked first, so insertion at index 0 only happens
                // once all of them passed.
                for (int i = occlusionInfo.Count - 1; !overlaps && i >= 0; --i)
                {
                    List<OcclusionBounds> list;
                    // A group other than the current one yields no list until it has recorded
                    // bounds of its own, and is skipped until then.
                    if (occlusionInfo.TryGetOcclusionList(i, out list))
                    {
                        // If there's overlap we don't insert it into the list since it's
                        // irrelevant for future checks.
                        int index = list.BinarySearch(transformedBounds, OcclusionBoundsOverlapComparer.Instance);
                        if (index >= 0)
                        {
                            overlaps = true;
                        }
                        else if (i == 0)
                        {
                            // A negative result is the bitwise complement of the insertion point.
                            // Inserting there keeps the list sorted and disjoint.
                            int insertIndex = ~index;
                            list.Insert(insertIndex, transformedBounds);
                        }
                    }
                }

                if (overlaps)
                {
                    break;
                }
            }

            return overlaps;
        }

        /// <summary>
        /// Represents an occlusion group used when checking for occlusion.
        /// </summary>
        internal sealed class OcclusionInfo
        {
            public OcclusionInfo()
            {
                // A list is created empty the first time a stack and group pair is requested
                // through the indexer.
                _groupOcclusionBounds = new LazyLocalMap<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>, List<OcclusionBounds>>(
                    _ => new List<OcclusionBounds>());
                _overlappingGroups = new List<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>>();
            }

            public int Count => _overlappingGroups.Count;

            /// <summary>
            /// Index 0 is always the current stack and group, and the given groups follow in order.
            /// Count therefore includes the current group.
            /// </summary>
            public void SetOverlappingGroups(RelativeScalePanelStack currentStack, RelativeScalePanelGroup currentGroup, IEnumerable<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>> overlappingGroups)
            {
                _overlappingGroups.Clear();
                _overlappingGroups.Add(Create.Pair(currentStack, currentGroup));
                _overlappingGroups.AddRange(overlappingGroups);
            }

            public bool TryGetOcclusionList(int index, out List<OcclusionBounds> value)
            {
                Pair<RelativeScalePanelStack, RelativeScalePanelGroup> stackGroup = _overlappingGroups[index];

                // Only the current group's list is created on demand. Lookups of overlapping
                // groups never create lists, so a group with no recorded bounds has nothing to
                // compare against.
                if (index == 0)
                {
                    value = _groupOcclusionBounds[stackGroup];
                    return true;
                }

                return _groupOcclusionBounds.TryGetCurrent(stackGroup, out value);
            }

            private readonly LazyLocalMap<
                Pair<RelativeScalePanelStack, RelativeScalePanelGroup>,
                List<OcclusionBounds>> _groupOcclusionBounds;
            private readonly List<Pair<RelativeScalePanelStack, RelativeScalePanelGroup>> _overlappingGroups;
        }

        /// <summary>
        /// Returns Near or Far only when the position is close to the minimum or maximum of the
        /// visible relative range. Interior positions give None.
        /// </summary>
        internal static RelativeLocation IsOverhangingPosition(double relativePosition)
        {
            RelativeLocation relativeLocation;

            if (MathUtility.AreClose(relativePosition, MathUtility.VisibleRelativeRange.Minimum))
            {
                relativeLocation = RelativeLocation.Near;
            }
            else if (MathUtility.AreClose(relativePosition, MathUtility.VisibleRelativeRange.Maximum))
            {
                relativeLocation = RelativeLocation.Far;
            }
            else
            {
                relativeLocation = RelativeLocation.None;
            }

            return relativeLocation;
        }

        /// <summary>
        /// Orientation changes always reset. Margin changes reset only when the old value was the
        /// infinite thickness. Alignment changes reset only for children at an end of the range.
        /// Position changes reset only when the position moves between an end and the interior, or
        /// between the two ends.
        /// </summary>
        internal static bool RequiresReset(UIElement child, DependencyPropertyChangedEventArgs e)
        {
            bool resetPosition;

            if (ReferenceEquals(e.Property, RelativeOrientationProperty))
            {
                resetPosition = true;
            }
            else if (ReferenceEquals(e.Property, OcclusionMarginProperty))
            {
                resetPosition = Equals(e.OldValue, MathUtility.InfiniteThickness);
            }
            else if (ReferenceEquals(e.Property, RelativeHorizontalAlignmentProperty))
            {
                resetPosition = IsOverhangingPosition(GetRelativeHorizontalPosition(child)) != RelativeLocation.None;
            }
            else if (ReferenceEquals(e.Property, RelativeHorizontalPositionProperty))
            {
                double oldValue = e.OldValue.AssertType<double>();
                double newValue = e.NewValue.AssertType<double>();

                var oldBehavior = IsOverhangingPosition(oldValue);
                var newBehavior = IsOverhangingPosition(newValue);

                resetPosition = oldBehavior != newBehavior;
            }
            else
            {
                resetPosition = false;
            }

            return resetPosition;
        }

        private bool _visited;
    }
}
