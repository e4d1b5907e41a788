using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model representation of the Open Glabal VI By File Path node
    /// </summary>
    public sealed class OpenGllByPathViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of OpenGllByPathViewModel.
        /// </summary>
        /// <param name="element">The element this view model represents</param>
        public OpenGllByPathViewModel(OpenGllByPath element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the ResourceUri for the image to use in the foreground of the node galaxy
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The path has no leading slash, unlike the path used by GetPanelImageViewModel.
            get { return new ResourceUri(this, "Design/Resources/OpenGllByPath"); }
        }
    }
}
