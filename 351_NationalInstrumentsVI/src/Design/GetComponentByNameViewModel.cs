using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Representation of the Get Component By Name node for user facing APIs
    /// </summary>
    public sealed class GetComponentByNameViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of GetComponentByNameViewModel.
        /// </summary>
        /// <param name="element">The element this view model represents</param>
        public GetComponentByNameViewModel(GetComponentByName element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the ResourceUri for the image to use in the foreground of the node galaxy
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The image is resolved relative to this view model. The path has no leading slash,
            // unlike the path used by GetPanelImageViewModel.
            get { return new ResourceUri(this, "Design/Resources/GetComponentByName"); }
        }
    }
}
