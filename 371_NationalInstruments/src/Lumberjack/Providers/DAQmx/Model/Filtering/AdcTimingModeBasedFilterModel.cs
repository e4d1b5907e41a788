using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// A model of the configuration of filtering for DAQmx channels, for the driver-recommended
    /// ADC timing modes.
    /// </summary>
    /// <remarks>
    /// The only filtering configuration property for this filtering model is <see cref="FilterModel.Filter"/>.
    /// The exposure of <see cref="NationalInstruments.DAQmx.Api.Internal.ADCTimingMode"/> in this model is via
    /// the enum type <see cref="NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filter"/>. Access to the driver
    /// addition ADCTimingMode values, such as CustomValue, are created in other filtering models.
    /// </remarks>
    public abstract class AdcTimingModeBasedFilterModel : FilterModel
    {
        /// <summary>
        /// Maps each timing-mode Filter value to the driver's ADCTimingMode. The custom-mode values
        /// are mapped by a subclass instead.
        /// </summary>
        internal static readonly DriverValueConverter<Filter, ADCTimingMode> AdcTimingModeConverter =
            new DriverValueConverter<Filter, ADCTimingMode>(
                new Dictionary<Filter, ADCTimingMode>
                {
                { Filter.Auto, ADCTimingMode.Automatic },
                { Filter.None, ADCTimingMode.HighSpeed },
                { Filter.HighResolution, ADCTimingMode.HighResolution },
                { Filter.Best50HzRejection, ADCTimingMode.Best50HzRejection },
                { Filter.Best60HzRejection, ADCTimingMode.Best60HzRejection }
                });

        private Filter _filter;

        /// <inheritdoc />
        internal override Filter Filter
        {
            get { return _filter; }
        }

        /// <inheritdoc />
        internal override void InitializeFilter(Filter filter)
        {
            _filter = filter;
        }

        /// <inheritdoc />
        internal override void ConfigureHardwareFilter(IDaqTask task, string physicalChannelName, Filter filter)
        {
            // None writes the high-speed timing mode, so the channel applies no filtering.
            if (filter == Filter.None)
            {
                task.SetAIADCTimingMode(physicalChannelName, AdcTimingModeConverter.ConvertValueToDriver(filter));
                return;
            }

            // Converting a Filter value that is not in the table is left to DriverValueConverter.
            ADCTimingMode adcTimingMode = AdcTimingModeConverter.ConvertValueToDriver(filter);
            task.SetAIADCTimingMode(physicalChannelName, adcTimingMode);
        }

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            // Timing-mode filters publish no metadata of their own.
            get { return Enumerable.Empty<IMetadataItem>(); }
        }
    }
}
