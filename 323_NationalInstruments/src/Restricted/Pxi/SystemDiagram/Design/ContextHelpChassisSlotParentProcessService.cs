/*
 * Maps chassis-slot content to a context-help domain and id: the domain is taken from the help id
 * of the first PXI chassis ancestor, and the id from the slot number. Other content returns false
 * with null outputs.
 */
using NationalInstruments.ContextualHelp;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using System.Linq;
using NationalInstruments;

namespace NationalInstruments.Restricted.Pxi.SystemDiagram.Design
{
    internal class ContextHelpChassisSlotParentProcessService : IContextHelpParentProcessService
    {
        public bool TryGetContextHelpId(ISystemModelContent content, out string domain, out string id)
        {
            domain = null;
            bool result;
            if (content.IsKind<ChassisSlotKind>())
            {
                int slotNumber;
                content.TryGetValue<int>(Symbols.SlotNumber, out slotNumber);
                // First throws when no ancestor is a PXI chassis.
                ISystemModelContent chassis = content.AncestorContent.OfKind<PxiChassisKind>().First<ISystemModelContent>();
                // Only the domain part of the chassis help id is kept.
                HelpCommonHelpers.RetrieveHelpIdComponents(ContextHelpHelper.GetContextHelpIdInfo(null, null, chassis).GetHelpId(), out domain, out _, out _);
                // Slot number 3 gives "Slot3".
                id = "Slot" + slotNumber.ToString();
                result = true;
            }
            else
            {
                id = null;
                result = false;
            }
            return result;
        }
    }
}
