using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>Finding the view model of a view (the reverse of <see cref="TryGetVisualForModel"/>).</summary>
    public partial class DesignerEditControlViewModel
    {
        /// <summary>Gets the view model of this designer whose view is a visual, or null when none shows it.</summary>
        /// <param name="view">The visual.</param>
        /// <returns>The view model, or null.</returns>
        public IElementViewModel TryGetViewModelForView(PlatformVisual view)
        {
            return view.IsEmpty
                ? null
                : _viewModels.Values.OfType<ElementViewModel>().FirstOrDefault(viewModel => viewModel.View.Visual == view.Visual);
        }
    }
}
