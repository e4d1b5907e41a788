/*
 * Exported factory that pairs the offset null calibration toolbar strategy type with the shared
 * offset null details provider. Both getters return the same objects on every read.
 */
using System;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
	[Export(typeof(ICalibrationModeDetailsProviderFactory))]
	internal sealed class OffsetNullCalibrationModeDetailsProviderFactory : ICalibrationModeDetailsProviderFactory
	{
		public Type SupportedToolBarStrategyType => typeof(OffsetNullCalibrationToolBarCommandStrategy);

		public ICalibrationModeDetailsProvider DetailsProvider => OffsetNullCalibrationModeDetailsProvider.Instance;
	}
}
