using System.Linq;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.Desktop.SystemManagement
{
    /// <summary>
    /// Connects a discovered desktop OS module to its system controller; registered for desktop
    /// module content only, so content is always a desktop module here.
    /// </summary>
    internal class DesktopDiscoveryConnectionService : IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd, IDiscoveryConnectionContext context)
        {
            // The Desktop OS module is discovered as a process-level module under the System Controller
            // in order to allow other desktop behavior to be discovered under the system controller but above the
            // Desktop OS module. Because of this, we need to reparent the Desktop OS module under the system controller,
            // which is done here.
            var systemController = context.AllDiscoveredContent.OfType<IProcess>().OfKind<DesktopKind>().FirstOrDefault();
            // With no desktop system controller found, the module keeps its discovered parent
            // instead of failing.
            if (systemController == null)
            {
                return;
            }

            context.ReparentContent(systemController, content);
        }
    }
}
