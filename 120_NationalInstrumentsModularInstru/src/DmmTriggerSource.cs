/*
 * Gives the DMM's trigger sources as a fixed set of shared instances, each pairing the name the
 * driver uses for that source with a matching DmmTriggerSourceIdentifier value. The fourteen
 * static fields at the end are created when the type is first used, and the public static
 * properties simply return them. Callers can get an instance by name through FromString or an
 * implicit string conversion, or by identifier through FromTriggerSourceIdentifier. Every one of
 * these paths hands back one of the shared instances, or throws if nothing matches. Equality
 * compares names without regard to case and accepts either a DmmTriggerSource or a plain string.
 */
using System;
using System.Security;
using NationalInstruments.Restricted;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Represents one instance of the Trigger subsystem.
    /// </summary>
    public sealed class DmmTriggerSource
    {
        /// <summary>
        /// Name of the trigger source as the driver spells it, for example "Software Trigger" with
        /// its space. It is used for string matching, equality and ToString.
        /// </summary>
        private string _source;
        /// <summary>
        /// Identifier paired with the name. Internal code reads it through Id, and
        /// FromTriggerSourceIdentifier maps it back to an instance.
        /// </summary>
        private DmmTriggerSourceIdentifier _id;

        /// <summary>
        /// Chains to the two-argument constructor with the same name and identifier that the shared
        /// Immediate instance uses.
        /// </summary>
        private DmmTriggerSource() : this("Immediate", DmmTriggerSourceIdentifier.Immediate)
        {
        }

        /// <summary>
        /// Both constructors are private, so outside code cannot create new trigger sources. Every
        /// public instance is one of the static fields below.
        /// </summary>
        private DmmTriggerSource(string source, DmmTriggerSourceIdentifier id)
        {
            _source = source;
            _id = id;
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Immediate."</summary>
        public static DmmTriggerSource Immediate
        {
            get { return _immediate; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "External."</summary>
        public static DmmTriggerSource External
        {
            get { return _external; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Software Trigger."</summary>
        public static DmmTriggerSource SoftwareTrigger
        {
            get { return _softwareTrigger; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Ttl0."</summary>
        public static DmmTriggerSource Ttl0
        {
            get { return _ttl0; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Ttl1."</summary>
        public static DmmTriggerSource Ttl1
        {
            get { return _ttl1; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Ttl2."</summary>
        public static DmmTriggerSource Ttl2
        {
            get { return _ttl2; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Ttl3."</summary>
        public static DmmTriggerSource Ttl3
        {
            get { return _ttl3; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Ttl4."</summary>
        public static DmmTriggerSource Ttl4
        {
            get { return _ttl4; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Ttl5."</summary>
        public static DmmTriggerSource Ttl5
        {
            get { return _ttl5; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Ttl6."</summary>
        public static DmmTriggerSource Ttl6
        {
            get { return _ttl6; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "Ttl7."</summary>
        public static DmmTriggerSource Ttl7
        {
            get { return _ttl7; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "PXI Star."</summary>
        public static DmmTriggerSource PxiStar
        {
            get { return _pxiStar; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "LbrTrig1."</summary>
        public static DmmTriggerSource LbrTrig1
        {
            get { return _lbrTrig1; }
        }

        /// <summary>A DmmTriggerSource initialized with a source of "AuxTrig1."</summary>
        public static DmmTriggerSource AuxTrig1
        {
            get { return _auxTrig1; }
        }

        /// <summary>
        /// Lets internal driver code pass the source on as an enum value instead of a string.
        /// </summary>
        internal DmmTriggerSourceIdentifier Id
        {
            get { return _id; }
        }

        internal string Source
        {
            get { return _source; }
        }
        #region Convert to/from DmmTriggerSource and to/from string

        /// <summary>Initializes a DmmTriggerSource instance using an IVI-COM trigger source string.</summary>
        /// <param name="source">The IVI-COM name of the desired trigger source.</param>
        public static implicit operator DmmTriggerSource(string source)
        {
            // Converts without the null check that FromString does. A null string matches none of
            // the names, so it ends in the value-not-supported exception rather than an
            // argument-null exception.
            return FromStringInternal(source);
        }

        /// <summary>Initializes a DmmTriggerSource instance using an IVI-COM trigger source string.</summary>
        /// <param name="source">The IVI-COM name of the desired trigger source.</param>
        public static DmmTriggerSource FromString(string source)
        {
            // Rejects null up front, so a missing argument is reported as an argument-null error
            // instead of an unsupported value.
            if (source == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("source");
            }

            // Matching ignores case, so "ttl3" and "TTL3" both return the shared Ttl3 instance.
            return FromStringInternal(source);
        }

        /// <summary>Returns the IVI-COM name of the DmmTriggerSource</summary>
        public override string ToString()
        {
            // Returns the stored name as it was declared, not the caller's spelling.
            // FromString("pxi star").ToString() gives "PXI Star".
            return Source;
        }
        #endregion

        #region loose equals

        /// <summary>Compares the DmmTriggerSource instance with an object to see if they can be considered as equivalent resources.</summary>
        /// <param name="obj">The object to compare with the DmmTriggerSource instance.</param>
        public override bool Equals(object obj)
        {
            // A null argument is never equal to an instance.
            if (obj == null)
            {
                return false;
            }

            Type type = obj.GetType();

            // Allows direct comparison with a raw name, so Ttl0.Equals("TTL0") is true under the
            // case-insensitive ordinal comparison.
            if (typeof(string) == type)
            {
                return string.Equals(Source, (string)obj, StringComparison.OrdinalIgnoreCase);
            }

            // The exact type check is enough because the class is sealed. Any other type, such as
            // the identifier enum, compares as not equal even when it names the same source.
            return typeof(DmmTriggerSource) == type && string.Equals(Source, ((DmmTriggerSource)obj).Source, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Returns the hash code for the DmmTriggerSource instance.</summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Maps the internal enum back to its shared instance, the reverse of the Id property. It
        /// is a switch over the identifier rather than a name comparison.
        /// </summary>
        internal static DmmTriggerSource FromTriggerSourceIdentifier(DmmTriggerSourceIdentifier id)
        {
            switch (id)
            {
                case DmmTriggerSourceIdentifier.Immediate:
                    return Immediate;
                case DmmTriggerSourceIdentifier.External:
                    return External;
                case DmmTriggerSourceIdentifier.SoftwareTrigger:
                    return SoftwareTrigger;
                case DmmTriggerSourceIdentifier.Ttl0:
                    return Ttl0;
                case DmmTriggerSourceIdentifier.Ttl1:
                    return Ttl1;
                case DmmTriggerSourceIdentifier.Ttl2:
                    return Ttl2;
                case DmmTriggerSourceIdentifier.Ttl3:
                    return Ttl3;
                case DmmTriggerSourceIdentifier.Ttl4:
                    return Ttl4;
                case DmmTriggerSourceIdentifier.Ttl5:
                    return Ttl5;
                case DmmTriggerSourceIdentifier.Ttl6:
                    return Ttl6;
                case DmmTriggerSourceIdentifier.Ttl7:
                    return Ttl7;
                case DmmTriggerSourceIdentifier.PxiStar:
                    return PxiStar;
                case DmmTriggerSourceIdentifier.LbrTrig1:
                    return LbrTrig1;
                case DmmTriggerSourceIdentifier.AuxTrig1:
                    return AuxTrig1;
                default:
                    // Any identifier without a case here, including an undefined integer cast to
                    // the enum, fails with the enum's own text in the message.
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(id.ToString() + " is not supported.");
            }
        }

        /// <summary>
        /// Checks the names one by one in the same order as the fields below and returns the first
        /// case-insensitive match. Because the names differ from one another, at most one can
        /// match.
        /// </summary>
        private static DmmTriggerSource FromStringInternal(string source)
        {
            // Compares against the Source property of each shared instance. The accepted spellings
            // therefore come only from the field declarations, and renaming a field's string
            // changes what is accepted.
            if (string.Equals(source, Immediate.Source, StringComparison.OrdinalIgnoreCase))
            {
                return Immediate;
            }
            else if (string.Equals(source, External.Source, StringComparison.OrdinalIgnoreCase))
            {
                return External;
            }
            else if (string.Equals(source, SoftwareTrigger.Source, StringComparison.OrdinalIgnoreCase))
            {
                return SoftwareTrigger;
            }
            else if (string.Equals(source, Ttl0.Source, StringComparison.OrdinalIgnoreCase))
            {
                return Ttl0;
            }
            else if (string.Equals(source, Ttl1.Source, StringComparison.OrdinalIgnoreCase))
            {
                return Ttl1;
            }
            else if (string.Equals(source, Ttl2.Source, StringComparison.OrdinalIgnoreCase))
            {
                return Ttl2;
            }
            else if (string.Equals(source, Ttl3.Source, StringComparison.OrdinalIgnoreCase))
            {
                return Ttl3;
            }
            else if (string.Equals(source, Ttl4.Source, StringComparison.OrdinalIgnoreCase))
            {
                return Ttl4;
            }
            else if (string.Equals(source, Ttl5.Source, StringComparison.OrdinalIgnoreCase))
            {
                return Ttl5;
            }
            else if (string.Equals(source, Ttl6.Source, StringComparison.OrdinalIgnoreCase))
            {
                return Ttl6;
            }
            else if (string.Equals(source, Ttl7.Source, StringComparison.OrdinalIgnoreCase))
            {
                return Ttl7;
            }
            else if (string.Equals(source, PxiStar.Source, StringComparison.OrdinalIgnoreCase))
            {
                return PxiStar;
            }
            else if (string.Equals(source, LbrTrig1.Source, StringComparison.OrdinalIgnoreCase))
            {
                return LbrTrig1;
            }
            else if (string.Equals(source, AuxTrig1.Source, StringComparison.OrdinalIgnoreCase))
            {
                return AuxTrig1;
            }
            else
            {
                // Reached for an empty string, an unknown name or null. The caller's text is
                // placed in the message, and with null only " is not supported." remains.
                throw DmmExceptionBuilder.IviDriverValueNotSupportedException(source + " is not supported.");
            }
        }

        /// <summary>
        /// Static readonly fields are set up when the type is first used, so every property and
        /// conversion above sees fully built instances.
        /// </summary>
        private static readonly DmmTriggerSource _immediate = new DmmTriggerSource("Immediate", DmmTriggerSourceIdentifier.Immediate);
        private static readonly DmmTriggerSource _external = new DmmTriggerSource("External", DmmTriggerSourceIdentifier.External);
        private static readonly DmmTriggerSource _softwareTrigger = new DmmTriggerSource("Software Trigger", DmmTriggerSourceIdentifier.SoftwareTrigger);
        private static readonly DmmTriggerSource _ttl0 = new DmmTriggerSource("Ttl0", DmmTriggerSourceIdentifier.Ttl0);
        private static readonly DmmTriggerSource _ttl1 = new DmmTriggerSource("Ttl1", DmmTriggerSourceIdentifier.Ttl1);
        private static readonly DmmTriggerSource _ttl2 = new DmmTriggerSource("Ttl2", DmmTriggerSourceIdentifier.Ttl2);
        private static readonly DmmTriggerSource _ttl3 = new DmmTriggerSource("Ttl3", DmmTriggerSourceIdentifier.Ttl3);
        private static readonly DmmTriggerSource _ttl4 = new DmmTriggerSource("Ttl4", DmmTriggerSourceIdentifier.Ttl4);
        private static readonly DmmTriggerSource _ttl5 = new DmmTriggerSource("Ttl5", DmmTriggerSourceIdentifier.Ttl5);
        private static readonly DmmTriggerSource _ttl6 = new DmmTriggerSource("Ttl6", DmmTriggerSourceIdentifier.Ttl6);
        private static readonly DmmTriggerSource _ttl7 = new DmmTriggerSource("Ttl7", DmmTriggerSourceIdentifier.Ttl7);
        /// <summary>
        /// The name has a space and upper-case letters, so string lookups must use this exact
        /// wording apart from case. "PxiStar" without the space is rejected.
        /// </summary>
        private static readonly DmmTriggerSource _pxiStar = new DmmTriggerSource("PXI Star", DmmTriggerSourceIdentifier.PxiStar);
        private static readonly DmmTriggerSource _lbrTrig1 = new DmmTriggerSource("LbrTrig1", DmmTriggerSourceIdentifier.LbrTrig1);
        private static readonly DmmTriggerSource _auxTrig1 = new DmmTriggerSource("AuxTrig1", DmmTriggerSourceIdentifier.AuxTrig1);
    }
}
