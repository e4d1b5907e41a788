/*
 * Supplies the foreground icon for a UDP read node; the rest of its diagram look comes from
 * NodeViewModel.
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
    internal class UdpReadViewModel : NodeViewModel
    {
        public UdpReadViewModel(UdpRead element) : base(element)
        { }

        /// <summary>
        /// A new ResourceUri is created on every read of this property.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(DataCommsResource), "Resources/Diagram/NetworkingNodes/UdpRead");
            }
        }
    }
}
