/*
 * Lets a selection command run only while every selected edge counter input resets its count on
 * the PFI line.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal class ResetTerminalEnabledBehavior : IShellSelectionCommandCanExecuteBehavior
	{
		public bool CanExecute(ShellSelectionCommand command, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// A selection with no EdgeCounterInputModel leaves the command enabled, because All is
			// true on an empty sequence.
			return selection.Select(vm => vm.Model).OfType<EdgeCounterInputModel>().All(model => model.ResetCountOnPFILine);
		}
	}
}
