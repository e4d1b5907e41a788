/*
 * Wraps a clock-output source token in a small immutable class, with shared named instances for
 * the fixed tokens and FromString for any other text. Equality through ==, !=, both Equals
 * overloads and GetHashCode treats two values as the same when their tokens match under ordinal
 * case-insensitive rules or are both null. So FromString("val_clk_out") equals ClockOut, although
 * it is a separate object. The implicit conversions let callers pass a plain string where this
 * type is expected and read the token back as a string.
 */
using System;
using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    public sealed class ScopeOutputClockSource
    {
        public static ScopeOutputClockSource Aux0ClkOut
        {
            get { return _aux0ClkOut; }
        }

        /// <summary>
        /// Static initializers run before any getter can read them, so each property returns this
        /// one shared instance on every call.
        /// </summary>
        private static readonly ScopeOutputClockSource _aux0ClkOut = new ScopeOutputClockSource("VAL_AUX_0_CLK_OUT");

        public static ScopeOutputClockSource ClockOut
        {
            get { return _clkOut; }
        }

        private static readonly ScopeOutputClockSource _clkOut = new ScopeOutputClockSource("VAL_CLK_OUT");

        public static ScopeOutputClockSource NoSource
        {
            get { return _noSource; }
        }

        /// <summary>
        /// NoSource holds an ordinary token; a value whose token is null does not equal it.
        /// </summary>
        private static readonly ScopeOutputClockSource _noSource = new ScopeOutputClockSource("VAL_NO_SOURCE");

        public static ScopeOutputClockSource Pfi0
        {
            get { return _pfi0; }
        }

        private static readonly ScopeOutputClockSource _pfi0 = new ScopeOutputClockSource("VAL_PFI_0");

        public static ScopeOutputClockSource Pfi1
        {
            get { return _pfi1; }
        }

        private static readonly ScopeOutputClockSource _pfi1 = new ScopeOutputClockSource("VAL_PFI_1");

        public static ScopeOutputClockSource Pfi2
        {
            get { return _pfi2; }
        }

        private static readonly ScopeOutputClockSource _pfi2 = new ScopeOutputClockSource("VAL_PFI_2");

        public static ScopeOutputClockSource Rtsi0
        {
            get { return _rtsi0; }
        }

        private static readonly ScopeOutputClockSource _rtsi0 = new ScopeOutputClockSource("VAL_RTSI_0");

        public static ScopeOutputClockSource Rtsi1
        {
            get { return _rtsi1; }
        }

        private static readonly ScopeOutputClockSource _rtsi1 = new ScopeOutputClockSource("VAL_RTSI_1");

        public static ScopeOutputClockSource Rtsi2
        {
            get { return _rtsi2; }
        }

        private static readonly ScopeOutputClockSource _rtsi2 = new ScopeOutputClockSource("VAL_RTSI_2");

        public static ScopeOutputClockSource Rtsi3
        {
            get { return _rtsi3; }
        }

        private static readonly ScopeOutputClockSource _rtsi3 = new ScopeOutputClockSource("VAL_RTSI_3");

        public static ScopeOutputClockSource Rtsi4
        {
            get { return _rtsi4; }
        }

        private static readonly ScopeOutputClockSource _rtsi4 = new ScopeOutputClockSource("VAL_RTSI_4");

        public static ScopeOutputClockSource Rtsi5
        {
            get { return _rtsi5; }
        }

        private static readonly ScopeOutputClockSource _rtsi5 = new ScopeOutputClockSource("VAL_RTSI_5");

        public static ScopeOutputClockSource Rtsi6
        {
            get { return _rtsi6; }
        }

        private static readonly ScopeOutputClockSource _rtsi6 = new ScopeOutputClockSource("VAL_RTSI_6");

        public static ScopeOutputClockSource Rtsi7
        {
            get { return _rtsi7; }
        }

        private static readonly ScopeOutputClockSource _rtsi7 = new ScopeOutputClockSource("VAL_RTSI_7");

        public static ScopeOutputClockSource RtsiClock
        {
            get { return _rtsiClock; }
        }

        private static readonly ScopeOutputClockSource _rtsiClock = new ScopeOutputClockSource("VAL_RTSI_CLOCK");

        /// <summary>
        /// The only state, set once by the private constructor; it is null when FromString or the
        /// string conversion gets null.
        /// </summary>
        private readonly string _source;

        private ScopeOutputClockSource(string source)
        {
            _source = source;
        }

        /// <summary>
        /// Always builds a new object and does not check the text against the named tokens, so
        /// compare results with == or Equals, not by reference.
        /// </summary>
        public static ScopeOutputClockSource FromString(string source)
        {
            return new ScopeOutputClockSource(source);
        }

        /// <summary>
        /// The object casts keep these null and identity checks from re-entering this operator. The
        /// same reference, including two nulls, is equal; one null reference is never equal, even
        /// to an instance with a null token.
        /// </summary>
        public static bool operator ==(ScopeOutputClockSource source1, ScopeOutputClockSource source2)
        {
            if ((object)source1 == (object)source2)
            {
                return true;
            }

            if ((object)source1 == null || (object)source2 == null)
            {
                return false;
            }

            if (source1._source == null && source2._source == null)
            {
                return true;
            }

            return source1._source != null && source1._source.Equals(source2._source, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(ScopeOutputClockSource source1, ScopeOutputClockSource source2)
        {
            return !(source1 == source2);
        }

        public static implicit operator string(ScopeOutputClockSource source)
        {
            if (source != null)
                return source._source;

            return null;
        }

        /// <summary>
        /// A null string gives an instance holding a null token, not a null reference.
        /// </summary>
        public static implicit operator ScopeOutputClockSource(string source)
        {
            return FromString(source);
        }

        /// <summary>
        /// The as cast turns any other type, a plain string included, into null, so the typed
        /// Equals below returns false for it.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            var source = obj as ScopeOutputClockSource;
            return Equals(source);
        }
        
        public bool Equals(ScopeOutputClockSource source)
        {
            if (source == null)
            {
                return false;
            }

            if (_source == null && source._source == null)
            {
                return true;
            }

            return source._source != null && source._source.Equals(_source, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Hashes with the same comparer used for equality, so ClockOut and
        /// FromString("val_clk_out") hash alike; a null token gives 0, matching the rule that two
        /// null tokens are equal.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            if (this._source != null) 
                return StringComparer.OrdinalIgnoreCase.GetHashCode(this._source);

            return 0;
        }

        [SecuritySafeCritical]
        public override string ToString()
        {
            return _source;
        }
    }
}
