using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Array element renderer for a composite (cluster/screen region)/
    /// </summary>
    public class ArrayLiteralElementClusterControlView : ArrayLiteralElementView, IViewElementParentView
    {
        /// <summary>
        /// The CanAddChildrenToView dependency property.
        /// </summary>
        public static readonly DependencyProperty CanAddChildrenToViewProperty =
            DependencyProperty.Register(
            "CanAddChildrenToView",
            typeof(bool),
            typeof(ArrayLiteralElementClusterControlView),
            new PropertyMetadata(false));

        /// <summary>
        /// Static constructor.
        /// </summary>
        static ArrayLiteralElementClusterControlView()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ArrayLiteralElementClusterControlView),
                new FrameworkPropertyMetadata(typeof(ArrayLiteralElementClusterControlView)));
        }

        /// <summary>
        /// Gets/Sets the CanAddChildrenToView dependency property.
        /// </summary>
        public bool CanAddChildrenToView
        {
            get { return (bool)GetValue(CanAddChildrenToViewProperty); }
            set { SetValue(CanAddChildrenToViewProperty, value); }
        }

        /// <summary>
        /// Retrieves the children of this control.
        /// </summary>
        public IEnumerable<IViewElementViewModel> Children
        {
            get
            {
                // Always empty; the children live in the Cluster content, not in this enumeration.
                yield break;
            }
        }

        /// <summary>
        /// Adds the specified child to the current visual.  The added child is then viewable/
        /// editable by the user.
        /// </summary>
        /// <param name="child">ChildViewModel to add to this VisualParent.</param>
        public void AddChild(IViewElementViewModel child)
        {
            // A view that is already parented elsewhere is disposed first so CreateView can build
            // a new one for this cluster.
            if (child.View != PlatformVisual.NullVisual)
            {
                if (child.View.Parent != PlatformVisual.NullVisual)
                {
                    child.ForceDisposeView();
                }
            }

            // With CanAddChildrenToView false, nothing goes into the cluster, yet
            // PostAddedToVisualTree still runs.
            if (CanAddChildrenToView)
            {
                // Content must be a Cluster here, or the cast throws.
                Cluster cluster = (Cluster)Content;
                PlatformVisual childView = child.CreateView(this);

                // Adding a view twice is skipped, and that early return also skips
                // PostAddedToVisualTree.
                if (cluster.Children.Contains(childView))
                {
                    return;
                }

                cluster.Children.Add(childView);

                // Sets the canvas position from the child's bounds right after it is added.
                ChildBoundsUpdated(child);
            }

            child.PostAddedToVisualTree();
        }

        /// <summary>
        /// Adds the specified children to this visual
        /// </summary>
        /// <param name="children">View Element View Models to add</param>
        public void AddChildren(IEnumerable<IViewElementViewModel> children)
        {
            foreach (IViewElementViewModel child in children)
            {
                AddChild(child);
            }
        }

        /// <summary>
        /// Removes the specified child to the current visual.  This also removes the
        /// visibility of the encapsulated child.
        /// </summary>
        /// <param name="child">The visual to be removed.</param>
        public void RemoveChild(IViewElementViewModel child)
        {
            Cluster cluster = (Cluster)Content;
            var childView = child.View;

            if (cluster.Children.Contains(childView))
            {
                // We need to clear the canvas position on the child since child canvases
                // are shared. This is unfortunately the only way to accomplish this
                childView.ClearValue(Canvas.LeftProperty);
                // Left and top are cleared before removal so a shared child canvas does not keep
                // this cluster's position.
                childView.ClearValue(Canvas.TopProperty);

                // Pre-removal notice comes before the view leaves the cluster, and disposal after.
                child.PreRemovedFromVisualTree();
                cluster.Children.Remove(childView);
                child.ForceDisposeView();
            }
        }

        /// <inheritdoc/>
        public void EnsureVisual(IViewElementViewModel child)
        {
        }

        /// <summary>
        /// Notifies the parent visual that the child visual's bounds have changed.
        /// </summary>
        /// <param name="child">The child visual whose bounds have changed.</param>
        public void ChildBoundsUpdated(NationalInstruments.Design.IViewElementViewModel child)
        {
            var cluster = Content as Cluster;
            // Only positions views that are already in this cluster; other children are ignored.
            if (cluster != null && child != null && child.View != PlatformVisual.NullVisual)
            {
                var childView = child.View;
                if (cluster.Children.Contains(childView))
                {
                    Canvas.SetLeft(childView, child.Bounds.Left);
                    Canvas.SetTop(childView, child.Bounds.Top);
                }
            }
        }
    }
}
