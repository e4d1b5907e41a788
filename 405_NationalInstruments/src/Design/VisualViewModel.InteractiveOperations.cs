using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: whether the view is being given the model's properties as it is made (the HTML view models of part
    // 318 send no property to the page then); the start and end of an interactive operation stand on ViewElementViewModel.
    public partial class VisualViewModel
    {
        /// <summary>
        /// Gets whether the view (the proxied object) is being given the model's properties as it is made.
        /// </summary>
        protected bool IsInitializingProxiedObject { get; private set; }
    }
}
