/*
 * Supplies the foreground icon for a UDP binary read node and inherits everything else about its
 * appearance from NodeViewModel.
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
    internal sealed class UdpReadBinaryViewModel : NodeViewModel
    {
        public UdpReadBinaryViewModel(UdpReadBinary element) : base(element)
        { }

        /// <summary>
        /// A fresh ResourceUri is created on each read; the IPv6 binary read node points at this
        /// same image.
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
