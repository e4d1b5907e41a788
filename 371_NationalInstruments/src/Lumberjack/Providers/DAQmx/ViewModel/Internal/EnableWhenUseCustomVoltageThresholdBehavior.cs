/*
 * Enables a selection command only while every selected counter input model uses a custom voltage
 * threshold type.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class EnableWhenUseCustomVoltageThresholdBehavior : IShellSelectionCommandCanExecuteBehavior
    {
        public bool CanExecute(ShellSelectionCommand command,
                               ICommandParameter parameter,
                               IEnumerable<IViewModel> selection,
                               ICompositionHost host,
                               DocumentEditSite site)
        {
            // View models whose model is not a CounterInputModel are skipped. An empty set of
            // counter models yields true, because All is true for an empty sequence. Only the
            // selection is consulted.
            return (from m in selection.Select(vm => vm.Model).OfType<CounterInputModel>()
                select m.VoltageThresholdType == VoltageThresholdType.Custom).All(m => m);
        }
    }
}
