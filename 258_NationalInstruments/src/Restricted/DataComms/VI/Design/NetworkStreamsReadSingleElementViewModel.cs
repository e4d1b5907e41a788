/*
 * Gives the network-streams read-single-element node its designer view. The only change to
 * NodeViewModel is ForegroundUri, which points at the read-single image in the DataComms
 * resources.
 */
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// ViewModel for NetworkStreamsReadSingleElement.
    /// </summary>
    internal class NetworkStreamsReadSingleElementViewModel : NodeViewModel
    {
        public NetworkStreamsReadSingleElementViewModel(NetworkStreamsReadSingleElement model) : base(model) { }

        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Each read builds a new ResourceUri keyed on the DataCommsResource type and this
                // relative path.
                return new ResourceUri(typeof(DataCommsResource), "VI/Design/Resources/NetworkStreams/NetworkStreamsReadSingle");
            }
        }
    }
}
