/*
 * Reports an error on a process that has connector subprocesses flagged as communications
 * connectors when none of them has a channel on its first connector port.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Compiler
{
	internal sealed class CommunicationsConnectorSourceModelChecker : ErrorDetector
	{
		protected override void CheckCore(IProcess process, IErrorReporter reporter)
		{
			var isCommProcess = process
				.Subprocesses
				.OfKind<ConnectorKind>()
				.Where(p => p.CheckValueIsTrue(Symbols.ConnectorIsCommunicationsConnector));

			if (isCommProcess.Any() && !isCommProcess.Any(IsConnectorConnected))
			{
				reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.NoConnectedCommunicationsConnectors);
			}
		}

		private bool IsConnectorConnected(IProcess connector)
		{
			// First throws if a connector has no port of this kind, and only that first port is
			// checked.
			return connector.Ports
				.OfKind<ConnectorPortKind>()
				.First().Channel != null;
		}
	}
}
