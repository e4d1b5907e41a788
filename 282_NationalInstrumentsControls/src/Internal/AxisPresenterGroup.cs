/*
 * Builds and keeps up to two extra ScaleHost presenters, one near and one far, for a single axis
 * inside a RelativePanel. The constructor reads the axis location, attaches to the given root and
 * creates a host for each side that HostNeeded allows. If a side is left without a host, it
 * listens to the axis Location property and adds the missing host when that changes, then drops
 * the listener once both hosts exist. Update repositions the existing hosts, and Move and Remove
 * take the hosts out of one root and add them to another. Once created, a host is never set back
 * to null.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Creates, updates, or deletes a &quot;tail&quot; (all but the main presenter) of presenters to attach to an axis.
    /// </summary>
    internal sealed class AxisPresenterGroup
    {
        private readonly Control _owner;
        private readonly IScale _axis;
        /// <summary>
        /// Set only while at least one host is missing; UpdateHosts clears it once both hosts
        /// exist.
        /// </summary>
        private DependencyPropertyListener _locationListener;
        /// <summary>
        /// Null while detached, and UpdateHosts returns early then, so location changes heard while
        /// detached create no hosts.
        /// </summary>
        private RelativePanel _root;
        private ScaleHost _nearHost;
        private ScaleHost _farHost;
        /// <summary>
        /// Kept so that a host created later by a location change uses the latest index given to
        /// Update.
        /// </summary>
        private int _index;

        public AxisPresenterGroup(IScale axis, Control owner, RelativePanel root, int index, Orientation orientation = Orientation.Horizontal)
        {
            _axis = axis;
            _owner = owner;
            _index = index;
            Orientation = orientation;

            var location = GetLocation(axis);
            MoveCore(null, root, location);

            // This is true when the location left one side empty, or when root was null and no
            // host was made.
            if (NearHost == null || FarHost == null)
            {
                _locationListener = new DependencyPropertyListener(GuardExtensions.AssertType<DependencyObject>(axis), "Location");
                _locationListener.Changed += OnAxisLocationChanged;
            }
        }

        public ScaleHost NearHost => _nearHost;

        public ScaleHost FarHost => _farHost;
        
        public Orientation Orientation { get; private set; }

        /// <summary>
        /// Updates the index and orientation of the group.
        /// </summary>
        public void Update(int index, Orientation orientation)
        {
            _index = index;
            Orientation = orientation;
            
            // PositionHost skips a null host; a host created later uses the _index and Orientation
            // stored above.
            PositionHost(NearHost, orientation, RelativePosition.Near, index);
            PositionHost(FarHost, orientation, RelativePosition.Far, index);
        }

        /// <summary>
        /// Moves the group to a new layout tree.
        /// </summary>
        public void Move(RelativePanel oldRoot, RelativePanel newRoot)
        {
            var location = GetLocation(_axis);
            MoveCore(oldRoot, newRoot, location);
        }

        /// <summary>
        /// Removes the group from the tree. Does not perform cleanup.
        /// </summary>
        public void Remove(RelativePanel root)
        {
            Move(root, null);
        }

        private static RelativeLocation? GetLocation(IScale axis)
        {
            // Both casts must succeed. Otherwise the result is null, which HostNeeded treats as
            // needing hosts on both sides.
            var dobj = axis as DependencyObject as ICartesianAxis;
            if (dobj == null)
            {
                return null;
            }

            return dobj.Location;
        }

        private static bool HostNeeded(RelativePosition position, RelativeLocation? location)
        {
            // A host is needed on the side opposite the location, or on both sides for a location on
            // neither side (None). For example, location Near gives a Far host only.
            var inverseMain = position == RelativePosition.Near ? RelativeLocation.Far : RelativeLocation.Near;

            // A null location falls back to inverseMain, so both Near and Far hosts are needed.
            var l = location ?? inverseMain;

            return l == inverseMain || l == RelativeLocation.None;
        }

        private static ScaleHost CreateHost(Control owner, Orientation orientation, RelativePosition position, int index)
        {
            var presenter = new ScaleHost
            {
                Owner = owner
            };

            LayeredGraph.SetTargetPosition(presenter, position);
            RelativeCartesianScalePanel.SetIncludeOverhangInSize(presenter, false);
            // Visibility is bound to the DesiredVisibility of the host's own Presenter.
            presenter.SetBinding(UIElement.VisibilityProperty, Create.Binding(presenter, "Presenter.DesiredVisibility"));
            RelativeHostPanel.SetLayoutWhenHidden(presenter, true);

            PositionHost(presenter, orientation, position, index);
            return presenter;
        }

        private static void PositionHost(ScaleHost host, Orientation orientation, RelativePosition position, int index)
        {
            if (host == null)
            {
                return;
            }

            // The edge depends on whether the orientation is horizontal and whether this is the
            // near side.
            var edge = FrameworkExtensions.ToEdge(
                FrameworkExtensions.IsHorizontal(orientation),
                position == RelativePosition.Near);

            // The index is offset by 1000 and cast to the group enum; for index 2 the group value
            // is 1002.
            var group = (RelativeScalePanelGroup) (1000 + index);
            
            LayeredGraph.SetTargetOrientation(host, orientation);
            RelativeCartesianHostPanel.SetEdge(host, edge);
            RelativeScalePanel.SetGroup(host, group);
        }

        private bool UpdateHost(
            ref ScaleHost host,
            RelativePosition position,
            bool onlyUpdateNullHost,
            RelativeLocation? location)
        {
            // On the location-change path an existing host is already in the root, so returning
            // false keeps it from being added twice.
            if (onlyUpdateNullHost && host != null)
            {
                return false;
            }

            if (host == null && HostNeeded(position, location))
            {
                host = CreateHost(_owner, Orientation, position, _index);
                host.Scale = _axis;
            }

            // This also returns true for a host that already exists, so with onlyUpdateNullHost
            // false UpdateHosts adds every existing host to the current root.
            return host != null;
        }

        private void UpdateHosts(RelativeLocation? location, bool onlyAddNew)
        {
            if (_root == null)
            {
                return;
            }

            if (UpdateHost(ref _nearHost, RelativePosition.Near, onlyAddNew, location))
            {
                _root.Children.Add(NearHost);
            }

            if (UpdateHost(ref _farHost, RelativePosition.Far, onlyAddNew, location))
            {
                _root.Children.Add(FarHost);
            }
            
            // Once both sides have hosts, a location change can no longer add one, so the handler
            // is detached.
            if (_locationListener != null && NearHost != null && FarHost != null)
            {
                _locationListener.Changed -= OnAxisLocationChanged;
                _locationListener = null;
            }
        }

        private void OnAxisLocationChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            var location = GetLocation(_axis);
            // Passing true means that only newly created hosts are added to the root.
            UpdateHosts(location, true);
        }

        private void MoveCore(
            RelativePanel oldRoot,
            RelativePanel newRoot,
            RelativeLocation? location)
        {
            if (oldRoot != null)
            {
                // _root is cleared first, so when newRoot is null the group stays detached.
                _root = null;
                FarHost.IfNotNull(oldRoot.Children.Remove);
                NearHost.IfNotNull(oldRoot.Children.Remove);
            }
            
            if (newRoot != null)
            {
                _root = newRoot;
                // This adds the existing hosts to the new root and creates any host the current
                // location now needs.
                UpdateHosts(location, false);
            }
        }
    }
}
