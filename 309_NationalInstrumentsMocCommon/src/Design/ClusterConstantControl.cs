using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A DiagramControl which is used to display a constant that contains multiple controls/indicators in a Cluster
    /// </summary>
    public class ClusterConstantControl : DiagramControl, IViewElementParentView
    {
        /// <summary>
        /// This list holds the view models in the same order as the views added to the Cluster, and
        /// both are changed together in AddChild and RemoveChild.
        /// </summary>
        private readonly List<IViewElementViewModel> _childViewModels = new List<IViewElementViewModel>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ClusterConstantControl()
        {
            // We subclass from DiagramControl and use our own style by explicitly setting our own DefaultStyleKey
            DefaultStyleKey = typeof(ClusterConstantControl);
        }

        /// <summary>
        /// Gets whether this control should allow hit testing on itself's children
        /// </summary>
        protected override bool AllowChildHitTest
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the children stored by this view
        /// </summary>
        public IEnumerable<IViewElementViewModel> Children
        {
            get
            {
                return _childViewModels;
            }
        }

        /// <summary>
        /// Adds a view for the given child viewmodel
        /// </summary>
        /// <param name="child">CompoundElement which has a View which should be added.</param>
        public void AddChild(IViewElementViewModel child)
        {
            // Content is expected to be a Cluster; any other content leaves this null and the
            // member access below throws.
            var cluster = Content as Cluster;

            // In some cases, the view may have a parent, and we'd like to ensure that when we add this same
            // view to a different control that it will be removed from that initial control.
            if (child.View != PlatformVisual.NullVisual)
            {
                if (child.View.Parent != PlatformVisual.NullVisual)
                {
                    // Disposing the view detaches it from its old parent, so that CreateView can
                    // produce a view that is free to join this canvas.
                    child.ForceDisposeView();
                }
            }

            PlatformVisual view = child.CreateView(this);
            // Checking for the view first keeps a repeated add from putting the same view or view
            // model in twice.
            if (!cluster.Children.Contains(view))
            {
                cluster.Children.Add(view);
                _childViewModels.Add(child);
                // This is called after the view is in the Cluster, because ChildBoundsUpdated
                // positions only views that the Cluster already contains.
                ChildBoundsUpdated(child);
            }
        }

        /// <summary>
        /// Adds a view for the given collection of child viewmodels
        /// </summary>
        /// <param name="children">A collection of ViewElements that have views which should be added.</param>
        public void AddChildren(IEnumerable<IViewElementViewModel> children)
        {
            foreach (IViewElementViewModel child in children)
            {
                AddChild(child);
            }
        }

        /// <summary>
        /// Removes the view for the given child element
        /// </summary>
        /// <param name="child">CompoundElement to remove from the Cluster view.</param>
        public void RemoveChild(IViewElementViewModel child)
        {
            var cluster = Content as Cluster;
            PlatformVisual view = child.View;
            if (cluster.Children.Contains(view))
            {
                // The left and top should get bound by the only user so we should
                // clear the binding here to keep things clean.
                view.ClearValue(Canvas.LeftProperty);
                // Clearing the Canvas offsets keeps a stale position from following the view if it
                // is placed on another canvas later.
                view.ClearValue(Canvas.TopProperty);

                ((IViewElementViewModel)child).PreRemovedFromVisualTree(); // allow the control to cleanly unbind itself
                // The child is told before removal so that it can unbind while still attached to
                // the visual tree, and the view is disposed only once it is out of the Cluster.
                cluster.Children.Remove(view);
                ((IVirtualChild)child).DisposeView(); // dispose of views when we remove controls.
                // A child whose view is not in the Cluster is left untouched, so a repeated remove
                // does nothing.
                _childViewModels.Remove(child);
            }
        }

        /// <summary>
        /// Ensures that the child has a visual associated with it before it returns, if the parent can offer one.
        /// </summary>
        /// <param name="child">The child to ensure a visual for.</param>
        public void EnsureVisual(IViewElementViewModel child)
        {
        }

        /// <summary>
        /// Updates the view for the given child if we are displaying a view for this child.
        /// </summary>
        /// <param name="child">child which should be updated if we are displaying that child</param>
        public void ChildBoundsUpdated(IViewElementViewModel child)
        {
            var cluster = Content as Cluster;
            PlatformVisual view = child.View;

            // Only update this child's View if it is a child of Cluster
            if (cluster.Children.Contains(view))
            {
                // The child bounds are mapped straight to canvas offsets; for example, bounds
                // starting at (12, 30) place the view 12 from the left and 30 from the top.
                Canvas.SetLeft(view, child.Bounds.Left);
                Canvas.SetTop(view, child.Bounds.Top);
            }
        }
    }
}
