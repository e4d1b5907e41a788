using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// A model of the configuration of filtering for DAQmx channels, for the CSeries-hardware/driver defined custom
    /// ADC (analog-to-digital converter) timing modes.
    /// </summary>
    /// <remarks>
    /// The only filtering configuration property for this filtering model is <see cref="FilterModel.Filter" />.
    /// The exposure of <see cref="NationalInstruments.DAQmx.Api.Internal.ADCTimingMode" /> in this model is via
    /// the enum type <see cref="Filter" />. Access to the driver addition ADCTimingMode values is
    /// available in other filtering models.
    /// </remarks>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "These classes are instantiated by XML parsers.")]
    public class CSeriesCustomAdcTimingModeBasedFilterModel : AdcTimingModeBasedFilterModel
    {
        /// <summary>
        /// The local element name for a <see cref="CSeriesCustomAdcTimingModeBasedFilterModel" />
        /// </summary>
        public const string LocalName = "CSeriesCustomAdcTimingModeBasedFilterModel";

        /// <summary>
        /// Maps the two named custom modes to driver values. The driver value is then sent as a
        /// numeric custom-mode index.
        /// </summary>
        internal static readonly DriverValueConverter<Filter, CSeriesNamedCustomAdcTimingMode> NamedCustomAdcTimingModeConverter =
            new DriverValueConverter<Filter, CSeriesNamedCustomAdcTimingMode>(
                new Dictionary<Filter, CSeriesNamedCustomAdcTimingMode>
                {
                { Filter.MediumResolution, CSeriesNamedCustomAdcTimingMode.MediumResolution },
                { Filter.MediumSpeed, CSeriesNamedCustomAdcTimingMode.MediumSpeed }
                });

        /// <summary>
        /// The order matters: the timing mode is switched to Custom before the custom index is
        /// written, so that the index applies.
        /// </summary>
        internal override void ConfigureHardwareFilter(IDaqTask task, string physicalChannelName, Filter filter)
        {
            // The first value sets the ADC timing mode to Custom.
            task.SetAIADCTimingMode(physicalChannelName, ADCTimingMode.Custom);

            // The second valye of NamedCustomAdcTimingMode represents the actual value that drives the hardware.
            int index = (int)NamedCustomAdcTimingModeConverter.ConvertValueToDriver(filter);
            // The enum is converted to an int and then to a uint. This assumes the enum values are
            // the driver's non-negative index values.
            task.SetAIADCCustomTimingMode(physicalChannelName, (uint)index);
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, Constants.XmlNamespace); }
        }

        /// <inheritdoc />
        internal override void InitializeDefaults()
        {
        }

        /// <summary>
        /// Creates a CSeriesCustomAdcTimingModeBasedFilterModel from the specified XML element.
        /// </summary>
        /// <param name="info">Provides information for element creation.</param>
        /// <returns>The created CSeriesCustomAdcTimingModeBasedFilterModel.</returns>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static CSeriesCustomAdcTimingModeBasedFilterModel Create(IElementCreateInfo info)
        {
            var cSeriesCustomAdcTimingModeBasedFilterModel = new CSeriesCustomAdcTimingModeBasedFilterModel();
            cSeriesCustomAdcTimingModeBasedFilterModel.Initialize(info);

            return cSeriesCustomAdcTimingModeBasedFilterModel;
        }
    }
}
