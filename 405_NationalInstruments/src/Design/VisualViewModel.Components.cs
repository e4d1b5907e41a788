using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: a panel element's view model is told of the view models of the panel elements added to and removed
    // from its model (362's axes, plots, color scales and boolean buttons, 219's HTML controls take their components'
    // views in AddComponent).
    public partial class VisualViewModel
    {
        private readonly Dictionary<Element, IUIViewModel> _componentViewModels = new Dictionary<Element, IUIViewModel>();

        /// <summary>Called when a panel element was added to the model, with its view model; nothing by default.</summary>
        /// <param name="componentViewModel">The component's view model.</param>
        public virtual void AddComponent(IUIViewModel componentViewModel)
        {
        }

        /// <summary>Called when a panel element was removed from the model, with its view model; nothing by default.</summary>
        /// <param name="componentViewModel">The component's view model.</param>
        public virtual void RemoveComponent(IUIViewModel componentViewModel)
        {
        }

        /// <summary>Tells <see cref="AddComponent"/> of a panel element added to the model.</summary>
        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            if (owner == Element && newComponent is UIModel && EditControl?.FindOrCreateViewModelForModel(this, newComponent) is IUIViewModel componentViewModel)
            {
                _componentViewModels[newComponent] = componentViewModel;
                AddComponent(componentViewModel);
            }
        }

        /// <summary>Tells <see cref="RemoveComponent"/> of a panel element removed from the model that it was told of as added.</summary>
        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            if (owner == Element && _componentViewModels.TryGetValue(oldComponent, out var componentViewModel))
            {
                _componentViewModels.Remove(oldComponent);
                RemoveComponent(componentViewModel);
            }
        }
    }
}
