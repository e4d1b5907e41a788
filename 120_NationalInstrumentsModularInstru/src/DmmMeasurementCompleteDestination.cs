using System;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Typed name for where the Measurement Complete event is routed. Only the static instances
    /// below exist, so reference equality holds for values obtained through these members.
    /// </summary>
    public sealed class DmmMeasurementCompleteDestination
    {
        private static readonly DmmMeasurementCompleteDestination _None
                        = new DmmMeasurementCompleteDestination("None", DmmMeasurementCompleteDestinationIdentifier.None);
        private static readonly DmmMeasurementCompleteDestination _external
                        = new DmmMeasurementCompleteDestination("External", DmmMeasurementCompleteDestinationIdentifier.External);
        private static readonly DmmMeasurementCompleteDestination _ttl0
                        = new DmmMeasurementCompleteDestination("Ttl0", DmmMeasurementCompleteDestinationIdentifier.Ttl0);
        private static readonly DmmMeasurementCompleteDestination _ttl1
                        = new DmmMeasurementCompleteDestination("Ttl1", DmmMeasurementCompleteDestinationIdentifier.Ttl1);
        private static readonly DmmMeasurementCompleteDestination _ttl2
                        = new DmmMeasurementCompleteDestination("Ttl2", DmmMeasurementCompleteDestinationIdentifier.Ttl2);
        private static readonly DmmMeasurementCompleteDestination _ttl3
                        = new DmmMeasurementCompleteDestination("Ttl3", DmmMeasurementCompleteDestinationIdentifier.Ttl3);
        private static readonly DmmMeasurementCompleteDestination _ttl4
                        = new DmmMeasurementCompleteDestination("Ttl4", DmmMeasurementCompleteDestinationIdentifier.Ttl4);
        private static readonly DmmMeasurementCompleteDestination _ttl5
                        = new DmmMeasurementCompleteDestination("Ttl5", DmmMeasurementCompleteDestinationIdentifier.Ttl5);
        private static readonly DmmMeasurementCompleteDestination _ttl6
                        = new DmmMeasurementCompleteDestination("Ttl6", DmmMeasurementCompleteDestinationIdentifier.Ttl6);
        private static readonly DmmMeasurementCompleteDestination _ttl7
                        = new DmmMeasurementCompleteDestination("Ttl7", DmmMeasurementCompleteDestinationIdentifier.Ttl7);
        private static readonly DmmMeasurementCompleteDestination _LbrTrig0
                = new DmmMeasurementCompleteDestination("LbrTrig0", DmmMeasurementCompleteDestinationIdentifier.LbrTrig0);

        /// <summary>
        /// The display name used for case-insensitive lookup and returned by ToString.
        /// </summary>
        private string _source;
        private DmmMeasurementCompleteDestinationIdentifier _id;

        /// <summary>
        /// Parameterless form defaults to None so a bare construction never leaves the name or id
        /// unset.
        /// </summary>
        private DmmMeasurementCompleteDestination()
            : this("None", DmmMeasurementCompleteDestinationIdentifier.None)
        { }

        private DmmMeasurementCompleteDestination(string source, DmmMeasurementCompleteDestinationIdentifier id)
        {
            _source = source;
            _id = id;
        }

        /// <summary>
        /// Do not perform any routing (no destination).
        /// </summary>
        public static DmmMeasurementCompleteDestination None
        {
            get { return _None; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event from
        /// the Aux I/O connector on the front panel of the device.
        /// </summary>
        public static DmmMeasurementCompleteDestination External
        {
            get { return _external; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event on the
        /// TTL Trigger 0 line.
        /// </summary>
        public static DmmMeasurementCompleteDestination Ttl0
        {
            get { return _ttl0; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event on the
        /// TTL Trigger 1 line.
        /// </summary>
        public static DmmMeasurementCompleteDestination Ttl1
        {
            get { return _ttl1; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event on the
        /// TTL Trigger 2 line.
        /// </summary>
        public static DmmMeasurementCompleteDestination Ttl2
        {
            get { return _ttl2; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event on the
        /// TTL Trigger 3 line.
        /// </summary>
        public static DmmMeasurementCompleteDestination Ttl3
        {
            get { return _ttl3; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event on the
        /// TTL Trigger 4 line.
        /// </summary>
        public static DmmMeasurementCompleteDestination Ttl4
        {
            get { return _ttl4; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event on the
        /// TTL Trigger 5 line.
        /// </summary>
        public static DmmMeasurementCompleteDestination Ttl5
        {
            get { return _ttl5; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event on the
        /// TTL Trigger 6 line.
        /// </summary>
        public static DmmMeasurementCompleteDestination Ttl6
        {
            get { return _ttl6; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event on the
        /// TTL Trigger 7 line.
        /// </summary>
        public static DmmMeasurementCompleteDestination Ttl7
        {
            get { return _ttl7; }
        }

        /// <summary>
        /// It is a source of the Measurement Complete event. The device asserts the event on the
        /// Local Bus Right Trigger 0 line. Refer to the device specifications for more information.
        /// </summary>
        public static DmmMeasurementCompleteDestination LbrTrig0
        {
            get { return _LbrTrig0; }
        }

        /// <summary>
        /// Unlike FromString, this conversion has no null check, so a null string falls through
        /// every comparison and ends in the not-supported exception rather than ArgumentNull.
        /// </summary>
        public static implicit operator DmmMeasurementCompleteDestination(string source)
        {
            return FromStringInternal(source);
        }

        /// <summary>
        /// Returns the static object that matches the given measurement complete
        /// destination name, compared without regard to case.
        /// </summary>
        /// <param name="source">The destination name (e.g. "External").</param>
        public static DmmMeasurementCompleteDestination FromString(string source)
        {
            // Null is rejected here with ArgumentNull; an unknown name throws the not-supported
            // exception from FromStringInternal instead.
            if (source == null)
                throw ExceptionBuilderBase.ArgumentNull("source");
            return FromStringInternal(source);
        }

        public override string ToString()
        {
            return _source;
        }

        /// <summary>
        /// Matches both another destination and a plain string by name, ignoring case, so
        /// Ttl0.Equals("TTL0") is true.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            Type type = obj.GetType();
            if (typeof(string) == type)
                return String.Equals(Source, (string)obj, StringComparison.OrdinalIgnoreCase);
            // Exact type comparison rather than "is"; the class is sealed, so the two agree.
            return (typeof(DmmMeasurementCompleteDestination) == type
                    && String.Equals(Source, ((DmmMeasurementCompleteDestination)obj).Source, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Keeps the reference-based hash. Because each name has one shared instance, equal
        /// destinations still hash alike, but a string that compares equal will not hash like the
        /// destination it matches.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Maps an identifier back to its shared instance. Any identifier not listed falls out of
        /// the switch and throws, so a new identifier value needs a case here as well.
        /// </summary>
        internal static DmmMeasurementCompleteDestination FromMeasurementCompleteDestinationIdentifier(DmmMeasurementCompleteDestinationIdentifier id)
        {
            switch (id)
            {
                case DmmMeasurementCompleteDestinationIdentifier.None: return DmmMeasurementCompleteDestination.None;
                case DmmMeasurementCompleteDestinationIdentifier.External: return DmmMeasurementCompleteDestination.External;
                case DmmMeasurementCompleteDestinationIdentifier.Ttl0: return DmmMeasurementCompleteDestination.Ttl0;
                case DmmMeasurementCompleteDestinationIdentifier.Ttl1: return DmmMeasurementCompleteDestination.Ttl1;
                case DmmMeasurementCompleteDestinationIdentifier.Ttl2: return DmmMeasurementCompleteDestination.Ttl2;
                case DmmMeasurementCompleteDestinationIdentifier.Ttl3: return DmmMeasurementCompleteDestination.Ttl3;
                case DmmMeasurementCompleteDestinationIdentifier.Ttl4: return DmmMeasurementCompleteDestination.Ttl4;
                case DmmMeasurementCompleteDestinationIdentifier.Ttl5: return DmmMeasurementCompleteDestination.Ttl5;
                case DmmMeasurementCompleteDestinationIdentifier.Ttl6: return DmmMeasurementCompleteDestination.Ttl6;
                case DmmMeasurementCompleteDestinationIdentifier.Ttl7: return DmmMeasurementCompleteDestination.Ttl7;
                case DmmMeasurementCompleteDestinationIdentifier.LbrTrig0: return DmmMeasurementCompleteDestination.LbrTrig0;
            }

            throw DmmExceptionBuilder.IviDriverValueNotSupportedException(id + " is not supported.");
        }

        /// <summary>
        /// Linear case-insensitive search over every known name; the order does not matter because
        /// the names are distinct. A new destination must be added here too or its name will be
        /// rejected.
        /// </summary>
        private static DmmMeasurementCompleteDestination FromStringInternal(string source)
        {
            if (String.Equals(source, DmmMeasurementCompleteDestination.None.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.None;
            if (String.Equals(source, DmmMeasurementCompleteDestination.External.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.External;
            if (String.Equals(source, DmmMeasurementCompleteDestination.Ttl0.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.Ttl0;
            if (String.Equals(source, DmmMeasurementCompleteDestination.Ttl1.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.Ttl1;
            if (String.Equals(source, DmmMeasurementCompleteDestination.Ttl2.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.Ttl2;
            if (String.Equals(source, DmmMeasurementCompleteDestination.Ttl3.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.Ttl3;
            if (String.Equals(source, DmmMeasurementCompleteDestination.Ttl4.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.Ttl4;
            if (String.Equals(source, DmmMeasurementCompleteDestination.Ttl5.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.Ttl5;
            if (String.Equals(source, DmmMeasurementCompleteDestination.Ttl6.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.Ttl6;
            if (String.Equals(source, DmmMeasurementCompleteDestination.Ttl7.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.Ttl7;
            if (String.Equals(source, DmmMeasurementCompleteDestination.LbrTrig0.Source, StringComparison.OrdinalIgnoreCase))
                return DmmMeasurementCompleteDestination.LbrTrig0;

            // Reached for any unknown name, including the empty string and, through the implicit
            // conversion, null.
            throw DmmExceptionBuilder.IviDriverValueNotSupportedException(source + " is not supported.");
        }

        internal DmmMeasurementCompleteDestinationIdentifier Id
        {
            get { return _id; }
        }

        internal string Source
        {
            get { return _source; }
        }
    }
}
