/*
 * Formats details for sensors with a physical range. The generic base joins the measurement name
 * with a min / max / units string and lists the model properties whose change should refresh that
 * text. Each instance has one frozen numeric formatter and one set of formatter arguments, which
 * serve every call. The sealed non-generic subclass exposes the base behaviour as a singleton for
 * plain range sensors.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NumericValueFormatter = NationalInstruments.CBSCommon.Controls.NumericValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders
{
    internal abstract class RangeSensorDetailsProvider<T> : SensorDetailsProvider<T>
        where T : RangeSensorModel
    {
        private readonly NumericValueFormatter _physicalRangeValueFormatter;
        /// <summary>
        /// The culture is taken once, when the provider is constructed, so numbers keep that
        /// culture even if CurrentCulture changes later. The surrounding string.Format calls read
        /// the culture at call time instead.
        /// </summary>
        private readonly ValuePresenterArgs _valueFormatterArgs = new ValuePresenterArgs(null, CultureInfo.CurrentCulture);
        
        public const string RangeFormat = "{0} / {1} {2}";

        protected RangeSensorDetailsProvider()
        {
            _physicalRangeValueFormatter = new NumericValueFormatter();
            // Frozen here once, before any Format call can reach it.
            _physicalRangeValueFormatter.Freeze();
        }

        /// <inheritdoc />
        public override string GetDetails(T model)
        {
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DetailsFormatTwoItems, model.PhysicalMeasurement.GetLocalizedString(), GetPhysicalRangeString(model));
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(T model)
        {
            List<string> propertiesAffectingDetails = new List<string>(base.GetPropertiesAffectingDetails(model))
            {
                nameof(RangeSensorModel.ElectricalMinimum),
                nameof(RangeSensorModel.ElectricalMaximum),
                nameof(RangeSensorModel.PhysicalMinimum),
                nameof(RangeSensorModel.PhysicalMaximum),
                UnitModel.UnitsName
            };
            // Scale properties are appended after the range and unit names, so a scale edit also
            // refreshes the details.
            propertiesAffectingDetails.AddRange(model.ScaleModel.GetPropertiesAffectingDetails());
            return propertiesAffectingDetails;

        }

        public string GetPhysicalRangeString(T model)
        {
            // Both numbers are already strings, so the invariant culture only governs plain
            // substitution. For example, a range of 0 to 100 gives "0 / 100" followed by the units
            // from FormattedUnits, with the numbers shaped by the formatter.
            return string.Format(CultureInfo.InvariantCulture, RangeFormat,
                _physicalRangeValueFormatter.Format(model.ActualPhysicalMinimum, _valueFormatterArgs),
                _physicalRangeValueFormatter.Format(model.ActualPhysicalMaximum, _valueFormatterArgs),
                model.PhysicalUnitModel.AsIUnits.FormattedUnits);
        }
    }

    /// <summary>
    /// Shares its name with the generic base and differs only in arity. It adds nothing but the
    /// singleton for plain RangeSensorModel instances.
    /// </summary>
    internal sealed class RangeSensorDetailsProvider : RangeSensorDetailsProvider<RangeSensorModel>
    {
        public static IDetailsProvider Instance
        {
            get;
        } = new RangeSensorDetailsProvider();

        private RangeSensorDetailsProvider()
        {
        }
    }
}
