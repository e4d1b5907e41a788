using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Changes the z-order of a designer's selection (a service of <see cref="IDesignerLayoutBehavior"/>).
    /// </summary>
    public interface IDesignerZOrderBehavior
    {
        /// <summary>Gets whether the selection's z-order can change so.</summary>
        bool CanChangeZOrder(IEnumerable<IViewModel> selection, ZOrderType zOrderType);

        /// <summary>Changes the selection's z-order.</summary>
        void ChangeZOrder(IEnumerable<IViewModel> selection, ZOrderType zOrderType);
    }

    /// <summary>
    /// The designer's z-order: the selection's view elements are reordered among their siblings by the model's z-order
    /// behavior (<see cref="CreateZOrderBehavior"/>).
    /// </summary>
    public class DesignerZOrderBehavior : IDesignerZOrderBehavior
    {
        private IZOrderBehavior _zOrderBehavior;

        /// <summary>Gets the model's z-order behavior, made once.</summary>
        protected IZOrderBehavior ZOrderBehavior => _zOrderBehavior ?? (_zOrderBehavior = CreateZOrderBehavior());

        /// <inheritdoc />
        public virtual bool CanChangeZOrder(IEnumerable<IViewModel> selection, ZOrderType zOrderType)
        {
            var viewElements = GetOrderableViewElements(selection).ToList();
            return viewElements.Any() && ZOrderBehavior.CanChangeZOrder(viewElements);
        }

        /// <inheritdoc />
        public void ChangeZOrder(IEnumerable<IViewModel> selection, ZOrderType zOrderType)
        {
            switch (zOrderType)
            {
                case ZOrderType.MoveToFront:
                    MoveToFront(selection);
                    break;
                case ZOrderType.BringForward:
                    BringForward(selection);
                    break;
                case ZOrderType.SendBackwards:
                    SendBackwards(selection);
                    break;
                case ZOrderType.MoveToBack:
                    MoveToBack(selection);
                    break;
            }
        }

        /// <summary>Makes the model's z-order behavior.</summary>
        protected virtual IZOrderBehavior CreateZOrderBehavior() => new ZOrderBehavior();

        protected virtual void BringForward(IEnumerable<IViewModel> selection) => ZOrderBehavior.BringForward(GetOrderableViewElements(selection).ToList());

        protected virtual void MoveToBack(IEnumerable<IViewModel> selection) => ZOrderBehavior.MoveToBack(GetOrderableViewElements(selection).ToList());

        protected virtual void MoveToFront(IEnumerable<IViewModel> selection) => ZOrderBehavior.MoveToFront(GetOrderableViewElements(selection).ToList());

        protected virtual void SendBackwards(IEnumerable<IViewModel> selection) => ZOrderBehavior.SendBackwards(GetOrderableViewElements(selection).ToList());

        /// <summary>Gets the view elements of the selection.</summary>
        protected IEnumerable<IViewElement> GetOrderableViewElements(IEnumerable<IViewModel> selection)
        {
            return selection.OfType<IViewElementViewModel>().Select(viewModel => viewModel.ViewElement).Where(viewElement => viewElement != null);
        }
    }
}
