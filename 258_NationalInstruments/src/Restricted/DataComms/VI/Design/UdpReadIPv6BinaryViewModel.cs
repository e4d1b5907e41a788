/*
 * Supplies the foreground icon for an IPv6 UDP binary read node. It reuses the UdpReadBinary
 * image, so it looks the same as the plain binary read node.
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
    internal sealed class UdpReadIPv6BinaryViewModel : NodeViewModel
    {
        public UdpReadIPv6BinaryViewModel(UdpReadIPv6Binary element) : base(element)
        { }

        /// <summary>
        /// Builds a new ResourceUri on each read rather than caching one.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(DataCommsResource), "Resources/Diagram/NetworkingNodes/UdpReadBinary");
            }
        }
    }
}
