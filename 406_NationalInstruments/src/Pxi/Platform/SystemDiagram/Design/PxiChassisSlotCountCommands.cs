/*
 * Provides three slot count commands for a PXI chassis: a text-box command that edits the count in
 * a system design document, and two read-only commands that show it as text. CanUpdateSlotCount
 * loads the stored count into the command parameter. OnUpdateSlotCount reads the entered value,
 * clamps it to 1..31 and calls UpdateSlotCount only when the value differs. UpdateSlotCount makes
 * the whole change in one user transaction: it adds numbered slots or removes the highest-numbered
 * ones, then stores the new count on the chassis.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Defines the command for incrementing and decrementing the number of slots in a chassis.
    /// </summary>
    public static class PxiChassisSlotCountCommands
    {
        /// <summary>
        /// SlotCountDesign requires this keyword and SlotCountLive is excluded by it, so the
        /// editable command appears only where the keyword is present and the live read-only one
        /// only where it is absent.
        /// </summary>
        private static readonly BindingKeyword _systemDesignModelDefinitionTypeKeyword =
            new BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition");

        /// <summary>
        /// Gets the command that shows the number of slots outside of a system design document.
        /// </summary>
        public static readonly ICommandEx SlotCountLive = new ShellSelectionRelayCommand(null, CanUpdateReadOnlySlotCount)
        {
            LabelTitle = LocalizedStrings.PxiChassisCommand_SlotCount,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", nameof(SlotCountLive)),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
            Weight = 0.7,
            ExcludedIfKeywords = EnumerableHelper.ToEnumerable(_systemDesignModelDefinitionTypeKeyword)
        };

        /// <summary>
        /// Gets the command that allows users to change the number of slots in a system design document.
        /// </summary>
        public static readonly ICommandEx SlotCountDesign = new ShellSelectionRelayCommand(OnUpdateSlotCount, CanUpdateSlotCount)
        {
            UIType = "textBox",
            LabelTitle = LocalizedStrings.PxiChassisCommand_SlotCount,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", "SlotCount"),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
            Weight = 0.7,
            RequiredKeywords = EnumerableHelper.ToEnumerable(_systemDesignModelDefinitionTypeKeyword)
        };

        /// <summary>
        /// Gets the command that shows the number of slots in hardware discovery environments.
        /// </summary>
        public static readonly ICommandEx ReadOnlySlotCount = new ShellSelectionRelayCommand(null, CanUpdateReadOnlySlotCount)
        {
            LabelTitle = LocalizedStrings.PxiChassisCommand_SlotCount,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", nameof(ReadOnlySlotCount)),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
            Weight = 0.7
        };

        /// <summary>
        /// Uses the first selected IProcess and compares its stored SlotCount with the clamped
        /// entry, so re-entering the same number opens no transaction.
        /// </summary>
        private static void OnUpdateSlotCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var content = selection.GetSelectedSystemModelContents().OfType<IProcess>().FirstOrDefault();
            int currentSlotCount = content.GetValue(PxiSymbols.SlotCount);
            var desiredSlotCount = GetDesiredSlotCount(parameter);

            if (desiredSlotCount != currentSlotCount)
            {
                UpdateSlotCount(content, currentSlotCount, desiredSlotCount);
            }
        }

        /// <summary>
        /// Clamps the integer placed in the parameter to 1..31, the same range as the numeric text
        /// box in PxiGenericChassisCommandContentService; for example 0 becomes 1 and 40 becomes
        /// 31.
        /// </summary>
        private static int GetDesiredSlotCount(ICommandParameter parameter)
        {
            var desiredSlotCount = (int)ValueCommandParameter.GetValue(parameter);
            return MathUtilities.Clamp(desiredSlotCount, 1, 31);
        }

        /// <summary>
        /// Slot edits and the SlotCount property change share one "Modify slots" transaction, and
        /// Commit is reached only if every earlier step returns normally. currentSlotCount must
        /// match the slots present, because new slots are numbered from currentSlotCount + 1.
        /// </summary>
        internal static void UpdateSlotCount(IProcess chassis, int currentSlotCount, int desiredSlotCount)
        {
            var facade = chassis.FindSystemModelFacade();
            using (var tx = facade.TransactionManager.BeginTransaction("Modify slots", TransactionPurpose.User))
            {
                if (desiredSlotCount > currentSlotCount)
                {
                    AddSlotsToChassis(facade, chassis, currentSlotCount, desiredSlotCount);
                }
                else if (desiredSlotCount < currentSlotCount)
                {
                    RemoveExcessSlotsAndReparentContents(facade, chassis, desiredSlotCount);
                }

                facade.SetValue(chassis, PxiSymbols.SlotCount, desiredSlotCount);
                tx.Commit();
            }
        }

        /// <summary>
        /// Creates slots currentSlotCount + 1 through desiredSlotCount inclusive; for example going
        /// from 8 to 10 creates slots 9 and 10.
        /// </summary>
        private static void AddSlotsToChassis(IFacade facade, IProcess chassis, int currentSlotCount, int desiredSlotCount)
        {
            for (int slotNumber = currentSlotCount + 1; slotNumber <= desiredSlotCount; slotNumber++)
            {
                ChassisSlotUtilities.CreateSlotInChassis(facade, chassis, slotNumber);
            }
        }

        /// <summary>
        /// Reparents, with null as the new parent, each child of a doomed slot that
        /// facade.CanRemoveContent allows, then removes the slot; shrinking from 18 to 14 removes
        /// slots 15 to 18.
        /// </summary>
        private static void RemoveExcessSlotsAndReparentContents(IFacade facade, IProcess chassis, int desiredSlotCount)
        {
            // ToList takes a snapshot because the loop removes slots from chassis.Subprocesses.
            var slotsToBeRemoved = chassis
                .Subprocesses
                .OfKind<ChassisSlotKind>()
                .Where(s => s.GetValue(Symbols.SlotNumber) > desiredSlotCount)
                .ToList();

            foreach (var slot in slotsToBeRemoved)
            {
                var reparentableSlotSubprocesses = slot.Subprocesses.Where(p => facade.CanRemoveContent(p));
                // ToList takes a snapshot because Reparent changes slot.Subprocesses during the
                // loop.
                foreach (var slotSubprocess in reparentableSlotSubprocesses.ToList())
                {
                    facade.Reparent(slotSubprocess, null);
                }

                facade.RemoveContent(slot);
            }
        }

        /// <summary>
        /// Always enabled; writes the first selected content's SlotCount into the parameter so the
        /// text box shows the stored value before editing.
        /// </summary>
        internal static bool CanUpdateSlotCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var content = selection.GetSelectedSystemModelContents().FirstOrDefault();
            ValueCommandParameter.SetValue(parameter, content.GetValue(PxiSymbols.SlotCount));
            return true;
        }

        /// <summary>
        /// Serves both read-only commands, which have no execute handler. It writes the count as a
        /// plain number, or a localized not-available string when there is no SlotCount value, and
        /// always reports enabled.
        /// </summary>
        internal static bool CanUpdateReadOnlySlotCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            string text = selectedContent.TryGetValue(PxiSymbols.SlotCount, out int slotCount)
                ? string.Format("{0}", slotCount)
                : LocalizedStrings.SystemDiagramCommands_NotAvailable;
            TextCommandParameter.SetText(parameter, text);
            return true;
        }
    }
}
