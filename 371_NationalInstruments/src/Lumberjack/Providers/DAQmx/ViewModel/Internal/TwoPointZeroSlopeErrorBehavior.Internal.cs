/*
 * Selects messages in the two-point scale's zero-slope category, with the base class's default for
 * ShowMessagesAsErrors.
 */
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal class TwoPointZeroSlopeErrorBehavior : ErrorMessageByCategoryBehavior
	{
		protected override string Category => TwoPointScaleModel.ZeroSlopeErrorCategory;
	}
}
