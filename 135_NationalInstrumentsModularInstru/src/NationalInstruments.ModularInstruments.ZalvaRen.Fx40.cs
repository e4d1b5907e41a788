using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Security;

using NationalInstruments;
using NationalInstruments.ModularInstruments;
using NationalInstruments.ModularInstruments.ZalvaRen;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Wraps one channel string. Every call forwards that string to the session, so settings apply
    /// only to the channel or channels it names. It also serves the IVI output interface by mapping
    /// onto Source and Measurement.
    /// </summary>
    sealed public class DCPowerOutput: DCPowerSubObject, Ivi.DCPwr.IIviDCPwrOutput, Ivi.Driver.IIviRepeatedCapabilityIdentification
    {
        private DCPowerOutputSource _source;
        private DCPowerOutputMeasurement _measurement;
        /// <summary>
        /// Source and Measurement are created once here and reused for the lifetime of this channel
        /// object.
        /// </summary>
        internal DCPowerOutput(ZalvaRen session, string channelString) : base(session, channelString)
        {
            _source = new DCPowerOutputSource(session, channelString);
            _measurement = new DCPowerOutputMeasurement(session, channelString);
        }

        /// <summary>
        /// Gets the name string that can be used to index into ZalvaRenChannelCollection.
        /// </summary>
        public string Name
        {
            get
            {
                // The channel string itself; DCPowerOutputCollection also uses it as the
                // dictionary key.
                return ChannelString;
            }
        }

        /// <summary>
        /// Gets the source functionality of the NI-DCPower instrument.
        /// </summary>
        public DCPowerOutputSource Source
        {
            get
            {
                return _source;
            }
        }

        /// <summary>
        /// Gets the measurement functionality of the NI-DCPower instrument.
        /// </summary>
        public DCPowerOutputMeasurement Measurement
        {
            get
            {
                return _measurement;
            }
        }
        #region Explicit Interface Definitions

        /// <summary>
        /// The IVI behaviour enum is passed as its raw integer value, so its numbering must match
        /// what the driver expects. Measure and QueryState go through DCPowerEnumConverter instead.
        /// </summary>
        [SecuritySafeCritical]
        void Ivi.DCPwr.IIviDCPwrOutput.ConfigureCurrentLimit(Ivi.DCPwr.CurrentLimitBehavior behavior, double limit) { using (Session.Utility.Lock()) { Session.Impl.ConfigureCurrentLimit(ChannelString, (int)behavior, limit); } }

        [SecuritySafeCritical]
        void Ivi.DCPwr.IIviDCPwrOutput.ConfigureOvp(bool enabled, double limit) { using (Session.Utility.Lock()) { Session.Impl.ConfigureOvp(ChannelString, enabled, limit); } }

        [SecuritySafeCritical]
        void Ivi.DCPwr.IIviDCPwrOutput.ConfigureRange(Ivi.DCPwr.RangeType rangeType, double range) { using (Session.Utility.Lock()) { Session.Impl.ConfigureOutputRange(ChannelString, (int)rangeType, range); } }

        double Ivi.DCPwr.IIviDCPwrOutput.CurrentLimit
        {
            [SecuritySafeCritical]
            get
            {
                // The IVI current limit is the current limit of Source.Voltage, so this and
                // Source.Voltage.CurrentLimit are one setting.
                return Source.Voltage.CurrentLimit;
            }

            [SecuritySafeCritical]
            set
            {
                Source.Voltage.CurrentLimit = value;
            }
        }

        Ivi.DCPwr.CurrentLimitBehavior Ivi.DCPwr.IIviDCPwrOutput.CurrentLimitBehavior
        {
            [SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // The stored integer is cast straight to the IVI enum with no conversion, so
                    // the driver's numbering and the IVI numbering must agree for the value to
                    // read back correctly.
                    return (Ivi.DCPwr.CurrentLimitBehavior)Session.Properties.GetEnum(DCPowerPropertyId.CurrentLimitBehavior, ChannelString);
                }
            }

            [SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    // Same raw cast in the other direction, the IVI value as an int. The getter
                    // above relies on this round trip.
                    Session.Properties.SetEnum(DCPowerPropertyId.CurrentLimitBehavior , ChannelString, (int)value);
                }
            }
        }

        bool Ivi.DCPwr.IIviDCPwrOutput.Enabled
        {
            [SecuritySafeCritical]
            get
            {
                // The IVI Enabled flag is Source.Output.Enabled; both paths read and write one
                // setting.
                return Source.Output.Enabled;
            }

            [SecuritySafeCritical]
            set
            {
                Source.Output.Enabled = value;
            }
        }

        /// <summary>
        /// The IVI measurement type is converted to the driver's own enum before the int cast,
        /// because its values are not passed through as they are.
        /// </summary>
        [SecuritySafeCritical]
        double Ivi.DCPwr.IIviDCPwrOutput.Measure(Ivi.DCPwr.MeasurementType measurementType) { using (Session.Utility.Lock()) { return Session.Impl.Measure(ChannelString, (int)DCPowerEnumConverter.ConvertToSpecificDriverEnum(measurementType)); } }

        bool Ivi.DCPwr.IIviDCPwrOutput.OvpEnabled
        {
            [SecuritySafeCritical]
            get
            {
                // Forwards to Source.OvpEnabled, the same per-channel property that
                // DCPowerOutputSourceAdvanced.OvpEnabled uses.
                return Source.OvpEnabled;
            }

            [SecuritySafeCritical]
            set
            {
                Source.OvpEnabled = value;
            }
        }

        double Ivi.DCPwr.IIviDCPwrOutput.OvpLimit
        {
            [SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Reads the same per-channel OvpLimit property as Source.OvpLimit, but
                    // directly rather than through Source.
                    return Session.Properties.GetDouble(DCPowerPropertyId.OvpLimit, ChannelString);
                }
            }

            [SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.OvpLimit, ChannelString, value);
                }
            }
        }

        [SecuritySafeCritical]
        double Ivi.DCPwr.IIviDCPwrOutput.QueryCurrentLimitMax(double voltageLevel) { return Source.QueryCurrentLimitMax(voltageLevel); }

        /// <summary>
        /// The IVI output state is converted to the driver enum before the query, as Measure does.
        /// </summary>
        [SecuritySafeCritical]
        bool Ivi.DCPwr.IIviDCPwrOutput.QueryState(Ivi.DCPwr.OutputState outputState) { return Session.Measurement.QueryState(ChannelString, DCPowerEnumConverter.ConvertToSpecificDriverEnum(outputState)); }

        [SecuritySafeCritical]
        double Ivi.DCPwr.IIviDCPwrOutput.QueryVoltageLevelMax(double currentLimit) { return Source.QueryVoltageLevelMax(currentLimit); }

        [SecuritySafeCritical]
        void Ivi.DCPwr.IIviDCPwrOutput.ResetOutputProtection() { using (Session.Utility.Lock()) { Session.Impl.ResetOutputProtection(ChannelString); } }

        string Ivi.DCPwr.IIviDCPwrOutput.TriggerSource
        {
            [SecuritySafeCritical]
            get
            {
                // Always throws. Trigger source and triggered levels from the IVI extension groups
                // are not offered, so generic programs must expect an operation-not-supported
                // error from both accessors.
                throw DCPowerExceptionBuilder.IviDriverOperationNotSupported(DCPowerResourceString.IviDCPwrExtensionGroupsNotSupported);
            }
            [SecuritySafeCritical]
            set
            {
                throw DCPowerExceptionBuilder.IviDriverOperationNotSupported(DCPowerResourceString.IviDCPwrExtensionGroupsNotSupported);
            }
        }

        double Ivi.DCPwr.IIviDCPwrOutput.TriggeredCurrentLimit
        {
            [SecuritySafeCritical]
            get
            {
                // Always throws, as TriggerSource does; the triggered current limit is not
                // offered.
                throw DCPowerExceptionBuilder.IviDriverOperationNotSupported(DCPowerResourceString.IviDCPwrExtensionGroupsNotSupported);
            }
            [SecuritySafeCritical]
            set
            {
                throw DCPowerExceptionBuilder.IviDriverOperationNotSupported(DCPowerResourceString.IviDCPwrExtensionGroupsNotSupported);
            }
        }

        double Ivi.DCPwr.IIviDCPwrOutput.TriggeredVoltageLevel
        {
            [SecuritySafeCritical]
            get
            {
                // Always throws, as TriggerSource does; the triggered voltage level is not
                // offered.
                throw DCPowerExceptionBuilder.IviDriverOperationNotSupported(DCPowerResourceString.IviDCPwrExtensionGroupsNotSupported);
            }
            [SecuritySafeCritical]
            set
            {
                throw DCPowerExceptionBuilder.IviDriverOperationNotSupported(DCPowerResourceString.IviDCPwrExtensionGroupsNotSupported);
            }
        }

        double Ivi.DCPwr.IIviDCPwrOutput.VoltageLevel
        {
            [SecuritySafeCritical]
            get
            {
                // The IVI voltage level is Source.Voltage.VoltageLevel, so writes through either
                // path change the same value.
                return Source.Voltage.VoltageLevel;
            }

            [SecuritySafeCritical]
            set
            {
                Source.Voltage.VoltageLevel = value;
            }
        }

        string Ivi.Driver.IIviRepeatedCapabilityIdentification.Name
        {
            [SecuritySafeCritical]
            get
            {
                return Name;
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents one or more output channels.
    /// </summary>
    sealed public class DCPowerOutputCollection : DCPowerSubObject, Ivi.DCPwr.IIviDCPwrOutputCollection, System.Collections.Generic.IEnumerable<Ivi.DCPwr.IIviDCPwrOutput>
    {
        /// <summary>
        /// Keyed by the channel name from Session.Impl.GetChannelName, filled once in the
        /// constructor and never changed afterwards.
        /// </summary>
        private Dictionary<string, DCPowerOutput> _channels;

        internal DCPowerOutputCollection(ZalvaRen session, string channelString, int numberOfChannels) : base(session, channelString)
        {
            _channels = new Dictionary<string, DCPowerOutput>();
            // Channel indices run from 1 through numberOfChannels inclusive. With zero, the
            // collection is empty. Dictionary.Add throws if two indices yield the same channel
            // name.
            for (int i = 1; i <= numberOfChannels; i++)
            {
                string c = Session.Impl.GetChannelName(i);
                DCPowerOutput channel = new DCPowerOutput(session, c);
                _channels.Add(c, channel);
            }
        }

        /// <summary>
        /// Returns the number of ZalvaRen channels represented by this collection object.
        /// </summary>
        public int Count
        {
            get
            {
                return _channels.Count;
            }
        }

        /// <summary>
        /// Gets a specific channel based on its name.
        /// </summary>
        public DCPowerOutput this[string name]
        {
            get
            {
                // A null name is rejected here with the driver's own error before
                // Dictionary.TryGetValue can throw ArgumentNullException on a null key.
                DCPowerParameterCheck.ValidateChannelStringIsNotNull(name);
                DCPowerOutput channel;
                if (_channels.TryGetValue(name, out channel))
                {
                    return channel;
                }

                // Names the constructor did not build, such as a list or range of channels, still
                // get a wrapper here. It is created fresh on every lookup, never cached and not
                // counted in Count, so two lookups of the same such name return different objects.
                return new DCPowerOutput(Session, name);
            }
        }

        #region Explicit Interface Implementation

        int Ivi.Driver.IIviRepeatedCapabilityCollection<Ivi.DCPwr.IIviDCPwrOutput>.Count
        {
            [SecuritySafeCritical]
            get
            {
                // Counts only the constructor-built channels; ad hoc names from the indexer never
                // add to it.
                return Count;
            }
        }

        Ivi.DCPwr.IIviDCPwrOutput Ivi.Driver.IIviRepeatedCapabilityCollection<Ivi.DCPwr.IIviDCPwrOutput>.this[string name]
        {
            [SecuritySafeCritical]
            get
            {
                // Returns the same result as the public indexer, including a fresh wrapper for
                // names not in the dictionary.
                return this[name];
            }
        }

        [SecuritySafeCritical]
        IEnumerator<Ivi.DCPwr.IIviDCPwrOutput> IEnumerable<Ivi.DCPwr.IIviDCPwrOutput>.GetEnumerator()
        {
            return GetEnumerator();
        }

        [SecuritySafeCritical]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        [SecurityCritical]
        private DCPowerEnumerator<DCPowerOutput> GetEnumerator()
        {
            // Only the channels built by the constructor are enumerated, in Dictionary order,
            // which is not guaranteed to follow the channel index.
            return new DCPowerEnumerator<DCPowerOutput>(_channels.Values);
        }
        #endregion
    }

    /// <summary>
    /// Per-channel measurement settings. Each accessor holds the session lock for one property read
    /// or write, keyed by property id and channel string.
    /// </summary>
    sealed public class DCPowerOutputMeasurement : DCPowerSubObject
    {
        internal DCPowerOutputMeasurement(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }

        /// <summary>For devices with selectable aperture times, this method configures the aperture time.</summary>
        public void ConfigureApertureTime(double apertureTime, DCPowerMeasureApertureTimeUnits units)
        {
            // The using block releases the session lock even when the session call throws.
            using (Session.Utility.Lock())
            {
                Session.Impl.ConfigureApertureTime(ChannelString, apertureTime, (int)units);
            }
        }
        /// <summary>Specifies whether the measure signals are taken at the output terminals (local sense) or at the Sense
        /// terminals (remote sense).</summary>
        public DCPowerMeasurementSense Sense
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerMeasurementSense)Session.Properties.GetEnum(DCPowerPropertyId.Sense, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.Sense, ChannelString, (int)value);
                }
            }
        }

        /// <summary>When this attribute is enabled, the NI-DCPower instrument internally opens the channel and calibrates its zero point
        /// just prior to making a measurement. When this attribute is disabled, the NI-DCPower instrument does not open the channel and
        /// recalibrate the zero point before each measurement.</summary>
        public DCPowerMeasurementAutoZero AutoZero
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerMeasurementAutoZero)Session.Properties.GetEnum(DCPowerPropertyId.AutoZero, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.AutoZero, ChannelString, (int)value);
                }
            }
        }

        /// <summary>Specifies the amount of time that the NI-DCPower instrument allows the DUT to settle before making a measurement.</summary>
        public double ApertureTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(DCPowerPropertyId.ApertureTime, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This setter always passes Seconds, so writing ApertureTime also switches
                    // ApertureTimeUnits to Seconds. To keep another unit, call
                    // ConfigureApertureTime with that unit instead.
                    ConfigureApertureTime(value, DCPowerMeasureApertureTimeUnits.Seconds);
                }
            }
        }

        /// <summary>Specifies the units for the ApertureTime parameter.</summary>
        public DCPowerMeasureApertureTimeUnits ApertureTimeUnits
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerMeasureApertureTimeUnits)Session.Properties.GetEnum(DCPowerPropertyId.ApertureTimeUnits, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.ApertureTimeUnits, ChannelString, (int)value);
                }
            }
        }

        /// <summary>Specifies the size of the measure buffer . This property is valid
        /// only for using the Buffered data transfer mechanism.</summary>
        public int BufferSize
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetInt32(DCPowerPropertyId.MeasureBufferSize, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.MeasureBufferSize , ChannelString, value);
                }
            }
        }

        /// <summary>Controls NPLC (power line cycles) measurements and their outputs.</summary>
        public DCPowerMeasurementNoiseRejection NoiseRejection
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerMeasurementNoiseRejection)Session.Properties.GetEnum(DCPowerPropertyId.DcNoiseRejection, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.DcNoiseRejection, ChannelString, (int)value);
                }
            }
        }

        /// <summary>Specifies the number of measurements that the NI-DCPower instrument averages to take a single measurement.</summary>
        public int SamplesToAverage
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetInt32(DCPowerPropertyId.SamplesToAverage, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.SamplesToAverage, ChannelString, value);
                }
            }
        }

        /// <summary>Indicates the record length of the channel's measure record.</summary>
        public int RecordLength
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetInt32(DCPowerPropertyId.MeasureRecordLength, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.MeasureRecordLength, ChannelString, value);
                }
            }
        }

        /// <summary>Resets to zero the total accumulated time that is used to calculate average power.</summary>
        public bool ResetAverageBeforeMeasurement
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(DCPowerPropertyId.ResetAverageBeforeMeasurement, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(DCPowerPropertyId.ResetAverageBeforeMeasurement , ChannelString, value);
                }
            }
        }

        /// <summary>Configures the reference frequency in hertz for the NPLC calculations.</summary>
        public double PowerLineFrequency
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(DCPowerPropertyId.PowerLineFrequency, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.PowerLineFrequency, ChannelString, value);
                }
            }
        }

    }

    /// <summary>
    /// Source settings for one channel. The sub-objects share the same session and channel string,
    /// so they address the same channel.
    /// </summary>
    sealed public class DCPowerOutputSource : DCPowerSubObject
    {
        private DCPowerOutputSourceOutput _output;
        private DCPowerOutputSourceCustomTransientResponse _customTransientResponse;
        private DCPowerOutputSourceVoltage _voltage;
        private DCPowerOutputSourceCurrent _current;
        private DCPowerOutputSourcePulseVoltage _pulseVoltage;
        private DCPowerOutputSourcePulseCurrent _pulseCurrent;
        private DCPowerOutputSourceAdvancedSequencing _advancedSequencing;
        /// <summary>
        /// Each sub-object is created once here and returned as the same instance by its property.
        /// </summary>
        internal DCPowerOutputSource(ZalvaRen session, string channelString) : base(session, channelString)
        {
            _output = new DCPowerOutputSourceOutput(session, channelString);
            _customTransientResponse = new DCPowerOutputSourceCustomTransientResponse(session, channelString);
            _voltage = new DCPowerOutputSourceVoltage(session, channelString);
            _current = new DCPowerOutputSourceCurrent(session, channelString);
            _pulseVoltage = new DCPowerOutputSourcePulseVoltage(session, channelString);
            _pulseCurrent = new DCPowerOutputSourcePulseCurrent(session, channelString);
            _advancedSequencing = new DCPowerOutputSourceAdvancedSequencing(session, channelString);
        }

        /// <summary>
        /// Configures the values of the channels that have been previously created as a sequence.
        /// </summary>
        public void SetSequence(double[] values)
        {
            using (Session.Utility.Lock())
            {
                // Null in place of the delay array means only the step values are configured.
                Session.Impl.SetSequence(ChannelString, values, null);
            }
        }

        /// <summary>
        /// Configures the values of the channels that have been previously created as a sequence. It also configures the delay before each step in the sequence is output.
        /// </summary>
        public void SetSequence(double[] values, PrecisionTimeSpan[] sourceDelays)
        {
            // With null delays this falls back to the one-argument overload, which sends null for
            // the delays, so no per-step delay is set.
            if (sourceDelays == null)
            {
                SetSequence(values);
                return;
            }
            // Delays are converted to seconds before the lock is taken. For example, a delay of 2
            // ms becomes 0.002 in the array.
            double[] sourceDelaysInSeconds = new double[sourceDelays.Length];
            for (int i = 0; i < sourceDelays.Length; ++i)
            {
                sourceDelaysInSeconds[i] = sourceDelays[i].TotalSeconds;
            }
            using (Session.Utility.Lock())
            {
                Session.Impl.SetSequence(ChannelString, values, sourceDelaysInSeconds);
            }
        }

        /// <summary>Returns the maximum current limit for the specified voltage level. Refer to the SMU documentation for a complete shape of the
        /// SOAR curve.</summary>
        public double QueryCurrentLimitMax(double voltageLevel)
        {
            using (Session.Utility.Lock())
            {
                // The maximum depends on the voltage level passed in, so query again whenever the
                // level changes.
                return Session.Impl.QueryMaxCurrentLimit(ChannelString, voltageLevel);
            }
        }

        /// <summary>Returns the maximum voltage level for the specified current limit. Refer to the SMU documentation for a complete shape of the
        /// SOAR curve.</summary>
        public double QueryVoltageLevelMax(double currentLimit)
        {
            using (Session.Utility.Lock())
            {
                // The maximum depends on the current limit passed in, so query again whenever the
                // limit changes.
                return Session.Impl.QueryMaxVoltageLevel(ChannelString, currentLimit);
            }
        }

        /// <summary>Returns the minimum current limit for the specified voltage level. Refer to the SMU documentation for a complete shape of the
        /// SOAR curve.</summary>
        public double QueryCurrentLimitMin(double voltageLevel)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.QueryMinCurrentLimit(ChannelString, voltageLevel);
            }
        }

        /// <summary>This property sets the transient response to Normal, Fast, or Slow.</summary>
        public DCPowerSourceTransientResponse TransientResponse
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerSourceTransientResponse)Session.Properties.GetEnum(DCPowerPropertyId.TransientResponse, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.TransientResponse, ChannelString, (int)value);
                }
            }
        }

        public DCPowerOutputSourceOutput Output
        {
            get
            {
                return _output;
            }
        }
        public DCPowerOutputSourceCustomTransientResponse CustomTransientResponse
        {
            get
            {
                return _customTransientResponse;
            }
        }
        public DCPowerOutputSourceVoltage Voltage
        {
            get
            {
                return _voltage;
            }
        }
        public DCPowerOutputSourceCurrent Current
        {
            get
            {
                return _current;
            }
        }
        public DCPowerOutputSourcePulseVoltage PulseVoltage
        {
            get
            {
                return _pulseVoltage;
            }
        }
        public DCPowerOutputSourcePulseCurrent PulseCurrent
        {
            get
            {
                return _pulseCurrent;
            }
        }
        public DCPowerOutputSourceAdvancedSequencing AdvancedSequencing
        {
            get
            {
                return _advancedSequencing;
            }
        }
        /// <summary>For devices with selectable output capacitance, adjust this to match the capacitance of your DUT and cabling.</summary>
        public DCPowerSourceOutputCapacitance OutputCapacitance
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerSourceOutputCapacitance)Session.Properties.GetEnum(DCPowerPropertyId.OutputCapacitance, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.OutputCapacitance, ChannelString, (int)value);
                }
            }
        }

        /// <summary>Specifies the delay before the NI-DCPower instrument transitions the device output to the configured source settings.</summary>
        public PrecisionTimeSpan SourceDelay
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The session stores the delay as seconds in a double. For example, a stored
                    // 0.5 comes back as a 500 ms span.
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(DCPowerPropertyId.SourceDelay, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Only TotalSeconds is written, so the span is stored as a double number of
                    // seconds.
                    Session.Properties.SetDouble(DCPowerPropertyId.SourceDelay, ChannelString, value.TotalSeconds);
                }
            }
        }

        /// <summary>Specifies the time that the NI-DCPower instrument transitions the device output from PulseBiasVoltageLevel to
        /// PulseVoltageLevel if SourceMode = Pulse Voltage Sweep.
        /// In Pulse Current Sweep, it specifies the time that the NI-DCPower instrument transitions the device output from
        /// PulseBiasCurrentLevel to PulseCurrentLevel.</summary>
        public PrecisionTimeSpan PulseBiasDelay
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Stored as seconds, as SourceDelay is, and wrapped in a PrecisionTimeSpan on
                    // read.
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(DCPowerPropertyId.PulseBiasDelay, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.PulseBiasDelay, ChannelString, value.TotalSeconds);
                }
            }
        }

        /// <summary>For Pulse modes. Specifies for how long the NI-DCPower instrument maintains the device output at the configured
        /// Pulse level.</summary>
        public double PulseOnTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(DCPowerPropertyId.PulseOnTime, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.PulseOnTime, ChannelString, value);
                }
            }
        }

        /// <summary>For Pulse modes. Specifies for how long the NI-DCPower instrument maintains the device output at the configured bias
        /// level.</summary>
        public double PulseOffTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(DCPowerPropertyId.PulseOffTime, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.PulseOffTime, ChannelString, value);
                }
            }
        }

        /// <summary>Returns whether the OVP is enabled or not. NI-DCPower compares the value of this attribute to the present output voltage if the
        /// channel is enabled. Use "OvpLimit" to set the voltage limit.
        /// </summary>
        public bool OvpEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(DCPowerPropertyId.OvpEnabled, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(DCPowerPropertyId.OvpEnabled, ChannelString, value);
                }
            }
        }

        /// <summary> In volts. Specifies an overvoltage protection limit. If this attribute value is exceeded while the device output is enabled,
        /// the NI-DCPower instrument disables the output.
        /// NI-DCPower ignores this value if OvpEnabled is false.</summary>
        public double OvpLimit
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(DCPowerPropertyId.OvpLimit, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.OvpLimit, ChannelString, value);
                }
            }
        }
        /// <summary>
        /// Set the limit symmetry to Symmetric if you want the compliance limits to have the same
        /// absolute value.
        /// </summary>
        public DCPowerComplianceLimitSymmetry ComplianceLimitSymmetry
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerComplianceLimitSymmetry)Session.Properties.GetEnum(DCPowerPropertyId.ComplianceLimitSymmetry, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.ComplianceLimitSymmetry, ChannelString, (int)value);
                }
            }
        }
        
        /// <summary>Specifies the amount of time from the beginning of one step in a sequence to the beginning of the next step.</summary>
        public PrecisionTimeSpan SequenceStepDeltaTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Stored as seconds, as SourceDelay is. A stored 0.01 reads back as a 10 ms
                    // span.
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(DCPowerPropertyId.SequenceStepDeltaTime, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Written as seconds. It only has effect while SequenceStepDeltaTimeEnabled is
                    // true, per that property's summary.
                    Session.Properties.SetDouble(DCPowerPropertyId.SequenceStepDeltaTime, ChannelString, value.TotalSeconds);
                }
            }
        }
        /// <summary>Controls whether the time interval set by SequenceStepDeltaTime, from the beginning of one step to the beginning of the next step,
        /// is used.</summary>
        public bool SequenceStepDeltaTimeEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(DCPowerPropertyId.SequenceStepDeltaTimeEnabled, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(DCPowerPropertyId.SequenceStepDeltaTimeEnabled, ChannelString, value);
                }
            }
        }
    }

    /// <summary>Encapsulates a subset of the source functionality of the ZalvaRen instrument.</summary>
    sealed public class DCPowerOutputSourceAdvanced : DCPowerSubObject
    {
        /// <summary>
        /// Reads and writes the same property ids as DCPowerOutputSource, so settings made here and
        /// there alias one another for the same channel.
        /// </summary>
        internal DCPowerOutputSourceAdvanced(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }

        /// <summary>For devices with selectable output capacitance, adjust this to match the capacitance of your DUT and cabling.</summary>
        public DCPowerSourceOutputCapacitance OutputCapacitance
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerSourceOutputCapacitance)Session.Properties.GetEnum(DCPowerPropertyId.OutputCapacitance, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.OutputCapacitance, ChannelString, (int)value);
                }
            }
        }

        /// <summary>Specifies the delay before the NI-DCPower instrument transitions the device output to the configured source settings.</summary>
        public double SourceDelay
        {
            // The same SourceDelay property as DCPowerOutputSource.SourceDelay, but exposed as a
            // raw double of seconds rather than a PrecisionTimeSpan.
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(DCPowerPropertyId.SourceDelay, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.SourceDelay, ChannelString , value);
                }
            }
        }

        /// <summary>Returns whether the OVP is enabled or not. NI-DCPower compares the value of this attribute to the present output voltage if the
        /// channel is enabled. Use "OvpLimit" to set the voltage limit.</summary>
        public bool OvpEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(DCPowerPropertyId.OvpEnabled, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(DCPowerPropertyId.OvpEnabled, ChannelString, value);
                }
            }
        }

    }

    /// <summary>Encapsulates a subset of the advanced sequencing functionality of the ZalvaRen instrument.</summary>
    sealed public class DCPowerOutputSourceAdvancedSequencing : DCPowerSubObject
    {
        internal DCPowerOutputSourceAdvancedSequencing(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }

        /// <summary>Creates an advanced sequence so you can program multiple sequence steps to change as a group from one
        /// level to another.</summary>
        public void CreateAdvancedSequence(string sequenceName, DCPowerAdvancedSequenceProperty[] properties, bool setAsActiveSequence)
        {
            // Arguments are checked before the lock is taken. Null sequenceName or properties is
            // rejected here, but an empty properties array passes and gives a count of zero.
            DCPowerParameterCheck.ValidateNotNull(sequenceName, "sequenceName");
            DCPowerParameterCheck.ValidateNotNull(properties, "properties");
            // Each property enum becomes its integer id. The count passed alongside is always the
            // length of this array.
            var propertyIds = Array.ConvertAll(properties, (DCPowerAdvancedSequenceProperty i) => { return (int)i; });
            int propertyCount = propertyIds.Length;
            using (Session.Utility.Lock())
            {
                // This call receives no channel string, so this wrapper does not tie the sequence
                // to ChannelString.
                Session.Impl.CreateAdvancedSequence(sequenceName, propertyCount, propertyIds, setAsActiveSequence);
            }
        }

        /// <summary>Adds a new sequence step to the sequence being defined as a part of CreateAdvancedSequence.</summary>
        public void CreateAdvancedSequenceStep(bool setAsActiveStep)
        {
            using (Session.Utility.Lock())
            {
                // Also passes no channel string. The step is added to the sequence currently being
                // defined by CreateAdvancedSequence.
                Session.Impl.CreateAdvancedSequenceStep(setAsActiveStep);
            }
        }

        /// <summary>
        /// Adds a new sequence step to the sequence being defined as a part of CreateAdvancedSequence that is identical to the previous step.
        /// </summary>
        public void CreateAdvancedSequenceCommitStep(bool setAsActiveStep)
        {
            using (Session.Utility.Lock())
            {
                // Unlike the other sequence calls, the commit step is passed ChannelString.
                Session.Impl.CreateAdvancedSequenceCommitStep(ChannelString, setAsActiveStep);
            }
        }

        /// <summary>Removes the definition of a previously defined advanced sequence.</summary>
        public void DeleteAdvancedSequence(string sequenceName)
        {
            DCPowerParameterCheck.ValidateNotNull(sequenceName, "sequenceName");
            using (Session.Utility.Lock())
            {
                // Deletion is by sequence name only; no channel string is passed.
                Session.Impl.DeleteAdvancedSequence(sequenceName);
            }
        }

        public string ActiveAdvancedSequence
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(DCPowerPropertyId.ActiveAdvancedSequence, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetString(DCPowerPropertyId.ActiveAdvancedSequence, ChannelString, value);
                }
            }
        }
        public long ActiveAdvancedSequenceStep
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The step index is read and written as a 64-bit integer.
                    return Session.Properties.GetInt64(DCPowerPropertyId.ActiveAdvancedSequenceStep, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt64(DCPowerPropertyId.ActiveAdvancedSequenceStep, ChannelString , value);
                }
            }
        }
   }   
}
