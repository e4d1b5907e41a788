using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part): the service a view model carries when the array it stands for is another
    // element's model (309's data accessor editor gives the array control its data item is bound to; 309's
    // CommonViewModelProvider attaches its ArrayModelProvider to each data accessor editor).

    /// <summary>
    /// Gives the array model a view model stands for when its own model is not that array.
    /// </summary>
    public interface IArrayModelProvider
    {
        /// <summary>
        /// Gets the array model the view model stands for.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The array model, or null when it stands for none.</returns>
        IArrayModel GetAlternateArrayModel(IViewModel viewModel);
    }
}
