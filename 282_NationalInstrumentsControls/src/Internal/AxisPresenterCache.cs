using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Creates, updates, and destroys the tail of presenters for a set of axes.
    /// Uses underlying AxisPresenterGroup for implementation.
    /// </summary>
    internal sealed class AxisPresenterCache
    {
        private readonly Control _owner;
        private readonly AxisCollection _axes;
        private readonly Func<ICartesianAxis, Orientation?> _tryGetOrientation;
        private readonly Dictionary<ICartesianAxis, AxisPresenterGroup> _cache;

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisPresenterCache"/> class.
        /// </summary>
        /// <param name="owner">The <see cref="Control"/> that defines this collection.</param>
        /// <param name="axes">The <see cref="AxisCollection"/> from which the user can add axes.</param>
        /// <param name="tryGetOrientation">
        /// Takes an <see cref="ICartesianAxis"/>, returns its <see cref="Orientation"/> if it was found in the cache, otherwise returns <see langword="null" />.
        /// </param>
        public AxisPresenterCache(Control owner, AxisCollection axes, Func<ICartesianAxis, Orientation?> tryGetOrientation)
        {
            _owner = owner;
            _axes = axes;
            _tryGetOrientation = tryGetOrientation;
            _cache = new Dictionary<ICartesianAxis, AxisPresenterGroup>();
        }

        /// <summary> Updates, creates, or removes the &quot;tail&quot; (all but the main presenter) sub-presenters for an axis.  </summary>
        /// <param name="root">The top-level layout panel which holds the axis and any sub-presenters.</param>
        /// <param name="axis">The axis to create/destroy sub-presenters for.</param>
        /// <param name="add">Whether the axis is being added or deleted.</param>
        /// <param name="useSpoofedStackedAxis">Whether to override the existing axis orientation and locations when rendering sub-axes.</param>
        public void UpdateAxisPresenters(RelativePanel root, ICartesianAxis axis, bool add, bool useSpoofedStackedAxis = false)
        {
            AxisPresenterGroup group;
            if (_cache.TryGetValue(axis, out group))
            {
                if (add)
                {
                    // An axis missing from the collection gets index -1 here. The spoofed path
                    // pins every stacked axis to index 0, so they share one scale group.
                    var index = useSpoofedStackedAxis ? 0 : _axes.IndexOf(axis);

                    // Check if orientation is overridden
                    var orientation = GetOrientation(axis);
                    // An existing group is only repositioned. Hosts are not created or removed
                    // here, so a changed location is handled by the group's own listener.
                    group.Update(index, orientation);
                }
                else
                {
                    // The entry is dropped from the cache before its hosts leave the tree, so a
                    // later add for the same axis builds a fresh group. Remove does not detach the
                    // group's location listener.
                    _cache.Remove(axis);
                    group.Remove(root);
                }

                // Removing an axis that was never cached falls through and does nothing.
                return;
            }

            if (add)
            {
                var index = useSpoofedStackedAxis ? 0 : _axes.IndexOf(axis);

                // Check if orientation is overridden
                var orientation = GetOrientation(axis);
                // The constructor adds the hosts to root right away, so the group is already in
                // the tree when it is cached.
                _cache[axis] = new AxisPresenterGroup(axis, _owner, root, index, orientation);
            }
        }

        /// <summary>
        /// Moves the presenters of every cached axis from the old layout root to the new one (either may be null).
        /// </summary>
        public void Move(RelativePanel oldRoot, RelativePanel newRoot)
        {
            foreach (var group in _cache.Values)
            {
                group.Move(oldRoot, newRoot);
            }
        }

        /// <summary>
        /// Returns the first cached axis whose near or far host contains the point, or null if none
        /// does. Dictionary order is not defined, so overlapping hosts may match either axis.
        /// </summary>
        public IScale SearchAllAxesForScaleAtPoint(Point screenPosition, Orientation? orientation)
        {
            // Layout slots are relative to the owner's content, so the owner's left and top margin
            // is added to compare them with the point.
            var margin = _owner.Margin;

            foreach (var pair in _cache)
            {
                var axis = pair.Key;

                // If an orientation was provided, and the axis's orientation doesn't match, then don't search it
                if (orientation.HasValue && orientation != GetOrientation(axis))
                {
                    continue;
                }

                var group = pair.Value;
                if (ContainsPoint(group.NearHost, margin, screenPosition) ||
                    ContainsPoint(group.FarHost, margin, screenPosition))
                {
                    return axis;
                }
            }

            return null;
        }

        /// <summary>
        /// Return the final orientation for a given axis.
        /// We check for any override. If no override was set, we use the axis's default orientation.
        /// </summary>
        private Orientation GetOrientation(ICartesianAxis axis)
        {
            // An override from the callback wins. The axis's own orientation is used only when the
            // callback returns null.
            return _tryGetOrientation(axis) ?? axis.Orientation;
        }

        private static bool ContainsPoint(FrameworkElement element, Thickness margin, Point screenPosition)
        {
            // A host is null when the axis location never required it.
            if (element == null)
            {
                return false;
            }

            var bounds = LayoutInformation.GetLayoutSlot(element);
            // The layout slot is taken before the render transform, so the transform is applied to
            // get the drawn bounds.
            var transformBounds = element.RenderTransform.TransformBounds(bounds);
            transformBounds.X += margin.Left;
            transformBounds.Y += margin.Top;
            return transformBounds.Contains(screenPosition);
        }
    }
}
