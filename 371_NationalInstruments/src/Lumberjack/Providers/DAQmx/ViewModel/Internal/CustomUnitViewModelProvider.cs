/*
 * Exported through MEF as a configuration view model provider; each call to CreateViewModel
 * returns a new CustomUnitViewModel wrapping the given CustomUnitModel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	[Export(typeof(IConfigurationViewModelProvider))]
	internal sealed class CustomUnitViewModelProvider : ConfigurationViewModelProvider<CustomUnitModel>
	{
		protected override ConfigurationViewModel CreateViewModel(CustomUnitModel model)
		{
			return new CustomUnitViewModel(model);
		}
	}
}
