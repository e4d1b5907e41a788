using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the designer's identity and view model lookup, which the menu editor's selection tool of part 318
    // records selections by.
    public partial class DesignerEditControlViewModel
    {
        /// <summary>Gets the identity of the designer (a transaction's selection tags are kept per designer).</summary>
        public string UniqueId { get; } = Guid.NewGuid().ToString();

        /// <summary>Gets the view model the designer made for a model element, or null when it made none.</summary>
        /// <param name="model">The model element.</param>
        /// <returns>The view model, or null.</returns>
        public IElementViewModel TryGetViewModelForModel(Element model)
        {
            IElementViewModel viewModel;
            return model != null && _viewModels.TryGetValue(model, out viewModel) ? viewModel : null;
        }
    }
}
