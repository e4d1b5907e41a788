/*
 * Supplies the foreground icon for a read-only UDP multicast open node. It uses the same image as
 * the read-write and write-only variants, so all three look alike on the diagram.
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
    internal class UdpMulticastOpenReadOnlyViewModel : NodeViewModel
    {
        public UdpMulticastOpenReadOnlyViewModel(UdpMulticastOpenReadOnly element) : base(element)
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
