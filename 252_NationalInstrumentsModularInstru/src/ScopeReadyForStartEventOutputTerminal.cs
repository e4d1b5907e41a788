/*
 * Models the output terminal choice for the ready-for-start event as a sealed, immutable wrapper
 * around one string token. Callers get shared named instances from the static properties, or any
 * token through FromString and the implicit string conversion. All instances are compared by
 * token, ignoring case, with null tokens equal only to each other. Because == and Equals never
 * rely on reference identity alone, a token read from a string compares equal to the matching
 * named property. GetHashCode keeps that equality valid in hashed collections.
 */
using System;
using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    public sealed class ScopeReadyForStartEventOutputTerminal
    {
        public static ScopeReadyForStartEventOutputTerminal Aux0Pfi0
        {
            get { return _aux0Pfi0; }
        }

        /// <summary>
        /// Held in static readonly fields, so the named instances cannot be replaced; every read of
        /// Aux0Pfi0 yields this same object.
        /// </summary>
        private static readonly ScopeReadyForStartEventOutputTerminal _aux0Pfi0 = new ScopeReadyForStartEventOutputTerminal("VAL_AUX_0_PFI_0");

        public static ScopeReadyForStartEventOutputTerminal Aux0Pfi1
        {
            get { return _aux0Pfi1; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _aux0Pfi1 = new ScopeReadyForStartEventOutputTerminal("VAL_AUX_0_PFI_1");

        public static ScopeReadyForStartEventOutputTerminal Aux0Pfi2
        {
            get { return _aux0Pfi2; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _aux0Pfi2 = new ScopeReadyForStartEventOutputTerminal("VAL_AUX_0_PFI_2");

        public static ScopeReadyForStartEventOutputTerminal Aux0Pfi3
        {
            get { return _aux0Pfi3; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _aux0Pfi3 = new ScopeReadyForStartEventOutputTerminal("VAL_AUX_0_PFI_3");

        public static ScopeReadyForStartEventOutputTerminal Aux0Pfi4
        {
            get { return _aux0Pfi4; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _aux0Pfi4 = new ScopeReadyForStartEventOutputTerminal("VAL_AUX_0_PFI_4");

        public static ScopeReadyForStartEventOutputTerminal Aux0Pfi5
        {
            get { return _aux0Pfi5; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _aux0Pfi5 = new ScopeReadyForStartEventOutputTerminal("VAL_AUX_0_PFI_5");

        public static ScopeReadyForStartEventOutputTerminal Aux0Pfi6
        {
            get { return _aux0Pfi6; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _aux0Pfi6 = new ScopeReadyForStartEventOutputTerminal("VAL_AUX_0_PFI_6");

        public static ScopeReadyForStartEventOutputTerminal Aux0Pfi7
        {
            get { return _aux0Pfi7; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _aux0Pfi7 = new ScopeReadyForStartEventOutputTerminal("VAL_AUX_0_PFI_7");

        public static ScopeReadyForStartEventOutputTerminal ClockOut
        {
            get { return _clkOut; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _clkOut = new ScopeReadyForStartEventOutputTerminal("VAL_CLK_OUT");

        public static ScopeReadyForStartEventOutputTerminal NoSource
        {
            get { return _noSource; }
        }

        /// <summary>
        /// NoSource is compared only by its text; FromString("val_no_source") equals it, while an
        /// empty or null token does not.
        /// </summary>
        private static readonly ScopeReadyForStartEventOutputTerminal _noSource = new ScopeReadyForStartEventOutputTerminal("VAL_NO_SOURCE");

        public static ScopeReadyForStartEventOutputTerminal Pfi0
        {
            get { return _pfi0; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _pfi0 = new ScopeReadyForStartEventOutputTerminal("VAL_PFI_0");

        public static ScopeReadyForStartEventOutputTerminal Pfi1
        {
            get { return _pfi1; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _pfi1 = new ScopeReadyForStartEventOutputTerminal("VAL_PFI_1");

        public static ScopeReadyForStartEventOutputTerminal Pfi2
        {
            get { return _pfi2; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _pfi2 = new ScopeReadyForStartEventOutputTerminal("VAL_PFI_2");

        public static ScopeReadyForStartEventOutputTerminal PxiStar
        {
            get { return _pxiStar; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _pxiStar = new ScopeReadyForStartEventOutputTerminal("VAL_PXI_STAR");

        public static ScopeReadyForStartEventOutputTerminal Rtsi0
        {
            get { return _rtsi0; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _rtsi0 = new ScopeReadyForStartEventOutputTerminal("VAL_RTSI_0");

        public static ScopeReadyForStartEventOutputTerminal Rtsi1
        {
            get { return _rtsi1; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _rtsi1 = new ScopeReadyForStartEventOutputTerminal("VAL_RTSI_1");

        public static ScopeReadyForStartEventOutputTerminal Rtsi2
        {
            get { return _rtsi2; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _rtsi2 = new ScopeReadyForStartEventOutputTerminal("VAL_RTSI_2");

        public static ScopeReadyForStartEventOutputTerminal Rtsi3
        {
            get { return _rtsi3; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _rtsi3 = new ScopeReadyForStartEventOutputTerminal("VAL_RTSI_3");

        public static ScopeReadyForStartEventOutputTerminal Rtsi4
        {
            get { return _rtsi4; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _rtsi4 = new ScopeReadyForStartEventOutputTerminal("VAL_RTSI_4");

        public static ScopeReadyForStartEventOutputTerminal Rtsi5
        {
            get { return _rtsi5; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _rtsi5 = new ScopeReadyForStartEventOutputTerminal("VAL_RTSI_5");

        public static ScopeReadyForStartEventOutputTerminal Rtsi6
        {
            get { return _rtsi6; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _rtsi6 = new ScopeReadyForStartEventOutputTerminal("VAL_RTSI_6");

        public static ScopeReadyForStartEventOutputTerminal Rtsi7
        {
            get { return _rtsi7; }
        }

        private static readonly ScopeReadyForStartEventOutputTerminal _rtsi7 = new ScopeReadyForStartEventOutputTerminal("VAL_RTSI_7");

        /// <summary>
        /// The single piece of state behind every comparison, conversion and hash; it may be null
        /// and never changes after construction.
        /// </summary>
        private readonly string _source;

        private ScopeReadyForStartEventOutputTerminal(string source)
        {
            _source = source;
        }

        /// <summary>
        /// Wraps the text as given, without trimming, case folding or lookup, so the stored token
        /// keeps the caller's casing and spacing.
        /// </summary>
        public static ScopeReadyForStartEventOutputTerminal FromString(string source)
        {
            return new ScopeReadyForStartEventOutputTerminal(source);
        }

        public static bool operator ==(ScopeReadyForStartEventOutputTerminal source1, ScopeReadyForStartEventOutputTerminal source2)
        {
            if ((object)source1 == (object)source2)
            {
                return true;
            }

            // Past the reference check, a null here means exactly one side is null, so the result
            // is false; the object casts keep these checks off the overloaded operator.
            if ((object)source1 == null || (object)source2 == null)
            {
                return false;
            }

            // Null tokens on both sides count as equal; without this branch the next line would
            // return false for them.
            if (source1._source == null && source2._source == null)
            {
                return true;
            }

            // Worked case: Pfi2 == FromString("VAL_PFI_2 ") returns false here, because ordinal
            // comparison ignores case but not the trailing space.
            return source1._source != null && source1._source.Equals(source2._source, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Negates == so that every case above, including the null ones, flips consistently.
        /// </summary>
        public static bool operator !=(ScopeReadyForStartEventOutputTerminal source1, ScopeReadyForStartEventOutputTerminal source2)
        {
            return !(source1 == source2);
        }

        /// <summary>
        /// Lets an instance be used directly where a string is needed; a null reference converts to
        /// null instead of throwing.
        /// </summary>
        public static implicit operator string(ScopeReadyForStartEventOutputTerminal source)
        {
            if (source != null)
                return source._source;

            return null;
        }

        /// <summary>
        /// Assigning a null string variable produces a non-null instance with a null token, which
        /// equals other null-token instances but not a null reference.
        /// </summary>
        public static implicit operator ScopeReadyForStartEventOutputTerminal(string source)
        {
            return FromString(source);
        }

        /// <summary>
        /// Typed as object, so this override delegates to the typed Equals after an as cast; values
        /// of other types, strings included, end up compared against null and give false.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            var source = obj as ScopeReadyForStartEventOutputTerminal;
            return Equals(source);
        }
        
        public bool Equals(ScopeReadyForStartEventOutputTerminal source)
        {
            if (source == null)
            {
                return false;
            }

            // Both tokens null is equal, matching the operator; a null token against a set token
            // falls through to the next line and gives false.
            if (_source == null && source._source == null)
            {
                return true;
            }

            return source._source != null && source._source.Equals(_source, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Equal values must hash alike: Rtsi5 and FromString("val_rtsi_5") both go through
        /// StringComparer.OrdinalIgnoreCase, and a null token returns 0.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            if (this._source != null) 
                return StringComparer.OrdinalIgnoreCase.GetHashCode(this._source);

            return 0;
        }

        /// <summary>
        /// Returns the stored token unchanged, so an instance from FromString(null) has a null
        /// ToString result.
        /// </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _source;
        }
    }
}
