/*
 * Shared view model for the null unit model: a single instance, built on NullUnitModel.Instance
 * through a private constructor, that adds no command content.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal sealed class NullUnitViewModel : UnitViewModel
	{
		private NullUnitViewModel() : base(NullUnitModel.Instance) { }

		public static readonly UnitViewModel Instance = new NullUnitViewModel();

		public override void CreateCommandContent(ICommandPresentationContext context) {/* Nothing to do. */}
	}
}
