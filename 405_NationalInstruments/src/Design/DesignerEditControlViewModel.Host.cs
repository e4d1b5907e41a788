using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>The designer's composition host, and the typed form of finding a model element's view model.</summary>
    public partial class DesignerEditControlViewModel
    {
        /// <summary>Gets or sets the composition host the designer makes its view models with (the editors set their
        /// own host before the first view model is made); when unset, the host of the definition or element is used.</summary>
        public ICompositionHost Host { get; set; }

        /// <summary>Gets the view model of a model element as the type the caller expects, creating it the first time
        /// (<see cref="FindOrCreateViewModelForModel(NationalInstruments.Core.IViewModel, Element)"/>); null when the
        /// element's view model is of another type.</summary>
        /// <typeparam name="T">The type of view model.</typeparam>
        /// <param name="parent">The view model of the element's parent, or null to leave it unset.</param>
        /// <param name="element">The model element.</param>
        /// <returns>The view model, or null.</returns>
        public T FindOrCreateViewModelForModel<T>(NationalInstruments.Core.IViewModel parent, Element element)
            where T : class
        {
            return FindOrCreateViewModelForModel(parent, element) as T;
        }
    }
}
