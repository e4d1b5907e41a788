using System;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Typed name for the sample trigger source, built like the measurement complete destination:
    /// one shared instance per name, looked up case-insensitively.
    /// </summary>
    public sealed class DmmSampleTrigger
    {
        private static readonly DmmSampleTrigger _immediate
                        = new DmmSampleTrigger("Immediate", DmmSampleTriggerIdentifier.Immediate);
        private static readonly DmmSampleTrigger _external
                        = new DmmSampleTrigger("External", DmmSampleTriggerIdentifier.External);
        /// <summary>
        /// The name contains a space, so the text "SoftwareTrigger" does not parse; only "Software
        /// Trigger" in any case does.
        /// </summary>
        private static readonly DmmSampleTrigger _softwareTrigger
                        = new DmmSampleTrigger("Software Trigger", DmmSampleTriggerIdentifier.SoftwareTrigger);
        private static readonly DmmSampleTrigger _interval
                        = new DmmSampleTrigger("Interval", DmmSampleTriggerIdentifier.Interval);
        private static readonly DmmSampleTrigger _ttl0
                        = new DmmSampleTrigger("Ttl0", DmmSampleTriggerIdentifier.Ttl0);
        private static readonly DmmSampleTrigger _ttl1
                        = new DmmSampleTrigger("Ttl1", DmmSampleTriggerIdentifier.Ttl1);
        private static readonly DmmSampleTrigger _ttl2
                        = new DmmSampleTrigger("Ttl2", DmmSampleTriggerIdentifier.Ttl2);
        private static readonly DmmSampleTrigger _ttl3
                        = new DmmSampleTrigger("Ttl3", DmmSampleTriggerIdentifier.Ttl3);
        private static readonly DmmSampleTrigger _ttl4
                        = new DmmSampleTrigger("Ttl4", DmmSampleTriggerIdentifier.Ttl4);
        private static readonly DmmSampleTrigger _ttl5
                        = new DmmSampleTrigger("Ttl5", DmmSampleTriggerIdentifier.Ttl5);
        private static readonly DmmSampleTrigger _ttl6
                        = new DmmSampleTrigger("Ttl6", DmmSampleTriggerIdentifier.Ttl6);
        private static readonly DmmSampleTrigger _ttl7
                        = new DmmSampleTrigger("Ttl7", DmmSampleTriggerIdentifier.Ttl7);
        /// <summary>
        /// Also spelled with a space, "PXI Star", unlike its member name PxiStar.
        /// </summary>
        private static readonly DmmSampleTrigger _pxiStar
                        = new DmmSampleTrigger("PXI Star", DmmSampleTriggerIdentifier.PxiStar);
        private static readonly DmmSampleTrigger _lbrTrig1
                        = new DmmSampleTrigger("LbrTrig1", DmmSampleTriggerIdentifier.LbrTrig1);
        private static readonly DmmSampleTrigger _auxTrig1
                        = new DmmSampleTrigger("AuxTrig1", DmmSampleTriggerIdentifier.AuxTrig1);

        private string _source;
        private DmmSampleTriggerIdentifier _id;

        /// <summary>
        /// Parameterless form defaults to Immediate so no instance is left without a name or id.
        /// </summary>
        private DmmSampleTrigger()
            : this("Immediate", DmmSampleTriggerIdentifier.Immediate)
        { }

        private DmmSampleTrigger(string source, DmmSampleTriggerIdentifier id)
        {
            _source = source;
            _id = id;
        }

        /// <summary>
        /// Initiates an acquisition when you call Initiate; however, the device may wait for other
        /// triggers, such as start triggers or sample triggers, before it actually acquires samples.
        /// For PXI and PCI devices, the device automatically selects either software triggering or
        /// external digital edge triggering, depending on which is supported by the device.
        /// </summary>
        public static DmmSampleTrigger Immediate
        {
            get { return _immediate; }
        }

        /// <summary>
        /// Configures the device for external digital edge triggering. Use the
        /// ConfigureExternalTrigger method to specify the digital edge of an external digital-triggering source that
        /// causes the device to initiate a sample acquisition.
        /// </summary>
        public static DmmSampleTrigger External
        {
            get { return _external; }
        }

        /// <summary>
        /// You can initiate the device by specifying the SoftwareTrigger method as argument of ConfigureTrigger method.
        /// </summary>
        public static DmmSampleTrigger SoftwareTrigger
        {
            get { return _softwareTrigger; }
        }

        /// <summary>
        /// Configures the device for delayed triggering. The device starts a sample immediately after
        /// it detects the trigger event. If the device detects the trigger event before the completion of
        /// the DelayBetweenSamples value, an error is reported.
        /// </summary>
        public static DmmSampleTrigger Interval
        {
            get { return _interval; }
        }

        /// <summary>
        /// Configures the device for digital edge triggering using TTL trigger0.
        /// </summary>
        public static DmmSampleTrigger Ttl0
        {
            get { return _ttl0; }
        }

        /// <summary>
        /// Configures the device for digital edge triggering using TTL trigger1.
        /// </summary>
        public static DmmSampleTrigger Ttl1
        {
            get { return _ttl1; }
        }

        /// <summary>
        /// Configures the device for digital edge triggering using TTL trigger2.
        /// </summary>
        public static DmmSampleTrigger Ttl2
        {
            get { return _ttl2; }
        }

        /// <summary>
        /// Configures the device for digital edge triggering using TTL trigger3.
        /// </summary>
        public static DmmSampleTrigger Ttl3
        {
            get { return _ttl3; }
        }

        /// <summary>
        /// Configures the device for digital edge triggering using TTL trigger4.
        /// </summary>
        public static DmmSampleTrigger Ttl4
        {
            get { return _ttl4; }
        }

        /// <summary>
        /// Configures the device for digital edge triggering using TTL trigger5.
        /// </summary>
        public static DmmSampleTrigger Ttl5
        {
            get { return _ttl5; }
        }

        /// <summary>
        /// Configures the device for digital edge triggering using TTL trigger6.
        /// </summary>
        public static DmmSampleTrigger Ttl6
        {
            get { return _ttl6; }
        }

        /// <summary>
        /// Configures the device for digital edge triggering using TTL trigger7.
        /// </summary>
        public static DmmSampleTrigger Ttl7
        {
            get { return _ttl7; }
        }

        /// <summary>
        /// Configures the device for digital edge triggering using PXI star trigger.
        /// </summary>
        public static DmmSampleTrigger PxiStar
        {
            get { return _pxiStar; }
        }

        /// <summary>
        /// Configures the device for calibration using Local Bus Right.
        /// </summary>
        public static DmmSampleTrigger LbrTrig1
        {
            get { return _lbrTrig1; }
        }

        /// <summary>
        /// Configures the device for External triggering using AUX trigger.
        /// </summary>
        public static DmmSampleTrigger AuxTrig1
        {
            get { return _auxTrig1; }
        }

        /// <summary>
        /// No null check here; a null string ends in the not-supported exception instead of
        /// ArgumentNull.
        /// </summary>
        public static implicit operator DmmSampleTrigger(string source)
        {
            return FromStringInternal(source);
        }

        /// <summary>
        /// Returns the static object that matches the given sample trigger
        /// name, compared without regard to case.
        /// </summary>
        /// <param name="source">The trigger name (e.g. "Immediate").</param>
        public static DmmSampleTrigger FromString(string source)
        {
            // Null is reported as ArgumentNull; any other unmatched name throws not-supported.
            if (source == null)
                throw ExceptionBuilderBase.ArgumentNull("source");
            return FromStringInternal(source);
        }

        public override string ToString()
        {
            return Source;
        }

        /// <summary>
        /// Equal to another trigger or to a string of the same name ignoring case, so
        /// Interval.Equals("interval") is true.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            Type type = obj.GetType();
            if (typeof(string) == type)
                return String.Equals(Source, (string)obj, StringComparison.OrdinalIgnoreCase);
            return (typeof(DmmSampleTrigger) == type
                    && String.Equals(Source, ((DmmSampleTrigger)obj).Source, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Reference hash; consistent between trigger instances only because each name has one
        /// shared object, and not consistent with the string form that Equals accepts.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Each identifier maps to its shared instance; the default branch throws, so new
        /// identifiers must be listed here.
        /// </summary>
        internal static DmmSampleTrigger FromTriggerSourceIdentifier(DmmSampleTriggerIdentifier id)
        {
            switch (id)
            {
                case DmmSampleTriggerIdentifier.Immediate: return DmmSampleTrigger.Immediate;
                case DmmSampleTriggerIdentifier.External: return DmmSampleTrigger.External;
                case DmmSampleTriggerIdentifier.SoftwareTrigger: return DmmSampleTrigger.SoftwareTrigger;
                case DmmSampleTriggerIdentifier.Interval: return DmmSampleTrigger.Interval;
                case DmmSampleTriggerIdentifier.Ttl0: return DmmSampleTrigger.Ttl0;
                case DmmSampleTriggerIdentifier.Ttl1: return DmmSampleTrigger.Ttl1;
                case DmmSampleTriggerIdentifier.Ttl2: return DmmSampleTrigger.Ttl2;
                case DmmSampleTriggerIdentifier.Ttl3: return DmmSampleTrigger.Ttl3;
                case DmmSampleTriggerIdentifier.Ttl4: return DmmSampleTrigger.Ttl4;
                case DmmSampleTriggerIdentifier.Ttl5: return DmmSampleTrigger.Ttl5;
                case DmmSampleTriggerIdentifier.Ttl6: return DmmSampleTrigger.Ttl6;
                case DmmSampleTriggerIdentifier.Ttl7: return DmmSampleTrigger.Ttl7;
                case DmmSampleTriggerIdentifier.PxiStar: return DmmSampleTrigger.PxiStar;
                case DmmSampleTriggerIdentifier.LbrTrig1: return DmmSampleTrigger.LbrTrig1;
                case DmmSampleTriggerIdentifier.AuxTrig1: return DmmSampleTrigger.AuxTrig1;
                default: throw DmmExceptionBuilder.IviDriverValueNotSupportedException(id + " is not supported");
            }
        }

        /// <summary>
        /// Compares against the stored names, so "PXI Star" or "pxi star" match but "PxiStar" does
        /// not. New triggers must be added here too.
        /// </summary>
        private static DmmSampleTrigger FromStringInternal(string source)
        {
            if (String.Equals(source, DmmSampleTrigger.Immediate.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Immediate;
            if (String.Equals(source, DmmSampleTrigger.External.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.External;
            if (String.Equals(source, DmmSampleTrigger.SoftwareTrigger.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.SoftwareTrigger;
            if (String.Equals(source, DmmSampleTrigger.Interval.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Interval;
            if (String.Equals(source, DmmSampleTrigger.Ttl0.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Ttl0;
            if (String.Equals(source, DmmSampleTrigger.Ttl1.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Ttl1;
            if (String.Equals(source, DmmSampleTrigger.Ttl2.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Ttl2;
            if (String.Equals(source, DmmSampleTrigger.Ttl3.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Ttl3;
            if (String.Equals(source, DmmSampleTrigger.Ttl4.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Ttl4;
            if (String.Equals(source, DmmSampleTrigger.Ttl5.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Ttl5;
            if (String.Equals(source, DmmSampleTrigger.Ttl6.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Ttl6;
            if (String.Equals(source, DmmSampleTrigger.Ttl7.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.Ttl7;
            if (String.Equals(source, DmmSampleTrigger.PxiStar.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.PxiStar;
            if (String.Equals(source, DmmSampleTrigger.LbrTrig1.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.LbrTrig1;
            if (String.Equals(source, DmmSampleTrigger.AuxTrig1.Source, StringComparison.OrdinalIgnoreCase))
                return DmmSampleTrigger.AuxTrig1;

            throw DmmExceptionBuilder.IviDriverValueNotSupportedException(source + " is not supported");
        }

        internal DmmSampleTriggerIdentifier Id
        {
            get { return _id; }
        }

        internal string Source
        {
            get { return _source; }
        }
    }
}
