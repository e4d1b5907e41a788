using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Written new (declared in no file; the output value commands add it): the output value is edited only when every
    /// selected output channel (the channel, or the channel that holds the selected output) is setpoint controlled.
    /// </summary>
    internal sealed class EnableWhenAllSetpointControlledBehavior : IShellSelectionCommandCanExecuteBehavior
    {
        public bool CanExecute(ShellSelectionCommand command,
                               ICommandParameter parameter,
                               IEnumerable<IViewModel> selection,
                               ICompositionHost host,
                               DocumentEditSite site)
        {
            return selection.Select(vm => vm.Model)
                .Select(m => m as OutputChannelModel ?? (m as Element)?.Owner as OutputChannelModel)
                .Where(c => c != null)
                .All(c => c.IsSetpointControlled);
        }
    }
}
