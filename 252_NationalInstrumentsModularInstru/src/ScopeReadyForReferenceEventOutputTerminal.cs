/*
 * Gives the ready-for-reference event output terminal a typed, immutable value. That value is a
 * wrapped string token, either one of the shared named instances or any text passed through
 * FromString or an implicit string conversion. == checks references and nulls before comparing
 * tokens ordinally without regard to case. Equals(object) narrows with as and defers to the typed
 * Equals, and GetHashCode hashes with the matching case-insensitive comparer. Converting back to
 * string or calling ToString returns the stored token unchanged, so FromString("vAl_PfI_0") reads
 * back with its own casing even though it equals Pfi0.
 */
using System;
using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    public sealed class ScopeReadyForReferenceEventOutputTerminal
    {
        public static ScopeReadyForReferenceEventOutputTerminal Aux0Pfi0
        {
            get { return _aux0Pfi0; }
        }

        /// <summary>
        /// Each named property pairs with a static readonly field; the field is assigned once
        /// during static initialization and the getter only returns it.
        /// </summary>
        private static readonly ScopeReadyForReferenceEventOutputTerminal _aux0Pfi0 = new ScopeReadyForReferenceEventOutputTerminal("VAL_AUX_0_PFI_0");

        public static ScopeReadyForReferenceEventOutputTerminal Aux0Pfi1
        {
            get { return _aux0Pfi1; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _aux0Pfi1 = new ScopeReadyForReferenceEventOutputTerminal("VAL_AUX_0_PFI_1");

        public static ScopeReadyForReferenceEventOutputTerminal Aux0Pfi2
        {
            get { return _aux0Pfi2; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _aux0Pfi2 = new ScopeReadyForReferenceEventOutputTerminal("VAL_AUX_0_PFI_2");

        public static ScopeReadyForReferenceEventOutputTerminal Aux0Pfi3
        {
            get { return _aux0Pfi3; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _aux0Pfi3 = new ScopeReadyForReferenceEventOutputTerminal("VAL_AUX_0_PFI_3");

        public static ScopeReadyForReferenceEventOutputTerminal Aux0Pfi4
        {
            get { return _aux0Pfi4; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _aux0Pfi4 = new ScopeReadyForReferenceEventOutputTerminal("VAL_AUX_0_PFI_4");

        public static ScopeReadyForReferenceEventOutputTerminal Aux0Pfi5
        {
            get { return _aux0Pfi5; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _aux0Pfi5 = new ScopeReadyForReferenceEventOutputTerminal("VAL_AUX_0_PFI_5");

        public static ScopeReadyForReferenceEventOutputTerminal Aux0Pfi6
        {
            get { return _aux0Pfi6; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _aux0Pfi6 = new ScopeReadyForReferenceEventOutputTerminal("VAL_AUX_0_PFI_6");

        public static ScopeReadyForReferenceEventOutputTerminal Aux0Pfi7
        {
            get { return _aux0Pfi7; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _aux0Pfi7 = new ScopeReadyForReferenceEventOutputTerminal("VAL_AUX_0_PFI_7");

        public static ScopeReadyForReferenceEventOutputTerminal ClockOut
        {
            get { return _clkOut; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _clkOut = new ScopeReadyForReferenceEventOutputTerminal("VAL_CLK_OUT");

        public static ScopeReadyForReferenceEventOutputTerminal NoSource
        {
            get { return _noSource; }
        }

        /// <summary>
        /// A value built from null or from some other text never equals NoSource; only tokens equal
        /// to this one ignoring case do.
        /// </summary>
        private static readonly ScopeReadyForReferenceEventOutputTerminal _noSource = new ScopeReadyForReferenceEventOutputTerminal("VAL_NO_SOURCE");

        public static ScopeReadyForReferenceEventOutputTerminal Pfi0
        {
            get { return _pfi0; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _pfi0 = new ScopeReadyForReferenceEventOutputTerminal("VAL_PFI_0");

        public static ScopeReadyForReferenceEventOutputTerminal Pfi1
        {
            get { return _pfi1; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _pfi1 = new ScopeReadyForReferenceEventOutputTerminal("VAL_PFI_1");

        public static ScopeReadyForReferenceEventOutputTerminal Pfi2
        {
            get { return _pfi2; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _pfi2 = new ScopeReadyForReferenceEventOutputTerminal("VAL_PFI_2");

        public static ScopeReadyForReferenceEventOutputTerminal PxiStar
        {
            get { return _pxiStar; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _pxiStar = new ScopeReadyForReferenceEventOutputTerminal("VAL_PXI_STAR");

        public static ScopeReadyForReferenceEventOutputTerminal Rtsi0
        {
            get { return _rtsi0; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _rtsi0 = new ScopeReadyForReferenceEventOutputTerminal("VAL_RTSI_0");

        public static ScopeReadyForReferenceEventOutputTerminal Rtsi1
        {
            get { return _rtsi1; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _rtsi1 = new ScopeReadyForReferenceEventOutputTerminal("VAL_RTSI_1");

        public static ScopeReadyForReferenceEventOutputTerminal Rtsi2
        {
            get { return _rtsi2; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _rtsi2 = new ScopeReadyForReferenceEventOutputTerminal("VAL_RTSI_2");

        public static ScopeReadyForReferenceEventOutputTerminal Rtsi3
        {
            get { return _rtsi3; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _rtsi3 = new ScopeReadyForReferenceEventOutputTerminal("VAL_RTSI_3");

        public static ScopeReadyForReferenceEventOutputTerminal Rtsi4
        {
            get { return _rtsi4; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _rtsi4 = new ScopeReadyForReferenceEventOutputTerminal("VAL_RTSI_4");

        public static ScopeReadyForReferenceEventOutputTerminal Rtsi5
        {
            get { return _rtsi5; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _rtsi5 = new ScopeReadyForReferenceEventOutputTerminal("VAL_RTSI_5");

        public static ScopeReadyForReferenceEventOutputTerminal Rtsi6
        {
            get { return _rtsi6; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _rtsi6 = new ScopeReadyForReferenceEventOutputTerminal("VAL_RTSI_6");

        public static ScopeReadyForReferenceEventOutputTerminal Rtsi7
        {
            get { return _rtsi7; }
        }

        private static readonly ScopeReadyForReferenceEventOutputTerminal _rtsi7 = new ScopeReadyForReferenceEventOutputTerminal("VAL_RTSI_7");

        /// <summary>
        /// Written only by the private constructor; null is allowed and is handled explicitly by ==
        /// , the typed Equals and GetHashCode.
        /// </summary>
        private readonly string _source;

        private ScopeReadyForReferenceEventOutputTerminal(string source)
        {
            _source = source;
        }

        /// <summary>
        /// Returns a fresh object for every call, so FromString("VAL_PFI_0") and Pfi0 are different
        /// references that still compare equal through == and Equals.
        /// </summary>
        public static ScopeReadyForReferenceEventOutputTerminal FromString(string source)
        {
            return new ScopeReadyForReferenceEventOutputTerminal(source);
        }

        public static bool operator ==(ScopeReadyForReferenceEventOutputTerminal source1, ScopeReadyForReferenceEventOutputTerminal source2)
        {
            // Fast path: the same object, or null on both sides, is equal without looking at
            // tokens; casting to object keeps this from calling the operator recursively.
            if ((object)source1 == (object)source2)
            {
                return true;
            }

            // Exactly one null reference reaches here, and the result is false even if the other
            // instance holds a null token.
            if ((object)source1 == null || (object)source2 == null)
            {
                return false;
            }

            // FromString(null) == FromString(null) is true through this branch, since the objects
            // differ but both tokens are null.
            if (source1._source == null && source2._source == null)
            {
                return true;
            }

            // Worked case: Rtsi3 against FromString("val_rtsi_3") reaches this line and returns
            // true; against FromString(null) the left token is set, string.Equals gets null and
            // returns false.
            return source1._source != null && source1._source.Equals(source2._source, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(ScopeReadyForReferenceEventOutputTerminal source1, ScopeReadyForReferenceEventOutputTerminal source2)
        {
            return !(source1 == source2);
        }

        /// <summary>
        /// Returns the stored token as is; both a null reference and an instance whose token is
        /// null come back as null.
        /// </summary>
        public static implicit operator string(ScopeReadyForReferenceEventOutputTerminal source)
        {
            if (source != null)
                return source._source;

            return null;
        }

        /// <summary>
        /// Because this conversion is implicit, a string argument silently becomes a new instance
        /// through FromString, whether or not it matches a named token.
        /// </summary>
        public static implicit operator ScopeReadyForReferenceEventOutputTerminal(string source)
        {
            return FromString(source);
        }

        /// <summary>
        /// Anything that is not this type, such as a raw string or another terminal type carrying
        /// the same text, casts to null and makes Equals return false.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            var source = obj as ScopeReadyForReferenceEventOutputTerminal;
            return Equals(source);
        }
        
        public bool Equals(ScopeReadyForReferenceEventOutputTerminal source)
        {
            // The overloaded == reports a null argument as equal to null, so this guard stops
            // before source._source is read.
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
        /// Uses StringComparer.OrdinalIgnoreCase so Rtsi3 and FromString("val_rtsi_3") get the same
        /// hash code, as their equality requires; a null token maps to 0.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            if (this._source != null) 
                return StringComparer.OrdinalIgnoreCase.GetHashCode(this._source);

            return 0;
        }

        /// <summary>
        /// Returns the token with its original casing, or null when the instance was built from
        /// null.
        /// </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _source;
        }
    }
}
