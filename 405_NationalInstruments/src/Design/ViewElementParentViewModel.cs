using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a view element that can hold view elements (a diagram, a cluster, a layout control): the parent
    /// its children's view models are found or made under. The panel's visual view models derive from it (part 318's
    /// ClusterViewModel hands itself on as one to its binding manager). It is a designer parent: elements dragged over
    /// it go into its element (309's constant clusters and arrays, 341's system diagrams override the rules).
    /// </summary>
    public class ViewElementParentViewModel : ViewElementViewModel, IDesignerParent
    {
        /// <summary>Initializes a new instance of the <see cref="ViewElementParentViewModel"/> class for a model.</summary>
        /// <param name="model">The model.</param>
        public ViewElementParentViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>Gets the view that holds the children's views: the view model's view, when it is one.</summary>
        protected virtual IViewElementParentView ViewElementParentView => View.Visual as IViewElementParentView;

        /// <summary>Gets the view models of the element's children in the designer (made the first time they are asked
        /// for; none while the view model is in no designer), each a view element's view model. Any parent has them (309's constants and 235's layouts read
        /// them); only the root diagram's view model had them before.</summary>
        public IEnumerable<IViewElementViewModel> ChildViewModels
        {
            get
            {
                var designer = EditControl;
                if (designer == null || Element == null)
                {
                    return Enumerable.Empty<IViewElementViewModel>();
                }
                var children = Element is IViewElementParent parent ? parent.Children.OfType<Element>() : Element.Components;
                return children.Select(child => designer.FindOrCreateViewModelForModel(this, child)).OfType<IViewElementViewModel>().ToList();
            }
        }

        /// <summary>Puts the children's views into the view that holds them (309's cluster constant does after its elements
        /// changed): each child whose view the holder lacks (every child when <paramref name="force"/>) is added again; the
        /// children's views leave a view the parent was bound to before.</summary>
        /// <param name="oldView">The view the parent was bound to before, or the null visual.</param>
        /// <param name="force">Whether every child's view is put in again.</param>
        protected void RefreshChildren(PlatformVisual oldView, bool force)
        {
            var children = ChildViewModels.ToList();
            if (oldView.Visual is IViewElementParentView oldHolder && oldHolder != ViewElementParentView)
            {
                foreach (var child in children)
                {
                    oldHolder.RemoveChild(child);
                }
            }
            var holder = ViewElementParentView;
            if (holder == null)
            {
                return;
            }
            foreach (var child in children)
            {
                if (force && holder.Children.Contains(child))
                {
                    holder.RemoveChild(child);
                }
                if (!holder.Children.Contains(child))
                {
                    holder.AddChild(child);
                }
            }
        }

        /// <summary>Gets when the element takes the elements dragged over it: as they are dragged.</summary>
        public virtual ReparentingStyle ReparentingStyle => ReparentingStyle.Interactive;

        /// <summary>Gets whether an element is one of this element's children: it is owned by it.</summary>
        /// <param name="child">The element.</param>
        /// <returns>Whether it is a child.</returns>
        protected virtual bool IsChild(Element child)
        {
            return child != null && child.Owner == Element;
        }

        /// <summary>Takes view elements when the element holds view children (a diagram, a layout), none of the elements
        /// holding it.</summary>
        public virtual bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            return (Element is IViewElementParent || Element is Diagram) && infos.All(info => info.Element is IViewElement && !IsElementOrItsOwner(info.Element));
        }

        /// <summary>Lets its children go.</summary>
        public virtual bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos) => Element != null;

        /// <summary>Adds the elements to the element's view children, in front of the others.</summary>
        public virtual void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            if (Element is Diagram diagram)
            {
                foreach (var info in infos)
                {
                    diagram.AddChild((IViewElement)info.Element);
                }
                return;
            }
            var parent = Element as IViewElementParent;
            if (parent == null)
            {
                return;
            }
            foreach (var info in infos)
            {
                parent.InsertChild(parent.Children.Count(), (IViewElement)info.Element);
            }
        }

        /// <summary>Takes the elements out of the element's view children.</summary>
        public virtual void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            if (Element is Diagram diagram)
            {
                foreach (var info in infos.Where(info => IsChild(info.Element)).ToList())
                {
                    diagram.RemoveChild((IViewElement)info.Element);
                }
                return;
            }
            var parent = Element as IViewElementParent;
            if (parent == null)
            {
                return;
            }
            foreach (var info in infos.Where(info => IsChild(info.Element)).ToList())
            {
                parent.RemoveChild((IViewElement)info.Element);
            }
        }

        /// <summary>The children keep the positions they are given.</summary>
        public virtual void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>The children keep the positions they are given.</summary>
        public virtual void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
        }

        private bool IsElementOrItsOwner(Element element)
        {
            for (var owner = Element; owner != null; owner = owner.Owner)
            {
                if (owner == element)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
