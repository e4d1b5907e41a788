namespace NationalInstruments.Design
{
    // Written new: view models that make the view models of their model's parts themselves (362's graphs with their
    // axes, plots and cursors; 309's type definitions, selector items and array elements) register them with the
    // designer, so that TryGetViewModelForModel finds them, and unregister them when the part goes.
    public partial class DesignerEditControlViewModel
    {
        /// <summary>
        /// Registers <paramref name="viewModel"/> as the designer's view model of <paramref name="model"/>, or, when
        /// <paramref name="viewModel"/> is null, forgets the view model registered for it.
        /// </summary>
        /// <param name="viewModel">The view model, or null.</param>
        /// <param name="model">The model element (a view model's model); nothing is done when it is no element.</param>
        public void RegisterDesignerItem(IElementViewModel viewModel, object model)
        {
            var element = model as SourceModel.Element;
            if (element == null)
            {
                return;
            }
            IElementViewModel registered;
            _viewModels.TryGetValue(element, out registered);
            if (viewModel == null)
            {
                _viewModels.Remove(element);
                if (registered != null)
                {
                    ViewModelRemoved?.Invoke(registered);
                }
            }
            else
            {
                _viewModels[element] = viewModel;
                if (registered != viewModel)
                {
                    ViewModelAdded?.Invoke(viewModel);
                }
            }
        }

        /// <summary>Raised when a view model joins the designer (made for a model, or registered by its parent).</summary>
        public event System.Action<Core.IViewModel> ViewModelAdded;

        /// <summary>Raised when a view model registered with the designer is forgotten.</summary>
        public event System.Action<Core.IViewModel> ViewModelRemoved;
    }
}
