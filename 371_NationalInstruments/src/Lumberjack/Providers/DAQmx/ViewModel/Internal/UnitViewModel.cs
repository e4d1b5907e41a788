using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	/// <summary>
	/// Base view model for StandardUnitViewModel and CustomUnitViewModel.
	/// </summary>
	internal abstract class UnitViewModel : ConfigurationViewModel
	{
		/// <summary>
		/// Restricted to UnitModel, so derived view models can cast Model back to their own unit
		/// type.
		/// </summary>
		protected UnitViewModel(UnitModel model) : base(model) { }

		/// <summary>
		/// We don't need to observe any properties on the UnitModel.
		/// </summary>
		public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();
	}
}
