/*
 * Supplies the foreground icon for a write-only UDP multicast open node. It points at the same
 * UdpMulticastOpen image as the read-only and read-write variants, so they are drawn identically.
 */
using NationalInstruments.DataComms;
using NationalInstruments.SourceModel;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Core;
using System.Windows.Controls;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class UdpMulticastOpenWriteOnlyViewModel : NodeViewModel
    {
        public UdpMulticastOpenWriteOnlyViewModel(UdpMulticastOpenWriteOnly element) : base(element)
        { }

        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(DataCommsResource), "Resources/Diagram/NetworkingNodes/UdpMulticastOpen");
            }
        }
    }
}
