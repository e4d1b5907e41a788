/*
 * Checks six interface families in turn, each pairing a connector port kind with its cable kind.
 * For each family, when the process's first port of that kind is wired to a channel of the
 * matching cable kind, every endpoint of that channel must also be of that port kind. Otherwise
 * the channel, not the process, gets an interface mismatch error.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Compiler
{
	internal sealed class ConnectedPortKindChecker : ErrorDetector
	{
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
			// Only the first port of the kind is inspected; a process with no such port, or an
			// unwired one, is skipped.
			var firstPort = process.Ports.OfKind(portKind).FirstOrDefault();
			if (firstPort != null && firstPort.Channel != null && firstPort.Channel.IsKind(channelKind))
			{
				var ethernetChannel = firstPort.Channel;
				// Example: an Ethernet cable joining this Ethernet port to a USB port fails All,
				// because the USB endpoint is not an Ethernet port.
				bool isValidChannel = ethernetChannel.Endpoints.All(port => port.IsKind(portKind));
				if (!isValidChannel)
				{
					helper.SetErrorOnResource(ethernetChannel, SystemDiagramErrorMessage.InterfacesDidNotMatch);
				}
			}
		}
	}
}
