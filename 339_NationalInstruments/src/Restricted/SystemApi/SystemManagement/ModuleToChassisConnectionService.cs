/*
 * Places discovered module content under the chassis slot whose slot number matches the module's.
 * ConnectContent finds a chassis ancestor through TryGetParentProcess and reads the module's
 * SlotNumber from its property bag. It then takes the first chassis slot with that number among
 * the ancestor and its descendants, and reparents the content unless it already sits there.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
    internal class ModuleToChassisConnectionService : IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd, IDiscoveryConnectionHelper helper)
        {
            var moduleResource = helper.GetAssociatedResourceForContent(content);
            if (!TryGetParentProcess(backEnd, helper, moduleResource, out var parentProcess))
            {
                return;
            }

            var propertyBag = backEnd.GetBagForResource(moduleResource);
            var slotNumber = propertyBag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
            var matchingSlotProcess = parentProcess
                .SelfAndDescendantProcesses
                .OfKind<ChassisSlotKind>()
                .FirstOrDefault(slot => slot.CheckValue(Symbols.SlotNumber, x => x == slotNumber));

            if (matchingSlotProcess != null && content.Parent != matchingSlotProcess)
            {
                helper.ReparentContent(matchingSlotProcess, content);
            }
        }

        private bool TryGetParentProcess(ISystemApiBackEnd backEnd, IDiscoveryConnectionHelper helper, IDiscoveryResource moduleResource, out IProcess parentProcess)
        {
            parentProcess = null;
            var parentResource = backEnd.GetLinkParentForResource(moduleResource);
            // Climbs the link-parent chain one resource at a time until a resource's content is a
            // process with a direct chassis-slot subprocess; a resource with no link parent ends
            // the walk with false.
            while (parentResource != null)
            {
                var process = helper.GetAssociatedContentForResource(parentResource) as IProcess;
                // Content that is null or not a process gives null here and is skipped rather than
                // stopping the climb.
                if (process?.Subprocesses.OfKind<ChassisSlotKind>().Any() ?? false)
                {
                    parentProcess = process;
                    return true;
                }

                parentResource = backEnd.GetLinkParentForResource(parentResource);
            }

            return false;
        }
    }
}
