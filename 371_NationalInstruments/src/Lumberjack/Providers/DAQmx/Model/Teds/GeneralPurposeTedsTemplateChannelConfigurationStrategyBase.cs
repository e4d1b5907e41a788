/*
 * Extends the two-point scale strategy with unit tables for general-purpose TEDS templates. It has
 * a converter from lowercase TEDS unit abbreviations to Unit values, a map from those units to a
 * PhysicalMeasurement, and a fallback that treats unresolved physical unit strings as Unit.None. A
 * unit with no entry in the measurement map, Unit.None included, yields
 * PhysicalMeasurement.Custom. ParseTedsInformation runs the base parse first; only when that
 * succeeds and the measurement is Custom does it record a readable custom unit name and the raw
 * abbreviation. Derived templates supply the electrical unit converter, the sensor class and the
 * scaling units.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// This class represents the strategy for configuring channels with TEDS templates that have scalability parameters.
    /// The result of parsing the TEDS template is stored internally so ConfigureChannel can apply it later to any configuration.
    /// </summary>
    public abstract class GeneralPurposeTedsTemplateChannelConfigurationStrategyBase : TwoPointScaleBasedTedsTemplateChannelConfigurationStrategyBase
    {
        /// <summary>
        /// Readable names for measurand units that have no Unit value; they appear only as values
        /// of the static converter below, which is the source for CustomPhysicalUnits.
        /// </summary>
        private const string CustomPhysicalUnitGAcceleration = "G Acceleration";
        private const string CustomPhysicalUnitNewtonMeterPerRadian = "Newton Meter Per Radian";
        private const string CustomPhysicalUnitKilograms = "Kilograms";
        private const string CustomPhysicalUnitGrams = "Grams";
        private const string CustomPhysicalUnitGramsPerLiter = "Grams Per Liter";
        private const string CustomPhysicalUnitKilogramPerMeterCube = "Kilograms Per Meter Cube";
        private const string CustomPhysicalUnitMolesPerMeterCube = "Moles Per Meter Cube";
        private const string CustomPhysicalUnitMolesPerLiter = "Moles Per Liter";
        private const string CustomPhysicalUnitMeterCubePerMeterCube = "Meter Cube Per Meter Cube";
        private const string CustomPhysicalUnitLitersPerLiter = "Liters Per Liter";
        private const string CustomPhysicalUnitKilogramsPerSecond = "Kilograms Per Second";
        private const string CustomPhysicalUnitMeterCubePerSecond = "Meter Cube Per Second";
        private const string CustomPhysicalUnitMeterCubePerHour = "Meter Cube Per Hour";
        private const string CustomPhysicalUnitGallonsPerMinute = "Gallons Per Minute";
        private const string CustomPhysicalUnitCubicFeetPerMinute = "Cubic Feet Per Minute";
        private const string CustomPhysicalUnitLitersPerMinute = "Liters Per Minute";
        private const string CustomPhysicalUnitRelativeHumidity = "Relative Humidity";
        private const string CustomPhysicalUnitPercent = "Percent";
        private const string CustomPhysicalUnitWatts = "Watts";
        private const string CustomPhysicalUnitMilesPerHour = "Miles Per Hour";
        private const string CustomPhysicalUnitFramesPerSecond = "Frames Per Second";
        private const string CustomPhysicalUnitVoltsRms = "Volts Rms";
        private const string CustomPhysicalUnitAmpsRms = "Amperes Rms";

        /// <summary>
        /// Static and shared by all instances, unlike the unit properties below, which build their
        /// tables on every access. Keys are lowercase TEDS abbreviations and it is consulted only
        /// in the Custom measurement case, so an abbreviation such as "gpm" becomes "Gallons Per
        /// Minute".
        /// </summary>
        private static readonly TedsValueConverter<string> _physicalMeasurandUnitsToCustomPhysicalUnitTedsValueConverter = new
            TedsValueConverter<string>(new Dictionary<string, string>{
                {"ga", CustomPhysicalUnitGAcceleration},
                {"nm/radian", CustomPhysicalUnitNewtonMeterPerRadian},
                {"kg", CustomPhysicalUnitKilograms},
                {"g", CustomPhysicalUnitGrams},
                {"g/l", CustomPhysicalUnitGramsPerLiter},
                {"kg/m^3", CustomPhysicalUnitKilogramPerMeterCube},
                {"mole/m^3", CustomPhysicalUnitMolesPerMeterCube},
                {"mole/l", CustomPhysicalUnitMolesPerLiter},
                {"m^3/m^3", CustomPhysicalUnitMeterCubePerMeterCube},
                {"l/l", CustomPhysicalUnitLitersPerLiter},
                {"kg/s", CustomPhysicalUnitKilogramsPerSecond},
                {"m^3/s", CustomPhysicalUnitMeterCubePerSecond},
                {"m^3/hr", CustomPhysicalUnitMeterCubePerHour},
                {"gpm", CustomPhysicalUnitGallonsPerMinute},
                {"cfm", CustomPhysicalUnitCubicFeetPerMinute},
                {"l/min", CustomPhysicalUnitLitersPerMinute},
                {"rh", CustomPhysicalUnitRelativeHumidity},
                {"%", CustomPhysicalUnitPercent},
                {"w", CustomPhysicalUnitWatts},
                {"mph", CustomPhysicalUnitMilesPerHour},
                {"fps", CustomPhysicalUnitFramesPerSecond},
                {"vrms", CustomPhysicalUnitVoltsRms},
                {"arms", CustomPhysicalUnitAmpsRms}
            });

        /// <inheritdoc />
        protected override Dictionary<Unit, PhysicalMeasurement> PossiblePhysicalUnitsToPhysicalMeasurementMap
        {
            // Any Unit missing from this table, Unit.None among them, falls through to
            // PhysicalMeasurement.Custom in GetPhysicalMeasurementFromPhysicalUnits.
            get
            {
                // A new dictionary is built on each get, so every lookup pays for the allocation;
                // adding an entry here moves that unit off the Custom path.
                return new Dictionary<Unit, PhysicalMeasurement>
                {
                    {Unit.DegreesCelsius, PhysicalMeasurement.Temperature},
                    {Unit.Kelvin, PhysicalMeasurement.Temperature},
                    {Unit.MilliStrain, PhysicalMeasurement.Strain},
                    {Unit.MicroStrain, PhysicalMeasurement.Strain},
                    {Unit.Newtons, PhysicalMeasurement.Force},
                    {Unit.Pounds, PhysicalMeasurement.Force},
                    {Unit.KilogramForce, PhysicalMeasurement.Force},
                    {Unit.MetersPerSecondSquared, PhysicalMeasurement.Acceleration},
                    {Unit.NewtonMeter, PhysicalMeasurement.Torque},
                    {Unit.OunceInch, PhysicalMeasurement.Torque},
                    {Unit.Pascals, PhysicalMeasurement.Pressure},
                    {Unit.PoundsPerSquareInch, PhysicalMeasurement.Pressure},
                    {Unit.Meters, PhysicalMeasurement.LinearPosition},
                    {Unit.MilliMeters, PhysicalMeasurement.LinearPosition},
                    // Handle abbreviation "in" because into Teds spec there was only abbreviations.
                    {Unit.Inches, PhysicalMeasurement.LinearPosition},
                    {Unit.MetersPerSecond, PhysicalMeasurement.LinearVelocity},
                    {Unit.Radians, PhysicalMeasurement.AngularPosition},
                    {Unit.AngleDegrees, PhysicalMeasurement.AngularPosition},
                    {Unit.RadiansPerSecond, PhysicalMeasurement.AngularVelocity},
                    {Unit.RevolutionsPerMinute, PhysicalMeasurement.AngularVelocity},
                    {Unit.Hertz, PhysicalMeasurement.Frequency},
                    {Unit.Volts, PhysicalMeasurement.Voltage},
                    {Unit.Amps, PhysicalMeasurement.Current},
                };
            }
        }

        /// <inheritdoc />
        protected override TedsValueConverter<Unit> PossiblePhysicalMeasurandUnitsTedsValueConverter
        {
            get
            {
                // A fresh converter is built per access; every Unit it produces also has an entry
                // in the measurement map above, so a unit that comes from this converter maps to a
                // built-in measurement rather than Custom.
                return new TedsValueConverter<Unit>(new Dictionary<string, Unit>
                {
                    {"k", Unit.Kelvin},
                    {"degc", Unit.DegreesCelsius},
                    {"strain", Unit.MilliStrain},
                    {"microstrain", Unit.MicroStrain},
                    {"n", Unit.Newtons},
                    {"lb", Unit.Pounds},
                    {"kgf", Unit.KilogramForce},
                    {"m/sec^2", Unit.MetersPerSecondSquared},
                    {"nm", Unit.NewtonMeter},
                    {"oz-in", Unit.OunceInch},
                    {"pa", Unit.Pascals},
                    {"psi", Unit.PoundsPerSquareInch},
                    {"m", Unit.Meters},
                    {"mm", Unit.MilliMeters},
                    // Handle abbreviation "in" because into TEDS spec there were only abbreviations.
                    {"in", Unit.Inches},
                    {"m/s", Unit.MetersPerSecond},
                    {"radian", Unit.Radians},
                    {"degrees", Unit.AngleDegrees},
                    {"radian/s", Unit.RadiansPerSecond},
                    {"rpm", Unit.RevolutionsPerMinute},
                    {"hz", Unit.Hertz},
                    {"v", Unit.Volts},
                    {"a", Unit.Amps},
                });
            }
        }

        /// <inheritdoc />
        protected GeneralPurposeTedsTemplateChannelConfigurationStrategyBase(
            TedsInformation tedsInformation) : base(tedsInformation)
        {
        }

        /// <inheritdoc />
        public override TedsConfigurationStatus ParseTedsInformation()
        {
            // The base parse must succeed before the custom-unit step, which reads
            // PhysicalMeasurement and PhysicalMeasurandUnits as they stand after it.
            var tedsConfigurationStatus = base.ParseTedsInformation();
            if (!tedsConfigurationStatus.Success)
            {
                // A failed base status is passed back unchanged and the custom unit properties are
                // not touched.
                return tedsConfigurationStatus;
            }
            // Keep track of custom physical units if configured.
            SetCustomPhysicalUnitsIfNecessary(PhysicalMeasurandUnits);

            // The custom-unit step cannot fail, so a fresh success status is returned instead of
            // the base one.
            return TedsConfigurationStatusFactory.ForSuccess;
        }

        /// <inheritdoc />
        protected override bool TryGetPhysicalUnits(string physicalUnitString, out Unit physicalUnits)
        {
            // Units the base override resolves take precedence. Any string it rejects, not only
            // the empty one, becomes Unit.None with a true result, so this override never reports
            // failure.
            if(base.TryGetPhysicalUnits(physicalUnitString, out physicalUnits))
            {
                return true;
            }

            // The template 31 and template 30 teds spec states that the physical units field may contain the empty string,
            // to indicate electrical units instead of physical units (see TEDS table 23 and 24). We set physicalUnits to "none"
            // which is the electrical unit corresponding to electrical measurand units.
            physicalUnits = Unit.None;
            // Return true as we semantically understand string (empty string in this situation).

            return true;
        }

        /// <inheritdoc />
        protected override PhysicalMeasurement GetPhysicalMeasurementFromPhysicalUnits(Unit physicalUnits)
        {
            PhysicalMeasurement physicalMeasurement;
            // The lookup uses the per-call dictionary; for example Unit.Pascals gives Pressure,
            // while Unit.None from the TryGetPhysicalUnits fallback has no entry and gives Custom.
            if(PossiblePhysicalUnitsToPhysicalMeasurementMap.TryGetValue(physicalUnits, out physicalMeasurement))
            {
                return physicalMeasurement;
            }

            // A Custom result is what later makes SetCustomPhysicalUnitsIfNecessary fill the
            // custom unit properties during parsing.
            return PhysicalMeasurement.Custom;
        }

        /// <summary>
        /// Fills the custom unit properties from the raw measurand unit string;
        /// ParseTedsInformation calls it only after a successful base parse.
        /// </summary>
        private void SetCustomPhysicalUnitsIfNecessary(string physicalValueUnits)
        {
            // For any built-in measurement the method returns early, leaving CustomPhysicalUnits
            // and CustomPhysicalUnitsAbbreviation with whatever values they already held.
            if(PhysicalMeasurement != PhysicalMeasurement.Custom)
            {
                return;
            }

            string customPhysicalUnits;
            // A known abbreviation gets its readable name, so "mph" becomes "Miles Per Hour"; an
            // unknown one such as "lux" is used as its own name.
            if (_physicalMeasurandUnitsToCustomPhysicalUnitTedsValueConverter.TryConvertValueFromTeds(physicalValueUnits, out customPhysicalUnits))
            {
                CustomPhysicalUnits = customPhysicalUnits;
            }
            else
            {
                CustomPhysicalUnits = physicalValueUnits;
            }
            // The abbreviation is always the raw string, whether or not the converter matched. For
            // "mph" the name and the abbreviation differ, while for an unknown string they are
            // equal.
            CustomPhysicalUnitsAbbreviation = physicalValueUnits;
        }
    }
}
