/*
 * Selects messages in the two-point scale's infinite-slope category, with the base class's default
 * for ShowMessagesAsErrors.
 */
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal class TwoPointInfiniteSlopeErrorBehavior : ErrorMessageByCategoryBehavior
	{
		protected override string Category => TwoPointScaleModel.InfiniteSlopeErrorCategory;
	}
}
