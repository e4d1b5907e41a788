/*
 * Lets a selection command run only while no selected range input uses its hardware range;
 * selected models of other types have no effect.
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
	internal class DisableWhenUsingHardwareRangeBehavior : IShellSelectionCommandCanExecuteBehavior
	{
		public bool CanExecute(ShellSelectionCommand command, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// All returns true when the selection has no RangeInputModel, so the command stays
			// enabled in that case.
			return selection.Select(vm => vm.Model).OfType<RangeInputModel>().All(model => !model.UseHardwareRange);
		}
	}
}
