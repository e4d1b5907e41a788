/*
 * MEF-exported provider whose CreateViewModel returns a new StandardUnitViewModel wrapping each
 * StandardUnitModel passed to it.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	[Export(typeof(IConfigurationViewModelProvider))]
	internal sealed class StandardUnitViewModelProvider : ConfigurationViewModelProvider<StandardUnitModel>
	{
		protected override ConfigurationViewModel CreateViewModel(StandardUnitModel model)
		{
			return new StandardUnitViewModel(model);
		}
	}
}
