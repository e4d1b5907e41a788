using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the node that removes the reference of a VI's front panel
    /// </summary>
    public class RemoveVIPanelViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="RemoveVIPanelViewModel"/> class
        /// </summary>
        /// <param name="node">The <see cref="RemoveVIPanel"/> the node is based on</param>
        public RemoveVIPanelViewModel(RemoveVIPanel node)
            : base(node)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            // Only the foreground icon differs from the base node view model.
            get { return new ResourceUri(this, "Design/Resources/RemoveVIPanel"); }
        }
    }
}
