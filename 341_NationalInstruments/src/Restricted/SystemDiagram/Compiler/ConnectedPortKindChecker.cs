/*
 * For each connector port kind paired with its cable kind, checks the process's first port of that
 * kind and reports an InterfacesDidNotMatch error on that port's channel when the channel is the
 * matching cable kind but joins ports of some other kind. The six pairs are checked independently,
 * so one process can produce several errors.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Ensures that a channel connected to a port of specific port kind only connects to ports of that port kind.
    /// </summary>
    internal class ConnectedPortKindChecker : ErrorDetector
    {
        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            CheckPortKind(process, reporter, EthernetConnectorPortKind.Name, EthernetCableKind.Name);
            CheckPortKind(process, reporter, MxiConnectorPortKind.Name, MxiCableKind.Name);
            CheckPortKind(process, reporter, SerialConnectorPortKind.Name, SerialCableKind.Name);
            CheckPortKind(process, reporter, GpibConnectorPortKind.Name, GpibCableKind.Name);
            CheckPortKind(process, reporter, UsbConnectorPortKind.Name, UsbCableKind.Name);
            CheckPortKind(process, reporter, ThunderboltConnectorPortKind.Name, ThunderboltCableKind.Name);
        }

        private static void CheckPortKind(IProcess process, IErrorReporter helper, KindName portKind, KindName channelKind)
        {
            IPort port = process.Ports.OfKind(portKind).FirstOrDefault();
            if (port != null)
            {
                if (port.Channel != null)
                {
                    // A channel of a different cable kind is not checked against this port kind.
                    if (port.Channel.IsKind(channelKind))
                    {
                        IChannel channel = port.Channel;
                        // For example, an Ethernet cable running from an Ethernet port to a USB
                        // port fails, because the USB endpoint is not of the Ethernet port kind.
                        if (!channel.Endpoints.All(p => p.IsKind(portKind)))
                        {
                            helper.SetErrorOnResource(channel, SystemDiagramErrorMessage.InterfacesDidNotMatch);
                        }
                    }
                }
            }
        }
    }
}
