/*
 * Enables a selection command only while every selected range input model uses the RSE terminal
 * configuration.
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
    internal class EnableWhenTerminalConfigurationIsRseBehavior : IShellSelectionCommandCanExecuteBehavior
       {
           public bool CanExecute(ShellSelectionCommand command,
                                  ICommandParameter parameter,
                                  IEnumerable<IViewModel> selection,
                                  ICompositionHost host,
                                  DocumentEditSite site)
           {
               // Only view models whose model is a RangeInputModel are checked, and others are
               // skipped. With no such models the result is true, since All is true for an empty
               // sequence. The command, parameter, host and site are ignored.
               return (from m in selection.Select(vm => vm.Model).OfType<RangeInputModel>()
                   select m.TerminalConfiguration == TerminalConfiguration.Rse).All(m => m);
           }
       }
}
