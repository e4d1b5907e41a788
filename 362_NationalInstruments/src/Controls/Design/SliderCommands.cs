using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Defines commands for manipulating slider controls via a horizontal bar.
    /// </summary>
    public static class SliderCommands
    {
        /// <summary>
        /// Command that toggles the ShowThumbTooltip property.
        /// </summary>
        public static readonly ICommandEx ShowTooltipCommand = new ShellSelectionRelayCommand(
            HandleShowTooltipCommand,
            HandleCanShowTooltipCommand)
        {
            LabelTitle = LocalizedStrings.SliderCommands_ShowThumbTooltip,
            UniqueId = "NI.SliderCommands:ShowThumbTooltip",
            UIType = "checkBox"
        };

        /// <summary>
        /// Determines whether the specified command can be used.
        /// </summary>
        /// <param name="parameter">The command you are intending to check.</param>
        /// <param name="selection">The selected objects/view models.</param>
        /// <param name="host">Composition host containing the relevant services.</param>
        /// <param name="site">Specifies which side of a document (source/attributes) is active.</param>
        /// <returns><see langword="true"/> if the command can be used, <see langword="false"/> otherwise.</returns>
        private static bool HandleCanShowTooltipCommand(
            ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The command is offered only when every selected item is a slider. Any other view
            // model in the selection disables it. For an empty selection, All returns true.
            bool result = selection.All(vm => vm is SliderViewModel);

            if (result)
            {
                // This is the tri-state checkbox value. It is true when all sliders show the
                // tooltip and false when none do. With a mix, for example one on and one off, it
                // is null (indeterminate). An empty selection yields true.
                bool? sliderShowToolTip =
                    selection.OfType<SliderViewModel>()
                    .All(vm => (vm.Model as SliderModel).ShowThumbTooltip)
                    ? true
                    : selection.OfType<SliderViewModel>()
                        .All(vm => !(vm.Model as SliderModel).ShowThumbTooltip)
                            ? (bool?)false
                            : null;

                // Only checkable parameters carry a checked state, so other parameter types leave
                // the state unset.
                if (parameter is CheckableCommandParameter)
                {
                    CheckableCommandParameter.SetChecked(parameter, sliderShowToolTip);
                }
            }

            return result;
        }

        /// <summary>
        /// Handles execution of the ShowToolTip command.
        /// </summary>
        /// <param name="parameter">The parameters of the command being executed.</param>
        /// <param name="selection">The selected objects/view models.</param>
        /// <param name="host">Composition host containing the relevant services.</param>
        /// <param name="site">Specifies which side of a document (source/attributes) is active.</param>
        private static void HandleShowTooltipCommand(
            ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // One transaction wraps every slider change so the whole toggle undoes as a single
            // step. The transaction manager comes from the first selected model.
            using (IActiveTransaction transaction = 
            (selection.First().Model as VisualModel).TransactionManager
            .BeginTransaction(
                "Set property",
                TransactionPurpose.User))
            {
                // The cast assumes the command is raised from the checkbox UI, which passes a
                // CheckableCommandParameter.
                var checkableCommandParameter = (CheckableCommandParameter)parameter;
                foreach (SliderModel slider in
                    selection.OfType<SliderViewModel>().Select(
                    vm => (vm.Model as SliderModel)))
                {
                    // An indeterminate (null) checkbox state turns the tooltip off, so a mixed
                    // selection ends up uniform.
                    slider.ShowThumbTooltip = checkableCommandParameter.IsChecked ?? false;
                }
                // Commit before the using block disposes the transaction, so the edits are
                // recorded as one user change.
                transaction.Commit();
            }
        }
    }
}
