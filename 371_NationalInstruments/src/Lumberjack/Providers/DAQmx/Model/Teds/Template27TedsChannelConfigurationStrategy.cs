using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// Describes a BED TEDS Microphone configuration scheme.
    /// </summary>
    public class Template27TedsChannelConfigurationStrategy : IepeTedsTemplateChannelConfigurationStrategyBase
    {
        #region IepeTedsTemplateChannelConfigurationStrategyBase abstract base class implementation

        /// <summary>
        /// A <see cref="TedsValueConverter{TPhysicalUnits}"/> configured for the possible IEPE sensitivity units.
        /// </summary>
        protected override TedsValueConverter<Unit> ExpectedSensitivityUnitsTedsValueConverter { get { return new TedsValueConverter<Unit>(new Dictionary<string, Unit>() { { @"v/pa", Unit.VoltsPerPascal } }); } }

        /// <inheritdoc/>
        internal override PhysicalMeasurement PhysicalMeasurement { get { return PhysicalMeasurement.SoundPressure; } }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Template27TedsChannelConfigurationStrategy"/> class.
        /// </summary>
        /// <param name="tedsInformation">The <see cref="TedsInformation"/> from which this channel configuration strategy will be configured.</param>
        public Template27TedsChannelConfigurationStrategy(TedsInformation tedsInformation) : base(tedsInformation) { }
    }
}
