/*
 * Holds one string token that selects an output terminal for the ready-for-advance event. Named
 * static instances cover the fixed tokens, while FromString and the implicit string conversion
 * accept any text. The equality members all follow one rule: the references are equal, or both
 * tokens are null, or the tokens are equal under OrdinalIgnoreCase. GetHashCode uses that same
 * comparer, so instances behave consistently as dictionary keys or set members.
 */
using System;
using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    public sealed class ScopeReadyForAdvanceEventOutputTerminal
    {
        public static ScopeReadyForAdvanceEventOutputTerminal Aux0Pfi0
        {
            get { return _aux0Pfi0; }
        }

        /// <summary>
        /// The predefined instances are created once when the type's static fields are initialized
        /// and reused by their getters, so Aux0Pfi0 returns the same object on each call.
        /// </summary>
        private static readonly ScopeReadyForAdvanceEventOutputTerminal _aux0Pfi0 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_AUX_0_PFI_0");

        public static ScopeReadyForAdvanceEventOutputTerminal Aux0Pfi1
        {
            get { return _aux0Pfi1; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _aux0Pfi1 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_AUX_0_PFI_1");

        public static ScopeReadyForAdvanceEventOutputTerminal Aux0Pfi2
        {
            get { return _aux0Pfi2; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _aux0Pfi2 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_AUX_0_PFI_2");

        public static ScopeReadyForAdvanceEventOutputTerminal Aux0Pfi3
        {
            get { return _aux0Pfi3; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _aux0Pfi3 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_AUX_0_PFI_3");

        public static ScopeReadyForAdvanceEventOutputTerminal Aux0Pfi4
        {
            get { return _aux0Pfi4; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _aux0Pfi4 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_AUX_0_PFI_4");

        public static ScopeReadyForAdvanceEventOutputTerminal Aux0Pfi5
        {
            get { return _aux0Pfi5; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _aux0Pfi5 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_AUX_0_PFI_5");

        public static ScopeReadyForAdvanceEventOutputTerminal Aux0Pfi6
        {
            get { return _aux0Pfi6; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _aux0Pfi6 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_AUX_0_PFI_6");

        public static ScopeReadyForAdvanceEventOutputTerminal Aux0Pfi7
        {
            get { return _aux0Pfi7; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _aux0Pfi7 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_AUX_0_PFI_7");

        public static ScopeReadyForAdvanceEventOutputTerminal ClockOut
        {
            get { return _clkOut; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _clkOut = new ScopeReadyForAdvanceEventOutputTerminal("VAL_CLK_OUT");

        public static ScopeReadyForAdvanceEventOutputTerminal NoSource
        {
            get { return _noSource; }
        }

        /// <summary>
        /// The NoSource token is compared like any other; it is distinct from an instance whose
        /// token is null.
        /// </summary>
        private static readonly ScopeReadyForAdvanceEventOutputTerminal _noSource = new ScopeReadyForAdvanceEventOutputTerminal("VAL_NO_SOURCE");

        public static ScopeReadyForAdvanceEventOutputTerminal Pfi0
        {
            get { return _pfi0; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _pfi0 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_PFI_0");

        public static ScopeReadyForAdvanceEventOutputTerminal Pfi1
        {
            get { return _pfi1; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _pfi1 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_PFI_1");

        public static ScopeReadyForAdvanceEventOutputTerminal Pfi2
        {
            get { return _pfi2; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _pfi2 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_PFI_2");

        public static ScopeReadyForAdvanceEventOutputTerminal PxiStar
        {
            get { return _pxiStar; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _pxiStar = new ScopeReadyForAdvanceEventOutputTerminal("VAL_PXI_STAR");

        public static ScopeReadyForAdvanceEventOutputTerminal Rtsi0
        {
            get { return _rtsi0; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _rtsi0 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_RTSI_0");

        public static ScopeReadyForAdvanceEventOutputTerminal Rtsi1
        {
            get { return _rtsi1; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _rtsi1 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_RTSI_1");

        public static ScopeReadyForAdvanceEventOutputTerminal Rtsi2
        {
            get { return _rtsi2; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _rtsi2 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_RTSI_2");

        public static ScopeReadyForAdvanceEventOutputTerminal Rtsi3
        {
            get { return _rtsi3; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _rtsi3 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_RTSI_3");

        public static ScopeReadyForAdvanceEventOutputTerminal Rtsi4
        {
            get { return _rtsi4; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _rtsi4 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_RTSI_4");

        public static ScopeReadyForAdvanceEventOutputTerminal Rtsi5
        {
            get { return _rtsi5; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _rtsi5 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_RTSI_5");

        public static ScopeReadyForAdvanceEventOutputTerminal Rtsi6
        {
            get { return _rtsi6; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _rtsi6 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_RTSI_6");

        public static ScopeReadyForAdvanceEventOutputTerminal Rtsi7
        {
            get { return _rtsi7; }
        }

        private static readonly ScopeReadyForAdvanceEventOutputTerminal _rtsi7 = new ScopeReadyForAdvanceEventOutputTerminal("VAL_RTSI_7");

        /// <summary>
        /// Readonly with no setter, so an instance's token and hash never change after
        /// construction, which keeps it stable as a hash key.
        /// </summary>
        private readonly string _source;

        /// <summary>
        /// Private, so the only ways to get an instance are the named properties, FromString and
        /// the implicit conversion from string.
        /// </summary>
        private ScopeReadyForAdvanceEventOutputTerminal(string source)
        {
            _source = source;
        }

        /// <summary>
        /// No validation: FromString("anything"), FromString("") and FromString(null) all succeed,
        /// and each call returns a distinct object even when the text matches a named token.
        /// </summary>
        public static ScopeReadyForAdvanceEventOutputTerminal FromString(string source)
        {
            return new ScopeReadyForAdvanceEventOutputTerminal(source);
        }

        /// <summary>
        /// Worked case: Pfi0 == FromString("val_pfi_0") fails the reference check, passes both null
        /// checks, skips the both-null branch and then returns true from the OrdinalIgnoreCase
        /// comparison.
        /// </summary>
        public static bool operator ==(ScopeReadyForAdvanceEventOutputTerminal source1, ScopeReadyForAdvanceEventOutputTerminal source2)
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

            // The null guard on source1._source covers the case where only the left token is null;
            // if only the right one is null, string.Equals returns false.
            return source1._source != null && source1._source.Equals(source2._source, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(ScopeReadyForAdvanceEventOutputTerminal source1, ScopeReadyForAdvanceEventOutputTerminal source2)
        {
            return !(source1 == source2);
        }

        /// <summary>
        /// Goes through the overloaded != for the null test; a null reference becomes a null
        /// string, and an instance with a null token also yields null, so the two cases look the
        /// same once converted.
        /// </summary>
        public static implicit operator string(ScopeReadyForAdvanceEventOutputTerminal source)
        {
            if (source != null)
                return source._source;

            return null;
        }

        /// <summary>
        /// Lets a string literal be assigned or passed where this type is expected; it calls
        /// FromString, so no check against the named tokens happens.
        /// </summary>
        public static implicit operator ScopeReadyForAdvanceEventOutputTerminal(string source)
        {
            return FromString(source);
        }

        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            var source = obj as ScopeReadyForAdvanceEventOutputTerminal;
            return Equals(source);
        }
        
        /// <summary>
        /// Mirrors == once the argument is known to be non-null, and an instance is never equal to
        /// a null reference here.
        /// </summary>
        public bool Equals(ScopeReadyForAdvanceEventOutputTerminal source)
        {
            if (source == null)
            {
                return false;
            }

            if (_source == null && source._source == null)
            {
                return true;
            }

            // The comparison runs on the argument's token; OrdinalIgnoreCase is symmetric, so the
            // result matches == with the operands swapped.
            return source._source != null && source._source.Equals(_source, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Must stay consistent with the equality rule: tokens that differ only in letter case hash
        /// alike through StringComparer.OrdinalIgnoreCase, and every null token hashes to 0.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            if (this._source != null) 
                return StringComparer.OrdinalIgnoreCase.GetHashCode(this._source);

            return 0;
        }

        /// <summary>
        /// Returns the raw token without a null check, so ToString can return null for an instance
        /// built from null.
        /// </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _source;
        }
    }
}
