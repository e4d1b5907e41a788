using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Linq;
using NationalInstruments.Restricted.MetaDiagram.Design;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Utilities for command execution and enabling logic.
    /// </summary>
    public static class MetaDiagramCommandUtilities
    {
        /// <summary>
        /// Returns true if any view models in the selection have pending editing flag set.
        /// </summary>
        public static bool HasBlockingEditPending(this IEnumerable<IViewModel> selection)
        {
            // Only view models that implement IEditTrackingState are checked; the others never
            // count as pending.
            return selection.OfType<IEditTrackingState>().Any(x => (x.BlockingEditState & BlockingEditStates.EditPending) != 0);
        }

        /// <summary>
        /// Completes any pending edits in the selection (by clearing the pending edit flag.)
        /// </summary>
        public static void CompletePendingBlockingEdit(this IEnumerable<IViewModel> selection)
        {
            foreach (var viewModel in selection.OfType<IEditTrackingState>())
            {
                // Only EditPending is cleared; ControlFocused is left as it is.
                viewModel.BlockingEditState &= ~BlockingEditStates.EditPending;
            }
        }

        /// <summary>
        /// Returns true if the given command is the currently tracked edit command and has blocking flags set.
        /// </summary>
        public static bool IsEditBlockingCommand(this IEnumerable<IViewModel> selection, ICommandEx command)
        {
            // Reference equality on the command. Either focus or a pending edit makes the command
            // blocking.
            return selection.OfType<IEditTrackingState>()
                            .Where(x => x.EditTrackedCommand == command)
                            .Any(x => (x.BlockingEditState & (BlockingEditStates.ControlFocused | BlockingEditStates.EditPending)) != 0);
        }
    }
}
