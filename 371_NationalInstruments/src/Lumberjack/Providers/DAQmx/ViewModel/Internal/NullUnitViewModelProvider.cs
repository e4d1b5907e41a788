/*
 * MEF-exported provider that maps any NullUnitModel passed in to the one shared
 * NullUnitViewModel.Instance rather than creating a view model per call.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	[Export(typeof(IConfigurationViewModelProvider))]
	internal sealed class NullUnitViewModelProvider : ConfigurationViewModelProvider<NullUnitModel>
	{
		protected override ConfigurationViewModel CreateViewModel(NullUnitModel model)
		{
			return NullUnitViewModel.Instance;
		}
	}
}
