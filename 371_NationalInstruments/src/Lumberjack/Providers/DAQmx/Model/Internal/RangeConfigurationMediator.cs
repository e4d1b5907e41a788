/*
 * Configuration mediator for range-based input channels that lets callers reach electrical and
 * physical settings through one object. Electrical units, supported electrical ranges, the
 * electrical unit converter and the hardware range come from the RangeInputModel. Physical units,
 * limits, the possible physical range and the scale model come from the RangeSensorModel. The
 * unscaled actual range is fetched from the sensor model as a pair, and the user alias comes from
 * the channel adapter.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class RangeConfigurationMediator : ConfigurationMediator, IRangeConfigurationMediator
    {
        public RangeConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        /// <summary>
        /// The as casts here yield null for other model types, and the public properties below then
        /// throw NullReferenceException.
        /// </summary>
        protected RangeInputModel InputModel
        {
            get
            {
                return base.InputModel as RangeInputModel;
            }
        }

        protected RangeSensorModel SensorModel
        {
            get
            {
                return base.SensorModel as RangeSensorModel;
            }
        }

        protected ScaleModel ScaleModel
        {
            get
            {
                // The scale model is read through the narrowed sensor model, so it fails in the
                // same way when that cast yields null.
                return SensorModel.ScaleModel;
            }
        }

        public Unit PhysicalUnits
        {
            get
            {
                return SensorModel.PhysicalUnits;
            }
        }

        public Unit ElectricalUnits
        {
            get
            {
                return InputModel.ElectricalUnits;
            }
        }
        
        public IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges
        {
            get
            {
                return InputModel.SupportedElectricalRanges;
            }
        }

        public IUnitConverter ElectricalUnitConverter
        {
            get
            {
                return InputModel.ElectricalUnitConverter;
            }
        }

        public bool UseHardwareRange
        {
            get
            {
                return InputModel.UseHardwareRange;
            }
        }

        public ValueAndUnit<Range<double>> HardwareRange
        {
            get
            {
                // HardwareRange returns the input model's electrical range, which carries its own
                // unit.
                return InputModel.ElectricalRange;
            }
        }

        public double PhysicalMaximum
        {
            get
            {
                return SensorModel.PhysicalMaximum;
            }
        }

        public double PhysicalMinimum
        {
            get
            {
                return SensorModel.PhysicalMinimum;
            }
        }

        public Range<double> PossiblePhysicalRange
        {
            get
            {
                return SensorModel.PossiblePhysicalRange;
            }
        }

        public double UnscaledActualMinimum
        {
            get
            {
                // Each of these two getters calls GetUnscaledActualRange and keeps one half, so
                // reading both runs that call twice.
                double minimum, maximum;
                SensorModel.GetUnscaledActualRange(out minimum, out maximum);
                return minimum;
            }
        }

        public double UnscaledActualMaximum
        {
            get
            {
                double minimum, maximum;
                SensorModel.GetUnscaledActualRange(out minimum, out maximum);
                return maximum;
            }
        }

        public string UserAlias
        {
            get
            {
                return ChannelAdapter.UserAlias;
            }
        }
    }
}
