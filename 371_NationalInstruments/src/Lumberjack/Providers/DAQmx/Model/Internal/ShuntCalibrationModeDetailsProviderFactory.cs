/*
 * Exported factory that pairs the shunt calibration toolbar strategy type with the single shared
 * ShuntCalibrationModeDetailsProvider instance.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(ICalibrationModeDetailsProviderFactory))]
    internal sealed class ShuntCalibrationModeDetailsProviderFactory : ICalibrationModeDetailsProviderFactory
    {
        public Type SupportedToolBarStrategyType => typeof(ShuntCalibrationToolBarCommandStrategy);

        public ICalibrationModeDetailsProvider DetailsProvider => ShuntCalibrationModeDetailsProvider.Instance;
    }
}
