/*
 * Base for hardware filter strategies. Initialize fills SupportedFilters, then DefaultFilter, then
 * IsPerChannelSetting from the datasheet. Because of that order, a subclass's GetDefaultFilter may
 * already read SupportedFilters. Until Initialize runs, the properties hold their type defaults.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class HardwareFilterManagementStrategy : IHardwareFilterManagementStrategy
    {
        public IReadOnlyList<Filter> SupportedFilters { get; private set; }

        public Filter DefaultFilter { get; private set; }

        public bool IsPerChannelSetting { get; private set; }

        /// <summary>
        /// Subclasses that don't override this get None as their default filter.
        /// </summary>
        protected virtual Filter GetDefaultFilter(IAnalogFilterCapabilities datasheet)
        {
            return Filter.None;
        }

        protected abstract IReadOnlyList<Filter> GetSupportedFilters(IAnalogFilterCapabilities datasheet);

        public virtual void Initialize(IAnalogFilterCapabilities datasheet)
        {
            SupportedFilters = GetSupportedFilters(datasheet);
            DefaultFilter = GetDefaultFilter(datasheet);
            IsPerChannelSetting = datasheet.SupportsPerChannelFilterSettings;
        }

        /// <summary>
        /// Labels default to the filter's localized name; subclasses may replace this with computed
        /// text.
        /// </summary>
        public virtual string GetLabel(Filter filter)
        {
            return filter.GetLocalizedString();
        }
    }
}
