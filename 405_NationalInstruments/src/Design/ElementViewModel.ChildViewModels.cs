using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation; 309's type definition editor, 259/390's component editor,
    // 362's controls and 341's cards get their children's view models with it).
    public partial class ElementViewModel
    {
        /// <summary>
        /// Gets the view model of a child element of this view model's element: the one the designer keeps for it, else a
        /// new one the designer makes (by its view model providers) with this view model as its parent; null without a
        /// designer.
        /// </summary>
        /// <param name="model">The child element.</param>
        /// <returns>Its view model, or null.</returns>
        protected IElementViewModel FindOrCreateChildViewModel(Element model)
        {
            return EditControl?.FindOrCreateViewModelForModel(this, model);
        }
    }
}
