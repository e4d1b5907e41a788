using System.Linq;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Chassis comparer: two chassis match only when the base criteria hold, their slot counts
    /// match, and their slot 1 controllers agree.
    /// </summary>
    internal class PxiChassisMatchComparer : HardwareMatchComparer
    {
        /// <summary>
        /// Adds the basic matching symbols.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="symbolSet">The symbol set.</param>
        protected override void AddBasicMatchingSymbols(ISystemModelContent content, System.Collections.Generic.ISet<DynamicPropertySymbol> symbolSet)
        {
            base.AddBasicMatchingSymbols(content, symbolSet);
            symbolSet.Add(PxiSymbols.SlotCount);
        }

        /// <summary>
        /// Returns true if two chassis meet the basic criteria of the base comparer
        /// and their slot 1 controllers match.
        /// </summary>
        /// <param name="a">Chassis in user system.</param>
        /// <param name="b">Discovered chassis.</param>
        public override bool MeetsBasicMatchCriteria(ISystemModelContent a, ISystemModelContent b)
        {
            // The controller check runs only after the cheaper base criteria have passed.
            if (!base.MeetsBasicMatchCriteria(a, b))
                return false;
            return DoControllersMatch(a, b);
        }
        
        private bool DoControllersMatch(ISystemModelContent first, ISystemModelContent second)
        {
            var chassis1 = GetSlot1Process(first);
            var chassis2 = GetSlot1Process(second);

            // Two chassis that both lack slot 1, or that are not processes, count as a match.
            if (chassis1 == null && chassis2 == null)
                return true;

            // If only one side has slot 1, GetController returns null for the other side, and the
            // chassis do not match.
            var controller1 = GetController(chassis1);
            var controller2 = GetController(chassis2);

            // A slot 1 with no controller on either side fails the match, even when both sides are
            // empty.
            if (controller1 == null || controller2 == null)
                return false;

            // Any match type other than None is accepted, so a partial controller match is enough.
            return CompareContents(controller1, controller2).MatchType != HardwareMatchType.None;
        }

        private IProcess GetSlot1Process(ISystemModelContent chassisContent)
        {
            var chassis = chassisContent as IProcess;
            if (chassis == null)
                return null;

            // Slot 1 is found by comparing names against the generated slot name, not by position
            // in the list. When several slots share that name, the first one wins.
            return chassis.Subprocesses.OfKind<NationalInstruments.SystemModel.SlotKind>().FirstOrDefault(s => s.Name == ChassisSlotUtilities.GetSlotName(1));
        }

        private ISystemModelContent GetController(IProcess slot)
        {
            if (slot == null)
                return null;
            // Only the first controller found under the slot is compared.
            return slot.Subprocesses.OfKind<NationalInstruments.Pxi.SystemModel.PxiControllerKind>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the hash code used to optimize comparisons.
        /// </summary>
        public override int GetMatchHashCode(ISystemModelContent content)
        {
            // The hash depends only on the catalog item name. Contents with different names are
            // never grouped for comparison, so keep this consistent with the matching rules above.
            return CatalogItemUtilities.GetCatalogItemName(content).GetHashCode();
        }
    }
}
