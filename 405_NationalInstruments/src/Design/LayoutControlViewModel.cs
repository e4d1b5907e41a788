using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (PlatformFramework's view model of a panel element with children, which no part held): the members
    // its derived view models in the panel parts (318, 219, 362) call.

    /// <summary>
    /// The view model of a <see cref="LayoutControlModel"/>: it keeps a view model for each of its model's children, in
    /// the children's order, as the children come and go, and puts each child's view into its own view
    /// (<see cref="AddChild"/>, <see cref="RemoveChild"/>); elements dragged over it move into its model.
    /// </summary>
    public partial class LayoutControlViewModel : VisualViewModel, IDesignerParent
    {
        private readonly List<IViewElementViewModel> _childViewModels = new List<IViewElementViewModel>();
        private bool _childViewModelsMade;

        /// <summary>Initializes a new instance of the <see cref="LayoutControlViewModel"/> class.</summary>
        /// <param name="model">The model shown.</param>
        public LayoutControlViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>Gets the layout model shown.</summary>
        public new LayoutControlModel Model => Element as LayoutControlModel;

        /// <summary>
        /// Gets the view models of the model's children, in their order: the designer's view model of each child, made
        /// the first time they are asked for (none while the view model is in no designer).
        /// </summary>
        public IEnumerable<IViewElementViewModel> ChildViewModels
        {
            get
            {
                EnsureChildViewModels();
                return _childViewModels.ToList();
            }
        }

        /// <summary>Puts a child's view into the view (<see cref="VisualChildrenList"/>); nothing before the view is made
        /// (<see cref="CreateVisualControl"/> puts the children's views in then).</summary>
        /// <param name="child">The child's view model.</param>
        public virtual void AddChild(IViewElementViewModel child)
        {
            if (ProxiedElement == null)
            {
                return;
            }
            var children = VisualChildrenList;
            var visualChild = child as VisualViewModel;
            if (children == null || visualChild == null)
            {
                return;
            }
            visualChild.EnsureViewCreated();
            if (!visualChild.View.IsEmpty && !children.Contains(visualChild.View.Visual))
            {
                children.Add(visualChild.View.Visual);
                visualChild.OnAddedToVisualTree();
                visualChild.PostAddedToVisualTree();
            }
        }

        /// <summary>Takes a child's view out of the view.</summary>
        /// <param name="child">The child's view model.</param>
        public virtual void RemoveChild(IViewElementViewModel child)
        {
            if (ProxiedElement == null)
            {
                return;
            }
            var children = VisualChildrenList;
            var visualChild = child as VisualViewModel;
            if (children == null || visualChild == null || visualChild.View.IsEmpty)
            {
                return;
            }
            visualChild.PreRemovedFromVisualTree();
            children.Remove(visualChild.View.Visual);
        }

        /// <summary>Gets when the view model takes the elements dragged over it: as they are dragged.</summary>
        public override ReparentingStyle ReparentingStyle => ReparentingStyle.Interactive;

        /// <summary>Takes view elements, none of which holds the model.</summary>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            return Model != null && infos.All(info => info.Element is IViewElement && !IsModelOrItsOwner(info.Element));
        }

        /// <summary>Lets its children go.</summary>
        public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos) => Model != null;

        /// <summary>Adds the elements to the model's children.</summary>
        public override void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            foreach (var info in infos)
            {
                Model.AddChild((IViewElement)info.Element);
            }
        }

        /// <summary>Takes the elements out of the model's children.</summary>
        public override void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            foreach (var info in infos.Where(info => info.Element.Owner == Model))
            {
                Model.RemoveChild((IViewElement)info.Element);
            }
        }

        /// <summary>The children keep the positions they are given.</summary>
        public override void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>The children keep the positions they are given.</summary>
        public override void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
        }

        private bool IsModelOrItsOwner(Element element)
        {
            for (Element owner = Model; owner != null; owner = owner.Owner)
            {
                if (owner == element)
                {
                    return true;
                }
            }
            return false;
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            if (owner != Element || !_childViewModelsMade || !(newComponent is IViewElement) || !Model.Children.Contains((IViewElement)newComponent))
            {
                EnsureChildViewModels();
                return;
            }
            var child = EditControl?.FindOrCreateViewModelForModel(this, newComponent) as IViewElementViewModel;
            if (child != null && !_childViewModels.Contains(child))
            {
                var index = Model.Children.TakeWhile(c => c != newComponent).Count(c => _childViewModels.Any(vm => vm.Element == (Element)c));
                _childViewModels.Insert(index, child);
                AddChild(child);
            }
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            var child = owner == Element ? _childViewModels.FirstOrDefault(vm => vm.Element == oldComponent) : null;
            if (child != null)
            {
                _childViewModels.Remove(child);
                RemoveChild(child);
                if (child is ElementViewModel elementViewModel && elementViewModel.ParentViewModel == this && !PreserveReparentingChanges(transactionItem))
                {
                    elementViewModel.ParentViewModel = null;
                }
            }
        }

        /// <summary>Gets the collection the children's views are put into: the children of the view's panel, or null
        /// while there is no view.</summary>
        protected virtual IList VisualChildrenList => (ProxiedElement as Panel)?.Children;

        /// <summary>Makes the view, then puts the children's views into it.</summary>
        /// <inheritdoc />
        protected override Core.PlatformVisual CreateVisualControl(Core.PlatformVisual parent)
        {
            var view = base.CreateVisualControl(parent);
            foreach (var child in ChildViewModels)
            {
                AddChild(child);
            }
            return view;
        }

        private void EnsureChildViewModels()
        {
            var designer = EditControl;
            if (_childViewModelsMade || designer == null || Model == null)
            {
                return;
            }
            _childViewModelsMade = true;
            foreach (var child in Model.Children.OfType<Element>())
            {
                if (designer.FindOrCreateViewModelForModel(this, child) is IViewElementViewModel childViewModel)
                {
                    _childViewModels.Add(childViewModel);
                }
            }
        }
    }
}
