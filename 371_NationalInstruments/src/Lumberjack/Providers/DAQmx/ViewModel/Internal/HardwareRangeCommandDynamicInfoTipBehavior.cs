/*
 * Chooses which info tip state a hardware range command shows, based on the current selection and
 * the command's visual.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class HardwareRangeCommandDynamicInfoTipBehavior : DynamicInfoTipCommandBehavior
    {
        public const string ReadOnlyInfoTipState = "ReadOnly";
        public const string AutoChoiceRangeInfoTipState = "AutoChoiceRange";

        public HardwareRangeCommandDynamicInfoTipBehavior(IReadOnlyDictionary<string, string> statesToCustomTitles)
            : base(statesToCustomTitles, InfoTipBehavior.None)
        {
        }

        public override string GetInfoTipState(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The auto choice range takes precedence: if there is at least one selected
            // RangeInputModel and every one uses it, this state wins even over a read-only combo
            // box.
            if (selection.GetSelectedModels<RangeInputModel>().AllAndNotEmpty(model => model.ElectricalRange.Equals(RangeInputModel.AutoChoiceRange)))
            {
                return AutoChoiceRangeInfoTipState;
            }
            if (parameter.AssociatedVisual.IsReadonlyComboBox())
            {
                return ReadOnlyInfoTipState;
            }
            // Reached when no selected range input uses the auto choice range, or not every one
            // does, and the visual is not a read-only combo box.
            return string.Empty;
        }
    }
}
