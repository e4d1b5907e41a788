using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the GetPanelImage node. It only overrides the foreground image, which is
    /// looked up relative to this type.
    /// </summary>
    public class GetPanelImageViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of GetPanelImageViewModel
        /// </summary>
        /// <param name="node">Assocaited GetPanelImage node</param>
        public GetPanelImageViewModel(GetPanelImage node)
            : base(node)
        {
        }

        /// <summary>
        /// Gets the ResourceUri for the image to use in the foreground of the node galaxy
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The leading-slash path is resolved against this view model's assembly.
            get { return new ResourceUri(this, "/Designer/Resources/BlockDiagram/GetPanelImage"); }
        }
    }
}
