/*
 * Builds the command content for a custom unit: the configuration pane shows one error-reporting
 * text box for the command that sets the unit's abbreviation.
 */
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal sealed class CustomUnitViewModel : UnitViewModel
	{
		public CustomUnitViewModel(CustomUnitModel model) : base(model) { }

		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			context.Add(SetCustomUnitAbbreviationCommand.Instance, ErrorTextBoxFactory.ForConfigurationPane);
		}
	}
}
