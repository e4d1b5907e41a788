using System.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.Compiler
{
	/// <summary>
	/// Source model checker implementation that checks whether connector is required and process connections are present
	/// </summary>
	/// <remarks>
	/// We need limited boundary behavior for server moc processes that require peer connections.
	/// For instance, a service process.  A service interface should be required in this context,
	/// but depending on other moc types (ie. just a vi or tool) the requirement is not necessary.
	/// </remarks>
	internal sealed class RequiredConnectorChecker : ErrorDetector
	{
		/// <inheritdoc/>
		protected override void CheckCore(IProcess process, IErrorReporter reporter)
		{
			// report an error if the connector is required and has no connections
			if (process.CheckValueIsTrue(Symbols.ConnectorIsRequired) &&
				process.Ports.OfKind<ConnectorPortKind>().First().Channel == null)
			{
				// The check above uses First(), so a process that requires a connector must have a
				// connector port. Otherwise First() throws InvalidOperationException.
				reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.RequiredConnectorNotConnected);
			}
		}
	}
}
