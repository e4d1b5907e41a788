using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Compiler
{
	/// <summary>
	/// Errors if the intersection of the software interfaces of the connected processes is insufficient
	/// Node processes do not add interfaces so their parent's interfaces are used. They are also not analyzed since they adopt the interface of the parents.
	/// </summary>
	internal sealed class SoftwareInterfaceConnectionChecker : ErrorDetector
	{
		#region ErrorDetector
		/// <inheritdoc/>
		protected override void CheckCore(IProcess process, IErrorReporter reporter)
		{
			// grab the process's ConnectorPort channel
			var port = process.Ports.OfKind<ConnectorPortKind>().FirstOrDefault();
			// A process with no connector port, or an open connector, is not checked.
			if (port != null && port.Channel != null)
			{
				var anyInterfaces = false;
				HashSet<string> currentInterfaces = null;
				// The endpoints include this process's own port, so its interfaces take part in
				// the intersection.
				foreach (var endpoint in port.Channel.Endpoints)
				{
					// grab the connected processes' ConnectorPorts
					var connectedInterfaces = GetInterfaces(endpoint);
					// this allows detaching of segments in-place.  otherwise we would need to deal with deleting vestigial children/channels
					if (connectedInterfaces.Any()) anyInterfaces = true;

					// the first process' interfaces are the superset of available servers/clients, so we save a copy of known interfaces
					if (currentInterfaces == null) currentInterfaces = new HashSet<string>(connectedInterfaces);
					// intersect the two lists and save them as the known available interfaces
					else currentInterfaces.IntersectWith(connectedInterfaces);
				}
				// display an error if there are still no matching interface(s)
				// also verify that at least one endpoint has interfaces. otherwise the endpoint doesn't care what interfaces you expose
				if (anyInterfaces && !currentInterfaces.Any())
				{
					reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.InterfacesDidNotMatch);
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets the interfaces from the parent of the provided port, or an empty set if it has none.
		/// </summary>
		/// <param name="port"></param>
		/// <returns></returns>
		private IEnumerable<string> GetInterfaces(IPort port)
		{
			// The cast assumes every endpoint's parent is system model content. Any other parent
			// throws InvalidCastException.
			if (!((ISystemModelContent)port.Parent).TryGetValue(Symbols.SoftwareInterfaces, out IEnumerable<string> interfaces))
				return Enumerable.Empty<string>();
			return interfaces;
		}
	}
}
