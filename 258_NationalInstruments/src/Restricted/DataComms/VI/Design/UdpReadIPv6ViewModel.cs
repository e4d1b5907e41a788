/*
 * Gives the IPv6 UDP Read diagram node a view model that only supplies its foreground icon.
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
    internal sealed class UdpReadIPv6ViewModel : NodeViewModel
    {
        public UdpReadIPv6ViewModel(UdpReadIPv6 element)
            : base(element)
        {
        }

        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The path ends in UdpRead, not UdpReadIPv6, so this node draws whatever image is
                // stored under that name, and changing that resource changes this node too.
                return new ResourceUri(typeof(DataCommsResource), @"Resources/Diagram/NetworkingNodes/UdpRead");
            }
        }
    }
}
