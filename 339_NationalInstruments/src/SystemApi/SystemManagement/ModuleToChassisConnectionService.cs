/*
 * Moves a module's content under the chassis slot whose slot-number value matches the module's
 * SlotNumber attribute. TryGetParentProcess climbs the module's link-parent chain to the first
 * ancestor whose content is a process with slot subprocesses. ConnectContent then searches that
 * process and its descendants for the matching slot. The content is reparented only when it is not
 * already there.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    internal sealed class ModuleToChassisConnectionService : IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd, IDiscoveryConnectionContext context)
        {
            var moduleResource = context.GetAssociatedResourceForContent(content);
            // If no ancestor has slot subprocesses, the module is left where it is.
            if (!TryGetParentProcess(backEnd, context, moduleResource, out var parentProcess))
            {
                return;
            }

            var moduleBag = backEnd.GetBagForResource(moduleResource);
            // A bag without SlotNumber gives -1, so the module moves only if some slot carries
            // that value.
            var moduleSlotNumber = (int)moduleBag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);

            var slot = parentProcess
                       .SelfAndDescendantProcesses
                       .OfKind<ChassisSlotKind>()
                       .FirstOrDefault(slot => slot.CheckValue(Symbols.SlotNumber, x => x == moduleSlotNumber));

            // Skips reparenting when the content already sits in the slot, so repeated passes
            // leave content unchanged.
            if (slot != null && (!ReferenceEquals(content.Parent, slot)))
            {
                context.ReparentContent(slot, content);
            }
        }

        private bool TryGetParentProcess(ISystemApiBackEnd backEnd, IDiscoveryConnectionContext context, IDiscoveryResource moduleResource, out IProcess parentProcess)
        {
            parentProcess = null;
            var maybeParentResource = backEnd.GetLinkParentForResource(moduleResource);
            // The loop ends with false when the chain reaches a resource that has no link parent.
            while (maybeParentResource != null)
            {
                if (context.GetAssociatedContentForResource(maybeParentResource) is IProcess associatedContent
                    && associatedContent.Subprocesses.OfKind<ChassisSlotKind>().Any())
                {
                    parentProcess = associatedContent;
                    return true;
                }
                maybeParentResource = backEnd.GetLinkParentForResource(maybeParentResource);
            }

            return false;
        }
    }
}
