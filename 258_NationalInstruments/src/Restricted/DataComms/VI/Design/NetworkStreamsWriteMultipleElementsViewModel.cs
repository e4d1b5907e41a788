/*
 * Supplies the designer view model for the network-streams write-multiple-elements node; beyond
 * passing the model to NodeViewModel, its one override picks the foreground image.
 */
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class NetworkStreamsWriteMultipleElementsViewModel : NationalInstruments.Design.NodeViewModel
    {
        public NetworkStreamsWriteMultipleElementsViewModel(NationalInstruments.DataComms.VI.SourceModel.NetworkStreamsWriteMultipleElements model)
            : base(
            (NationalInstruments.SourceModel.Node)model)
        {
        }
        protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri
        {
            get
            {
                // A new ResourceUri is built on every read, resolving this icon path against the
                // DataCommsResource type.
                return new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.DataComms.DataCommsResource), "VI/Design/Resources/NetworkStreams/NetworkStreamsWriteMultiple");
            }
        }
    }
}
