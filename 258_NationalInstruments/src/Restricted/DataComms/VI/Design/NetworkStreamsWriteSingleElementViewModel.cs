/*
 * Supplies the designer view model for the network-streams write-single-element node; apart from
 * the constructor, it only overrides the foreground image.
 */
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class NetworkStreamsWriteSingleElementViewModel : NationalInstruments.Design.NodeViewModel
    {
        public NetworkStreamsWriteSingleElementViewModel(NationalInstruments.DataComms.VI.SourceModel.NetworkStreamsWriteSingleElement model)
            : base(
            (NationalInstruments.SourceModel.Node)model)
        {
        }
        protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri
        {
            get
            {
                // Each read creates a new ResourceUri whose path is looked up relative to the
                // DataCommsResource type.
                return new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.DataComms.DataCommsResource), "VI/Design/Resources/NetworkStreams/NetworkStreamsWriteSingle");
            }
        }
    }
}
