/*
 * View model for a standard unit: its command content is a single enum command for choosing the
 * units, and Model exposes the base model as a StandardUnitModel.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal sealed class StandardUnitViewModel : UnitViewModel
	{
		public StandardUnitViewModel(StandardUnitModel model) : base(model) { }

		private StandardUnitModel Model => base.Model as StandardUnitModel;

		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			context.AddEnumCommand(SetUnitsCommand.Instance);
		}
	}
}
