using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    /// <summary>
    /// A port management service for desktop systems.
    /// </summary>
    class DesktopPortManagementService : FlexiblePortManagementService
    {
        /// <inheritdoc />
        protected override IEnumerable<IProcess> GetManagedConnectors(IProcess connectorOwner)
        {
            // Find the desktop host module and return its managed connectors
            var module = connectorOwner.Subprocesses.OfKind<DesktopHostKind>().FirstOrDefault();

            // If the owner has no desktop host subprocess, module is null and null is passed to
            // the base method.
            return base.GetManagedConnectors(module);
        }
    }
}
