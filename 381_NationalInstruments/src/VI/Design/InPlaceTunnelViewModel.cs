using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Tunnel = NationalInstruments.SourceModel.Tunnel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// BorderNodeViewModel for a Tunnel.
    /// </summary>
    public class InPlaceTunnelViewModel : BorderNodeViewModel
    {
        /// <summary>
        /// Constructs a new InPlaceTunnelViewModel.
        /// </summary>
        /// <param name="element">A valid tunnel within a repeated borderNode.</param>
        public InPlaceTunnelViewModel(Tunnel element)
            : base(element)
        {
        }

        /// <summary>
        /// Resource URI for the node's background image.
        /// </summary>
        protected override ResourceUri BackgroundUri
        {
            // The background glyph comes from the platform framework's resources, not the VI
            // resources.
            get { return new ResourceUri(typeof(PlatformFrameworkResourceKey), "SourceModel/Design/Resources/InPlaceTunnel"); }
        }
    }
}
