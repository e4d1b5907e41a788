/*
 * Enables a selection command only when every selected digital filter model has its filter type
 * set to Enabled.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class DigitalFilterEnabledBehavior : IShellSelectionCommandCanExecuteBehavior
    {
        /// <inheritdoc />
        public bool CanExecute(ShellSelectionCommand command, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Items whose model is not a DigitalFilterModel are ignored. An empty selection, or
            // one with no such models, returns true because All is true for an empty sequence. The
            // remaining parameters are not consulted.
            return (from m in selection.Select(vm => vm.Model).OfType<DigitalFilterModel>()
                    select m.DigitalFilterType == DigitalFilterType.Enabled).All(m => m);
        }
    }
}
