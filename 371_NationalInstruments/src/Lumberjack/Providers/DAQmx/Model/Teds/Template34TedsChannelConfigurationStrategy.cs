/*
 * Configures channels for LVDT and RVDT sensors described by TEDS, on top of the two-point scale
 * strategy. It accepts only meters, millimeters, inches, radians and degrees as physical units.
 * ParseTedsInformation runs the base parse, picks the Lvdt or Rvdt sensor class from the resolved
 * unit, then reads the differential-transformer excitation parameters. CanConfigureChannel checks
 * those parameters against the channel datasheet and ConfigureChannel writes an excitation value
 * and frequency into the channel's excitation model, so both depend on a successful parse first.
 * The exported provider creates this strategy for the LvdtOrRvdt template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// This class represents the strategy for configuring channels with TEDS Template 34 (24581-1).
    /// The result of parsing the TEDS template is stored internally so ConfigureChannel can apply it later to any configuration.
    /// </summary>
    public class Template34TedsChannelConfigurationStrategy : TwoPointScaleBasedTedsTemplateChannelConfigurationStrategyBase
    {
        /// <summary>
        /// Linear units select Lvdt and angular units select Rvdt; its keys are the same five units
        /// that the measurand converter and the measurement map below use.
        /// </summary>
        private static readonly Dictionary<Unit, SensorClass> _possiblePhysicalUnitsToSensorClassMap = new Dictionary<Unit, SensorClass>
        {
            { Unit.Meters, SensorClass.Lvdt },
            { Unit.MilliMeters, SensorClass.Lvdt },
            { Unit.Inches, SensorClass.Lvdt},
            { Unit.Radians, SensorClass.Rvdt },
            { Unit.AngleDegrees, SensorClass.Rvdt },
        };

        /// <summary>
        /// Holds the enum's default value until ParseTedsInformation assigns it from the physical
        /// units.
        /// </summary>
        private SensorClass _sensorClass;
        internal override SensorClass SensorClass
        {
            get { return _sensorClass; }
        }

        /// <inheritdoc />
        protected override TedsValueConverter<Unit> PossiblePhysicalMeasurandUnitsTedsValueConverter
        {
            // The TEDS templates 34 standard does not specify relevant measurand units
            get
            {
                // A new converter is built on each access; these five strings are the only
                // measurand units it resolves.
                return new TedsValueConverter<Unit>(new Dictionary<string, Unit>
                {
                    // Handle abbreviation "in" because into Teds spec there were only abbreviations.
                    {"m", Unit.Meters},
                    {"mm", Unit.MilliMeters},
                    {"in", Unit.Inches},
                    {"radian", Unit.Radians},
                    {"degrees", Unit.AngleDegrees},
                });
            }
        }

        /// <inheritdoc />
        protected override Dictionary<Unit, PhysicalMeasurement> PossiblePhysicalUnitsToPhysicalMeasurementMap
        {
            // A fresh dictionary is built per access; linear units map to LinearPosition and
            // angular units to AngularPosition.
            get
            {
                // The TEDS standard does not specify supported physical units, but we allow m/mm/in and radians independent of the driver-supported scaling modes here anyway.
                return new Dictionary<Unit, PhysicalMeasurement>
                {
                    { Unit.Meters, PhysicalMeasurement.LinearPosition },
                    { Unit.MilliMeters, PhysicalMeasurement.LinearPosition },
                    { Unit.Inches, PhysicalMeasurement.LinearPosition },
                    { Unit.Radians, PhysicalMeasurement.AngularPosition },
                    { Unit.AngleDegrees, PhysicalMeasurement.AngularPosition },
                };
            }
        }

        /// <inheritdoc />
        internal override Unit ElectricalUnitsForScaling
        {
            // Scaling is stated in millivolts per volt, while the electrical unit string "v/v"
            // resolves to VoltsOverVolts.
            get { return Unit.MillivoltsPerVolt; }
        }

        /// <inheritdoc />
        protected override TedsValueConverter<Unit> ElectricalUnitTedsValueConverter
        {
            get
            {
                return new TedsValueConverter<Unit>(new Dictionary<string, Unit>
                {
                    // TEDS template 34 specifies V/V as the electrical unit.
                    { "v/v", Unit.VoltsOverVolts }
                });
            }
        }

        /// <summary>
        /// Assigned only through the out parameter at the end of ParseTedsInformation;
        /// CanConfigureChannel and ConfigureChannel dereference it, so they need that parse to have
        /// run.
        /// </summary>
        private TedsDifferentialTransformerConfigurationParameters _differentialTransformerConfigurationParameters;
        internal TedsDifferentialTransformerConfigurationParameters DifferentialTransformerConfigurationParameters
        {
            get
            {
                return _differentialTransformerConfigurationParameters;
            }
        }

        /// <inheritdoc />
        public Template34TedsChannelConfigurationStrategy(TedsInformation tedsInformation) : base(tedsInformation)
        {
        }

        /// <inheritdoc />
        public override TedsConfigurationStatus ParseTedsInformation()
        {
            // The sensor-class lookup after this uses the dictionary indexer, so it relies on the
            // base parse leaving PhysicalUnits as one of the five keys of
            // _possiblePhysicalUnitsToSensorClassMap.
            var tedsConfigurationStatus = base.ParseTedsInformation();
            if (!tedsConfigurationStatus.Success)
            {
                return tedsConfigurationStatus;
            }

            // Set sensor class.
            _sensorClass = _possiblePhysicalUnitsToSensorClassMap[PhysicalUnits];

            // The parse result is the status of reading the differential-transformer parameters,
            // so a template with valid scaling still fails here if those parameters cannot be
            // read.
            return this.TedsInformation.TryGetDifferentialTransformerConfigurationParameters(out _differentialTransformerConfigurationParameters);
        }

        /// <inheritdoc />
        public override TedsConfigurationStatus CanConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            // Base checks run first; the excitation checks below run only when those pass.
            var tedsConfigurationStatus = base.CanConfigureChannel(analogInputChannelModel);
            if (!tedsConfigurationStatus.Success)
            {
                return tedsConfigurationStatus;
            }
            var excitationValueMax = DifferentialTransformerConfigurationParameters.ExcitationValueMax;
            // Passes when at least one supported internal excitation value is at or below the TEDS
            // maximum. With values 2.5, 5 and 10 and a maximum of 3, only 2.5 qualifies and the
            // check passes; an empty list always fails. The error reports the allowed range as 0
            // up to that maximum.
            if (!analogInputChannelModel.Datasheet.SupportedInternalVoltageExcitationValues.Any(v => v <= excitationValueMax))
            {
                return TedsConfigurationStatusFactory.ForPropertyRangeUnsupportedByChannelConfiguration(
                    LocalizedStrings.ExcitationValue,
                    0d,
                    excitationValueMax,
                    (Unit)62);
            }
            // The datasheet frequency range becomes a Minimum and a Maximum, and the TEDS
            // frequency must lie within both bounds inclusive. With a range of 2500 to 20000, 3000
            // passes and 25000 is rejected.
            var excitationFrequencies = RangeInputModel.UnflattenSingleRange(analogInputChannelModel.Datasheet.VoltageExcitationFrequencyRange);
            var excitationFrequency = DifferentialTransformerConfigurationParameters.ExcitationFrequency;
            if (!(excitationFrequency >= excitationFrequencies.Minimum && excitationFrequency <= excitationFrequencies.Maximum))
            {
                return TedsConfigurationStatusFactory.ForPropertyValueUnsupportedByChannelConfiguration(
                    LocalizedStrings.ExcitationFrequency, DifferentialTransformerConfigurationParameters.ExcitationFrequency);
            }

            return TedsConfigurationStatusFactory.ForSuccess;
        }

        /// <inheritdoc />
        public override void ConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            // Base configuration runs first. The cast below assumes the channel's InputModel is a
            // DifferentialTransformerInputModel and throws InvalidCastException otherwise.
            base.ConfigureChannel(analogInputChannelModel);

            // Configure differential transformer settings.
            var excitationModel = ((DifferentialTransformerInputModel)analogInputChannelModel.InputModel).ExcitationModel;
            // Sorts the model's supported values by distance from the nominal excitation and takes
            // the first that does not exceed the maximum. With 1, 3 and 5, nominal 3.5 and maximum
            // 4, the order is 3, 5, 1 and 3 is chosen. First throws InvalidOperationException if
            // no value qualifies; this list comes from the excitation model, not from the
            // datasheet list checked in CanConfigureChannel.
            var excitationValue = excitationModel.SupportedInternalExcitationValues
                .OrderBy(v => Math.Abs(v - DifferentialTransformerConfigurationParameters.ExcitationValueNominal))
                .First(v => v <= DifferentialTransformerConfigurationParameters.ExcitationValueMax);
            excitationModel.ExcitationValue = excitationValue;
            // The frequency is copied from TEDS unchanged; only CanConfigureChannel checks it
            // against the datasheet range.
            excitationModel.ExcitationFrequency = DifferentialTransformerConfigurationParameters.ExcitationFrequency;
        }
    }

    /// <summary>
    /// This class represents the template channel configuration strategy provider for TEDS Template 34 (24851-1).
    /// </summary>
    [Export(typeof(ITedsChannelConfigurationStrategyProvider))]
    internal class Template34TedsChannelConfigurationStrategyProvider : TedsChannelConfigurationStrategyProviderBase
    {
        /// <inheritdoc />
        protected override TedsTransducerTemplates SupportedTemplate
        {
            get
            {
                // This template value is what ties the provider to the LVDT/RVDT strategy.
                return TedsTransducerTemplates.LvdtOrRvdt;
            }
        }

        /// <inheritdoc />
        public override ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation)
        {
            // Each call returns a new, unparsed strategy; ParseTedsInformation has to run on it
            // before a channel is checked or configured.
            return new Template34TedsChannelConfigurationStrategy(tedsInformation);
        }
    }
}
