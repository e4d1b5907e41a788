using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model class for the GetPanelImage VI server primitive.
    /// </summary>
    public class GetPanelImageViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="GetPanelImageViewModel"/> class.
        /// </summary>
        /// <param name="node">the node representing the GetPanelImage primitive.</param>
        public GetPanelImageViewModel(GetPanelImage node)
            : base(node)
        {
        }

        /// <summary>
        /// Foreground glyph for the GetPanelImage node on the block diagram.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The path is resolved against this view model's own assembly, so the resource
                // must live beside this class.
                return new ResourceUri(this, @"/Designer/Resources/BlockDiagram/GetPanelImage");
            }
        }
    }
}
