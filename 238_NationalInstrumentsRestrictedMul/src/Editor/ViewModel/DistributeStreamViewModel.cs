using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Represents a view model for DistributeStream nodes.
    /// </summary>
    public class DistributeStreamViewModel : GrowNodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributeStreamViewModel"/> class.
        /// </summary>
        /// <param name="node">The node of the view model.</param>
        public DistributeStreamViewModel(Node node)
            : base(node)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            // Foreground image path, resolved relative to DspDiagramResourceLocator. It is a
            // resource key, not displayed text.
            get { return new ResourceUri(typeof(DspDiagramResourceLocator), "Editor/NodeResources/DistributeStream"); }
        }
    }
}
