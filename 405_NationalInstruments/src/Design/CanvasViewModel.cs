using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (PlatformFramework's view model of a canvas, which no part held): the members the panel view models
    // of part 318 (PanelViewModel) call.

    /// <summary>
    /// The view model of a panel element that places its children at absolute positions: it observes its children's
    /// models and places each child's view when the child's position or size changes
    /// (<see cref="UpdateChildViewPosition"/>, <see cref="UpdateChildViewSize"/>), and it is told when an atomic action
    /// of its model's transaction manager completes (<see cref="HandleAtomicActionComplete"/>).
    /// </summary>
    public class CanvasViewModel : LayoutControlViewModel
    {
        private ITransactionManager _transactionManager;
        private bool _userModificationCompleteNeeded;

        /// <summary>Initializes a new instance of the <see cref="CanvasViewModel"/> class.</summary>
        /// <param name="model">The model shown.</param>
        public CanvasViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>Listens to the atomic actions of the model's transaction manager once the designer made the view
        /// model.</summary>
        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _transactionManager = TransactionManager;
            if (_transactionManager != null)
            {
                _transactionManager.AtomicActionComplete += HandleAtomicActionComplete;
            }
        }

        /// <summary>Called at each pass of an atomic action of the model's transaction manager: a pending
        /// <see cref="NeedUserModificationComplete"/> calls <see cref="UserModificationComplete"/>.</summary>
        /// <param name="sender">The transaction manager.</param>
        /// <param name="args">The pass.</param>
        protected virtual void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            if (_userModificationCompleteNeeded)
            {
                _userModificationCompleteNeeded = false;
                UserModificationComplete();
            }
        }

        /// <summary>Asks for <see cref="UserModificationComplete"/> once the current atomic action completes.</summary>
        protected void NeedUserModificationComplete()
        {
            _userModificationCompleteNeeded = true;
        }

        /// <summary>Called once the atomic action in which <see cref="NeedUserModificationComplete"/> was asked for
        /// completes; nothing by default.</summary>
        protected virtual void UserModificationComplete()
        {
        }

        /// <summary>Places a child's view at its model's position on the canvas.</summary>
        /// <param name="childViewModel">The child's view model.</param>
        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            var view = childViewModel.View.AsFrameworkElement;
            if (view != null)
            {
                Canvas.SetLeft(view, childViewModel.Left);
                Canvas.SetTop(view, childViewModel.Top);
            }
        }

        /// <summary>Gives a child's view its model's size.</summary>
        /// <param name="childViewModel">The child's view model.</param>
        public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            var view = childViewModel.View.AsFrameworkElement;
            if (view != null)
            {
                view.Width = childViewModel.Width;
                view.Height = childViewModel.Height;
            }
        }

        /// <summary>Puts the child's view in and observes the child's model, so that the child's view follows its
        /// position and size.</summary>
        /// <inheritdoc />
        public override void AddChild(IViewElementViewModel child)
        {
            base.AddChild(child);
            var childViewModel = child as ViewElementViewModel;
            if (childViewModel?.Element != null && childViewModel.Element != Element)
            {
                childViewModel.Element.AddObserver(this);
                UpdateChildViewPosition(childViewModel);
                UpdateChildViewSize(childViewModel);
            }
        }

        /// <inheritdoc />
        public override void RemoveChild(IViewElementViewModel child)
        {
            base.RemoveChild(child);
            if (child.Element != null && child.Element != Element)
            {
                child.Element.RemoveObserver(this);
            }
        }

        /// <summary>Also follows the position and size of the children's models.</summary>
        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (modelElement == Element || modelElement == null)
            {
                return;
            }
            var child = ChildViewModels.OfType<ViewElementViewModel>().FirstOrDefault(vm => vm.Element == modelElement);
            if (child == null)
            {
                return;
            }
            if (propertyName == CanvasModel.LeftPropertyName || propertyName == CanvasModel.TopPropertyName)
            {
                UpdateChildViewPosition(child);
            }
            else if (propertyName == CanvasModel.WidthPropertyName || propertyName == CanvasModel.HeightPropertyName)
            {
                UpdateChildViewSize(child);
            }
        }

        /// <summary>Stops listening to the model's transaction manager.</summary>
        /// <inheritdoc />
        public override void Removed()
        {
            base.Removed();
            if (_transactionManager != null)
            {
                _transactionManager.AtomicActionComplete -= HandleAtomicActionComplete;
                _transactionManager = null;
            }
        }
    }
}
