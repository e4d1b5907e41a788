using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the members on the children's views that part 318's ClusterViewModel calls and overrides.
    public partial class LayoutControlViewModel
    {
        /// <summary>Places a child's view; nothing by default: the child's view takes its model's position itself, and a
        /// canvas places it again (<see cref="CanvasViewModel.UpdateChildViewPosition"/>).</summary>
        /// <param name="childViewModel">The child's view model.</param>
        public virtual void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
        }

        /// <summary>Sizes a child's view; nothing by default: the child's view takes its model's size itself, and a canvas
        /// sizes it again (<see cref="CanvasViewModel.UpdateChildViewSize"/>).</summary>
        /// <param name="childViewModel">The child's view model.</param>
        public virtual void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
        }

        /// <summary>Offers each child's view model to <see cref="AddChild"/> again (a child whose view is in is left): a
        /// view model that takes no children until its own view is in the visual tree (219's HTML containers) adds the
        /// ones it let pass.</summary>
        protected void AddPendingChildren()
        {
            foreach (var child in ChildViewModels)
            {
                AddChild(child);
            }
        }

        /// <summary>Gets the place of a child's view model among the view models of the model's children.</summary>
        /// <param name="child">The child's view model.</param>
        /// <returns>Its index, or -1 when it is none of them.</returns>
        protected int IndexOfChild(IViewElementViewModel child)
        {
            return ChildViewModels.ToList().IndexOf(child);
        }

        /// <summary>Gets whether the view holds a child's view (<see cref="VisualChildrenList"/>).</summary>
        /// <param name="childView">The child's view.</param>
        /// <returns>Whether the view holds it.</returns>
        protected bool PlatformViewContainsChildView(PlatformVisual childView)
        {
            return VisualChildrenList?.Contains(childView.Visual) == true;
        }

        /// <summary>Puts a child's view into the view at a place; nothing while there is no view.</summary>
        /// <param name="index">The place, clamped to the views there are.</param>
        /// <param name="childView">The child's view.</param>
        protected void PlatformAddChildView(int index, PlatformVisual childView)
        {
            var children = VisualChildrenList;
            if (children != null && !childView.IsEmpty && !children.Contains(childView.Visual))
            {
                children.Insert(System.Math.Min(index, children.Count), childView.Visual);
            }
        }

        /// <summary>Takes a child's view out of the view.</summary>
        /// <param name="childView">The child's view.</param>
        protected void PlatformRemoveChildView(PlatformVisual childView)
        {
            VisualChildrenList?.Remove(childView.Visual);
        }

        /// <summary>Gets whether a visual is among the views put into the view (<see cref="VisualChildrenList"/>).</summary>
        /// <param name="visualChild">The visual.</param>
        /// <returns>Whether the view holds it.</returns>
        protected virtual bool HasVisualChild(PlatformVisual visualChild)
        {
            return PlatformViewContainsChildView(visualChild);
        }
    }
}
