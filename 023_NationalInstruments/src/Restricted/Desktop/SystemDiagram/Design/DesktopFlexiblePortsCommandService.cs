/*
 * Narrows flexible-port connector lookup to the first desktop-host subprocess of a connector
 * owner, leaving the actual lookup to the base command service.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    internal class DesktopFlexiblePortsCommandService : FlexiblePortsCommandService
    {
        protected override IEnumerable<IProcess> GetManagedConnectors(IProcess connectorOwner)
        {
            // With no subprocess of desktop host kind, FirstOrDefault yields null, which is still
            // passed to the base method.
            var context = connectorOwner.Subprocesses.OfKind<DesktopHostKind>().FirstOrDefault();
            return base.GetManagedConnectors(context);
        }
    }
}
