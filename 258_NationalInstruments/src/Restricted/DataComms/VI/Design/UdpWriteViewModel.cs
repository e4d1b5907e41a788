/*
 * Gives the UDP Write diagram node a view model that only supplies its foreground icon; unlike the
 * other networking view models, this class is not sealed.
 */
using System.ComponentModel.Composition;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.DataComms;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class UdpWriteViewModel : NodeViewModel
    {
        public UdpWriteViewModel(UdpWrite element)
            : base(element)
        {
        }

        // provide foreground resource
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Path under the shared NetworkingNodes icon folder.
                return new ResourceUri(typeof(DataCommsResource), @"Resources/Diagram/NetworkingNodes/UdpWrite");
            }
        }
    }
}
