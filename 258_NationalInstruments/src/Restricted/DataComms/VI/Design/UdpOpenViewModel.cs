/*
 * Gives the UDP Open diagram node a view model that only supplies its foreground icon.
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
    internal sealed class UdpOpenViewModel : NodeViewModel
    {
        public UdpOpenViewModel(UdpOpen element)
            : base(element)
        {
        }

        protected override ResourceUri ForegroundUri
        {
            get
            {
                // A new ResourceUri is built on each get; the icon shares the NetworkingNodes
                // folder with the TCP and other UDP views.
                return new ResourceUri(typeof(DataCommsResource), @"Resources/Diagram/NetworkingNodes/UdpOpen");
            }
        }
    }
}
