/*
 * Four sealed classes wrap a single string so that terminal and clock-source choices can be passed
 * around as typed values instead of bare strings. Each class offers a fixed set of predefined
 * instances through static properties, and FromString plus an implicit conversion from string wrap
 * any other text. Equality, inequality and hashing compare the wrapped strings ordinally and
 * ignoring case, so a wrapper built from text matches the predefined instance with the same
 * letters. The first three classes share the same 22 values; ScopeInputClockSource has its own 9.
 */
using System;
using System.Linq;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Specifies the terminal from which to export the Reference Trigger signal.
    /// </summary>
    public sealed class ScopeReferenceTriggerExportedOutputTerminal
    {
        /// <summary>
        /// These static instances are created once, when the type is first used, and each property
        /// below returns the same object on every call. Comparing two predefined values therefore
        /// usually stops at the ReferenceEquals shortcut in operator == without comparing any text.
        /// </summary>
        static readonly ScopeReferenceTriggerExportedOutputTerminal _aux0Pfi0 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_0");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _aux0Pfi1 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_1");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _aux0Pfi2 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_2");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _aux0Pfi3 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_3");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _aux0Pfi4 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_4");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _aux0Pfi5 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_5");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _aux0Pfi6 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_6");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _aux0Pfi7 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_7");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _clkOut = new ScopeReferenceTriggerExportedOutputTerminal("VAL_CLK_OUT");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _noSource = new ScopeReferenceTriggerExportedOutputTerminal("VAL_NO_SOURCE");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _pfi0 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_PFI_0");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _pfi1 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_PFI_1");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _pfi2 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_PFI_2");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _pxiStar = new ScopeReferenceTriggerExportedOutputTerminal("VAL_PXI_STAR");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _rtsi0 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_RTSI_0");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _rtsi1 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_RTSI_1");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _rtsi2 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_RTSI_2");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _rtsi3 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_RTSI_3");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _rtsi4 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_RTSI_4");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _rtsi5 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_RTSI_5");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _rtsi6 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_RTSI_6");
        static readonly ScopeReferenceTriggerExportedOutputTerminal _rtsi7 = new ScopeReferenceTriggerExportedOutputTerminal("VAL_RTSI_7");
        /// <summary>
        /// The wrapped text is the only state, and every comparison, hash and conversion reads it.
        /// It can be null when FromString or the implicit conversion is given a null string.
        /// </summary>
        private readonly string _source;

        /// <summary>
        /// A private constructor means instances come only from the static fields above or from
        /// FromString, and therefore from the implicit string conversion that calls it.
        /// </summary>
        private ScopeReferenceTriggerExportedOutputTerminal(string source)
        {
            _source = source;
        }
        
        public static ScopeReferenceTriggerExportedOutputTerminal Aux0Pfi0 { get { return _aux0Pfi0; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Aux0Pfi1 { get { return _aux0Pfi1; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Aux0Pfi2 { get { return _aux0Pfi2; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Aux0Pfi3 { get { return _aux0Pfi3; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Aux0Pfi4 { get { return _aux0Pfi4; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Aux0Pfi5 { get { return _aux0Pfi5; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Aux0Pfi6 { get { return _aux0Pfi6; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Aux0Pfi7 { get { return _aux0Pfi7; } }
        public static ScopeReferenceTriggerExportedOutputTerminal ClockOut { get { return _clkOut; } }
        public static ScopeReferenceTriggerExportedOutputTerminal NoSource { get { return _noSource; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Pfi0 { get { return _pfi0; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Pfi1 { get { return _pfi1; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Pfi2 { get { return _pfi2; } }
        public static ScopeReferenceTriggerExportedOutputTerminal PxiStar { get { return _pxiStar; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Rtsi0 { get { return _rtsi0; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Rtsi1 { get { return _rtsi1; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Rtsi2 { get { return _rtsi2; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Rtsi3 { get { return _rtsi3; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Rtsi4 { get { return _rtsi4; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Rtsi5 { get { return _rtsi5; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Rtsi6 { get { return _rtsi6; } }
        public static ScopeReferenceTriggerExportedOutputTerminal Rtsi7 { get { return _rtsi7; } }

        /// <summary>
        /// A new object is allocated on every call, and the predefined instances are never looked
        /// up. FromString("VAL_PFI_0") is a different object from Pfi0 but still compares equal to
        /// it through operator ==. No check is made that the text is one of the listed values, so
        /// any string, including null or an empty string, is accepted.
        /// </summary>
        public static ScopeReferenceTriggerExportedOutputTerminal FromString(string source)
        {
            return new ScopeReferenceTriggerExportedOutputTerminal(source);
        }

        /// <summary>
        /// The order of the checks matters. Identical references, including two null references,
        /// give true first. Then a single null reference gives false, before either _source field
        /// is touched. Only after that are the wrapped strings compared, so the member accesses
        /// below never run on a null object.
        /// </summary>
        public static bool operator ==(ScopeReferenceTriggerExportedOutputTerminal source1, ScopeReferenceTriggerExportedOutputTerminal source2)
        {
            if (Object.ReferenceEquals(source1, source2))
                return true;
            if (Object.ReferenceEquals(source1, null))
                return false;
            if (Object.ReferenceEquals(source2, null))
                return false;
            
            // Two distinct instances that both wrap null are treated as equal. This matches
            // GetHashCode, which gives 0 for both.
            if (source1._source == null && source2._source == null)
                return true;
            // The comparison is ordinal and ignores case, so "val_rtsi_3" equals "VAL_RTSI_3" and
            // no culture rules apply. If source1 holds text and source2 holds null, string.Equals
            // returns false.
            if (source1._source != null)
                return source1._source.Equals(source2._source, StringComparison.OrdinalIgnoreCase);
            // Reached only when source1 wraps null and source2 wraps text, so the pair is unequal.
            return false;
        }

        /// <summary>
        /// Inequality is defined as the negation of operator ==, so the two operators cannot
        /// disagree.
        /// </summary>
        public static bool operator !=(ScopeReferenceTriggerExportedOutputTerminal source1, ScopeReferenceTriggerExportedOutputTerminal source2)
        {
            return !(source1 == source2);
        }

        /// <summary>
        /// A null reference and an instance wrapping null both convert to a null string, so the two
        /// cannot be told apart once converted.
        /// </summary>
        public static implicit operator string(ScopeReferenceTriggerExportedOutputTerminal source)
        {
            // Casting null to the class type makes this comparison bind to the class's own
            // operator ==. For a null literal, that operator reduces to a reference test and
            // returns true only when source itself is null.
            if (source == (ScopeReferenceTriggerExportedOutputTerminal)null)
                return null;
            return source._source;
        }

        /// <summary>
        /// Every assignment from a string creates a new wrapper. A null string gives a non-null
        /// wrapper whose wrapped text is null, not a null reference.
        /// </summary>
        public static implicit operator ScopeReferenceTriggerExportedOutputTerminal(string source)
        {
            return FromString(source);
        }

        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The as cast yields null when obj is null or of another type, including a plain
            // string with the same text. Equals(object) therefore returns false in those cases,
            // and the typed Equals below returns false for a null argument.
            ScopeReferenceTriggerExportedOutputTerminal source = obj as ScopeReferenceTriggerExportedOutputTerminal;
            return Equals(source);
        }

        /// <summary>
        /// This follows the same rules as operator ==, but the argument's string is on the calling
        /// side of string.Equals.
        /// </summary>
        public bool Equals(ScopeReferenceTriggerExportedOutputTerminal source)
        {
            // The cast makes this a call to the class's operator ==. For a null argument that
            // operator returns true, and Equals then answers false without dereferencing the
            // argument.
            if (source == (ScopeReferenceTriggerExportedOutputTerminal)null)
                return false;

            if (_source == null && source._source == null)
                return true;
            // When the argument wraps text, it is compared ordinally and ignoring case with this
            // instance's text, which may be null; a null there gives false.
            if (source._source != null)
                return source._source.Equals(_source, StringComparison.OrdinalIgnoreCase);
            // Reached when the argument wraps null but this instance does not, so the two are
            // unequal.
            return false;
        }

        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // The hash uses the same ordinal, case-ignoring comparer as equality, so "VAL_PFI_0"
            // and "val_pfi_0" get the same hash. Equal values must hash alike for dictionaries and
            // hash sets to find them.
            if (_source != null)
                return StringComparer.OrdinalIgnoreCase.GetHashCode(_source);
            // Every instance wrapping null hashes to 0, which is consistent with all such
            // instances comparing equal.
            return 0;
        }

        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // The text is returned exactly as it was supplied, in its original case. This may be
            // null for a wrapper created from a null string.
            return _source;
        }
    }

    /// <summary>
    /// Specifies the terminal from which to export the Sample Clock signal.
    /// </summary>
    public sealed class ScopeSampleClockExportedOutputTerminal
    {
        /// <summary>
        /// These 22 names match the reference-trigger class, but this is a separate type. A value
        /// of one class converts to the other only through string, and the text then becomes a new
        /// wrapper.
        /// </summary>
        static readonly ScopeSampleClockExportedOutputTerminal _aux0Pfi0 = new ScopeSampleClockExportedOutputTerminal("VAL_AUX_0_PFI_0");
        static readonly ScopeSampleClockExportedOutputTerminal _aux0Pfi1 = new ScopeSampleClockExportedOutputTerminal("VAL_AUX_0_PFI_1");
        static readonly ScopeSampleClockExportedOutputTerminal _aux0Pfi2 = new ScopeSampleClockExportedOutputTerminal("VAL_AUX_0_PFI_2");
        static readonly ScopeSampleClockExportedOutputTerminal _aux0Pfi3 = new ScopeSampleClockExportedOutputTerminal("VAL_AUX_0_PFI_3");
        static readonly ScopeSampleClockExportedOutputTerminal _aux0Pfi4 = new ScopeSampleClockExportedOutputTerminal("VAL_AUX_0_PFI_4");
        static readonly ScopeSampleClockExportedOutputTerminal _aux0Pfi5 = new ScopeSampleClockExportedOutputTerminal("VAL_AUX_0_PFI_5");
        static readonly ScopeSampleClockExportedOutputTerminal _aux0Pfi6 = new ScopeSampleClockExportedOutputTerminal("VAL_AUX_0_PFI_6");
        static readonly ScopeSampleClockExportedOutputTerminal _aux0Pfi7 = new ScopeSampleClockExportedOutputTerminal("VAL_AUX_0_PFI_7");
        static readonly ScopeSampleClockExportedOutputTerminal _clkOut = new ScopeSampleClockExportedOutputTerminal("VAL_CLK_OUT");
        static readonly ScopeSampleClockExportedOutputTerminal _noSource = new ScopeSampleClockExportedOutputTerminal("VAL_NO_SOURCE");
        static readonly ScopeSampleClockExportedOutputTerminal _pfi0 = new ScopeSampleClockExportedOutputTerminal("VAL_PFI_0");
        static readonly ScopeSampleClockExportedOutputTerminal _pfi1 = new ScopeSampleClockExportedOutputTerminal("VAL_PFI_1");
        static readonly ScopeSampleClockExportedOutputTerminal _pfi2 = new ScopeSampleClockExportedOutputTerminal("VAL_PFI_2");
        static readonly ScopeSampleClockExportedOutputTerminal _pxiStar = new ScopeSampleClockExportedOutputTerminal("VAL_PXI_STAR");
        static readonly ScopeSampleClockExportedOutputTerminal _rtsi0 = new ScopeSampleClockExportedOutputTerminal("VAL_RTSI_0");
        static readonly ScopeSampleClockExportedOutputTerminal _rtsi1 = new ScopeSampleClockExportedOutputTerminal("VAL_RTSI_1");
        static readonly ScopeSampleClockExportedOutputTerminal _rtsi2 = new ScopeSampleClockExportedOutputTerminal("VAL_RTSI_2");
        static readonly ScopeSampleClockExportedOutputTerminal _rtsi3 = new ScopeSampleClockExportedOutputTerminal("VAL_RTSI_3");
        static readonly ScopeSampleClockExportedOutputTerminal _rtsi4 = new ScopeSampleClockExportedOutputTerminal("VAL_RTSI_4");
        static readonly ScopeSampleClockExportedOutputTerminal _rtsi5 = new ScopeSampleClockExportedOutputTerminal("VAL_RTSI_5");
        static readonly ScopeSampleClockExportedOutputTerminal _rtsi6 = new ScopeSampleClockExportedOutputTerminal("VAL_RTSI_6");
        static readonly ScopeSampleClockExportedOutputTerminal _rtsi7 = new ScopeSampleClockExportedOutputTerminal("VAL_RTSI_7");
        /// <summary>
        /// Holds the wrapped text; null is possible when a wrapper is built from a null string.
        /// </summary>
        private readonly string _source;

        /// <summary>
        /// Construction is limited to the static fields and FromString.
        /// </summary>
        private ScopeSampleClockExportedOutputTerminal(string source)
        {
            _source = source;
        }
        
        public static ScopeSampleClockExportedOutputTerminal Aux0Pfi0 { get { return _aux0Pfi0; } }
        public static ScopeSampleClockExportedOutputTerminal Aux0Pfi1 { get { return _aux0Pfi1; } }
        public static ScopeSampleClockExportedOutputTerminal Aux0Pfi2 { get { return _aux0Pfi2; } }
        public static ScopeSampleClockExportedOutputTerminal Aux0Pfi3 { get { return _aux0Pfi3; } }
        public static ScopeSampleClockExportedOutputTerminal Aux0Pfi4 { get { return _aux0Pfi4; } }
        public static ScopeSampleClockExportedOutputTerminal Aux0Pfi5 { get { return _aux0Pfi5; } }
        public static ScopeSampleClockExportedOutputTerminal Aux0Pfi6 { get { return _aux0Pfi6; } }
        public static ScopeSampleClockExportedOutputTerminal Aux0Pfi7 { get { return _aux0Pfi7; } }
        public static ScopeSampleClockExportedOutputTerminal ClockOut { get { return _clkOut; } }
        public static ScopeSampleClockExportedOutputTerminal NoSource { get { return _noSource; } }
        public static ScopeSampleClockExportedOutputTerminal Pfi0 { get { return _pfi0; } }
        public static ScopeSampleClockExportedOutputTerminal Pfi1 { get { return _pfi1; } }
        public static ScopeSampleClockExportedOutputTerminal Pfi2 { get { return _pfi2; } }
        public static ScopeSampleClockExportedOutputTerminal PxiStar { get { return _pxiStar; } }
        public static ScopeSampleClockExportedOutputTerminal Rtsi0 { get { return _rtsi0; } }
        public static ScopeSampleClockExportedOutputTerminal Rtsi1 { get { return _rtsi1; } }
        public static ScopeSampleClockExportedOutputTerminal Rtsi2 { get { return _rtsi2; } }
        public static ScopeSampleClockExportedOutputTerminal Rtsi3 { get { return _rtsi3; } }
        public static ScopeSampleClockExportedOutputTerminal Rtsi4 { get { return _rtsi4; } }
        public static ScopeSampleClockExportedOutputTerminal Rtsi5 { get { return _rtsi5; } }
        public static ScopeSampleClockExportedOutputTerminal Rtsi6 { get { return _rtsi6; } }
        public static ScopeSampleClockExportedOutputTerminal Rtsi7 { get { return _rtsi7; } }

        /// <summary>
        /// Wraps any text without validation, in a new object each time, so reference identity with
        /// the predefined properties is never preserved.
        /// </summary>
        public static ScopeSampleClockExportedOutputTerminal FromString(string source)
        {
            return new ScopeSampleClockExportedOutputTerminal(source);
        }

        /// <summary>
        /// Reference identity first, then single-null rejection, then a case-insensitive ordinal
        /// comparison of the wrapped text; two wrappers of null are equal.
        /// </summary>
        public static bool operator ==(ScopeSampleClockExportedOutputTerminal source1, ScopeSampleClockExportedOutputTerminal source2)
        {
            if (Object.ReferenceEquals(source1, source2))
                return true;
            if (Object.ReferenceEquals(source1, null))
                return false;
            if (Object.ReferenceEquals(source2, null))
                return false;
            
            if (source1._source == null && source2._source == null)
                return true;
            // For example, FromString("val_clk_out") compared with ClockOut reaches this line and
            // yields true.
            if (source1._source != null)
                return source1._source.Equals(source2._source, StringComparison.OrdinalIgnoreCase);
            return false;
        }

        public static bool operator !=(ScopeSampleClockExportedOutputTerminal source1, ScopeSampleClockExportedOutputTerminal source2)
        {
            return !(source1 == source2);
        }

        /// <summary>
        /// Gives null for a null reference and for an instance wrapping null alike.
        /// </summary>
        public static implicit operator string(ScopeSampleClockExportedOutputTerminal source)
        {
            if (source == (ScopeSampleClockExportedOutputTerminal)null)
                return null;
            return source._source;
        }

        /// <summary>
        /// A null string yields a non-null wrapper that holds null.
        /// </summary>
        public static implicit operator ScopeSampleClockExportedOutputTerminal(string source)
        {
            return FromString(source);
        }

        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // Objects of any other type, strings included, become null here, so the typed Equals
            // returns false.
            ScopeSampleClockExportedOutputTerminal source = obj as ScopeSampleClockExportedOutputTerminal;
            return Equals(source);
        }

        public bool Equals(ScopeSampleClockExportedOutputTerminal source)
        {
            if (source == (ScopeSampleClockExportedOutputTerminal)null)
                return false;

            // Two instances wrapping null are equal, consistent with both hashing to 0.
            if (_source == null && source._source == null)
                return true;
            if (source._source != null)
                return source._source.Equals(_source, StringComparison.OrdinalIgnoreCase);
            return false;
        }

        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Case variants of the same text hash alike, matching the case-insensitive equality.
            if (_source != null)
                return StringComparer.OrdinalIgnoreCase.GetHashCode(_source);
            return 0;
        }

        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // Returns the wrapped text in its original case, or null.
            return _source;
        }
    }

    /// <summary>
    /// Specifies the terminal from which to export the 5 V Out signal.
    /// </summary>
    public sealed class ScopeFiveVoltsOutOutputTerminal
    {
        /// <summary>
        /// This class has the same 22 values as the two classes above, again as a distinct type
        /// with no direct conversion to them.
        /// </summary>
        static readonly ScopeFiveVoltsOutOutputTerminal _aux0Pfi0 = new ScopeFiveVoltsOutOutputTerminal("VAL_AUX_0_PFI_0");
        static readonly ScopeFiveVoltsOutOutputTerminal _aux0Pfi1 = new ScopeFiveVoltsOutOutputTerminal("VAL_AUX_0_PFI_1");
        static readonly ScopeFiveVoltsOutOutputTerminal _aux0Pfi2 = new ScopeFiveVoltsOutOutputTerminal("VAL_AUX_0_PFI_2");
        static readonly ScopeFiveVoltsOutOutputTerminal _aux0Pfi3 = new ScopeFiveVoltsOutOutputTerminal("VAL_AUX_0_PFI_3");
        static readonly ScopeFiveVoltsOutOutputTerminal _aux0Pfi4 = new ScopeFiveVoltsOutOutputTerminal("VAL_AUX_0_PFI_4");
        static readonly ScopeFiveVoltsOutOutputTerminal _aux0Pfi5 = new ScopeFiveVoltsOutOutputTerminal("VAL_AUX_0_PFI_5");
        static readonly ScopeFiveVoltsOutOutputTerminal _aux0Pfi6 = new ScopeFiveVoltsOutOutputTerminal("VAL_AUX_0_PFI_6");
        static readonly ScopeFiveVoltsOutOutputTerminal _aux0Pfi7 = new ScopeFiveVoltsOutOutputTerminal("VAL_AUX_0_PFI_7");
        static readonly ScopeFiveVoltsOutOutputTerminal _clkOut = new ScopeFiveVoltsOutOutputTerminal("VAL_CLK_OUT");
        static readonly ScopeFiveVoltsOutOutputTerminal _noSource = new ScopeFiveVoltsOutOutputTerminal("VAL_NO_SOURCE");
        static readonly ScopeFiveVoltsOutOutputTerminal _pfi0 = new ScopeFiveVoltsOutOutputTerminal("VAL_PFI_0");
        static readonly ScopeFiveVoltsOutOutputTerminal _pfi1 = new ScopeFiveVoltsOutOutputTerminal("VAL_PFI_1");
        static readonly ScopeFiveVoltsOutOutputTerminal _pfi2 = new ScopeFiveVoltsOutOutputTerminal("VAL_PFI_2");
        static readonly ScopeFiveVoltsOutOutputTerminal _pxiStar = new ScopeFiveVoltsOutOutputTerminal("VAL_PXI_STAR");
        static readonly ScopeFiveVoltsOutOutputTerminal _rtsi0 = new ScopeFiveVoltsOutOutputTerminal("VAL_RTSI_0");
        static readonly ScopeFiveVoltsOutOutputTerminal _rtsi1 = new ScopeFiveVoltsOutOutputTerminal("VAL_RTSI_1");
        static readonly ScopeFiveVoltsOutOutputTerminal _rtsi2 = new ScopeFiveVoltsOutOutputTerminal("VAL_RTSI_2");
        static readonly ScopeFiveVoltsOutOutputTerminal _rtsi3 = new ScopeFiveVoltsOutOutputTerminal("VAL_RTSI_3");
        static readonly ScopeFiveVoltsOutOutputTerminal _rtsi4 = new ScopeFiveVoltsOutOutputTerminal("VAL_RTSI_4");
        static readonly ScopeFiveVoltsOutOutputTerminal _rtsi5 = new ScopeFiveVoltsOutOutputTerminal("VAL_RTSI_5");
        static readonly ScopeFiveVoltsOutOutputTerminal _rtsi6 = new ScopeFiveVoltsOutOutputTerminal("VAL_RTSI_6");
        static readonly ScopeFiveVoltsOutOutputTerminal _rtsi7 = new ScopeFiveVoltsOutOutputTerminal("VAL_RTSI_7");
        /// <summary>
        /// The wrapped text, which may be null; every member below reads only this field.
        /// </summary>
        private readonly string _source;

        /// <summary>
        /// Instances come only from the static fields and from FromString.
        /// </summary>
        private ScopeFiveVoltsOutOutputTerminal(string source)
        {
            _source = source;
        }
        
        public static ScopeFiveVoltsOutOutputTerminal Aux0Pfi0 { get { return _aux0Pfi0; } }
        public static ScopeFiveVoltsOutOutputTerminal Aux0Pfi1 { get { return _aux0Pfi1; } }
        public static ScopeFiveVoltsOutOutputTerminal Aux0Pfi2 { get { return _aux0Pfi2; } }
        public static ScopeFiveVoltsOutOutputTerminal Aux0Pfi3 { get { return _aux0Pfi3; } }
        public static ScopeFiveVoltsOutOutputTerminal Aux0Pfi4 { get { return _aux0Pfi4; } }
        public static ScopeFiveVoltsOutOutputTerminal Aux0Pfi5 { get { return _aux0Pfi5; } }
        public static ScopeFiveVoltsOutOutputTerminal Aux0Pfi6 { get { return _aux0Pfi6; } }
        public static ScopeFiveVoltsOutOutputTerminal Aux0Pfi7 { get { return _aux0Pfi7; } }
        public static ScopeFiveVoltsOutOutputTerminal ClockOut { get { return _clkOut; } }
        public static ScopeFiveVoltsOutOutputTerminal NoSource { get { return _noSource; } }
        public static ScopeFiveVoltsOutOutputTerminal Pfi0 { get { return _pfi0; } }
        public static ScopeFiveVoltsOutOutputTerminal Pfi1 { get { return _pfi1; } }
        public static ScopeFiveVoltsOutOutputTerminal Pfi2 { get { return _pfi2; } }
        public static ScopeFiveVoltsOutOutputTerminal PxiStar { get { return _pxiStar; } }
        public static ScopeFiveVoltsOutOutputTerminal Rtsi0 { get { return _rtsi0; } }
        public static ScopeFiveVoltsOutOutputTerminal Rtsi1 { get { return _rtsi1; } }
        public static ScopeFiveVoltsOutOutputTerminal Rtsi2 { get { return _rtsi2; } }
        public static ScopeFiveVoltsOutOutputTerminal Rtsi3 { get { return _rtsi3; } }
        public static ScopeFiveVoltsOutOutputTerminal Rtsi4 { get { return _rtsi4; } }
        public static ScopeFiveVoltsOutOutputTerminal Rtsi5 { get { return _rtsi5; } }
        public static ScopeFiveVoltsOutOutputTerminal Rtsi6 { get { return _rtsi6; } }
        public static ScopeFiveVoltsOutOutputTerminal Rtsi7 { get { return _rtsi7; } }

        /// <summary>
        /// Any text, including values outside the list, becomes a new wrapper without checks.
        /// </summary>
        public static ScopeFiveVoltsOutOutputTerminal FromString(string source)
        {
            return new ScopeFiveVoltsOutOutputTerminal(source);
        }

        /// <summary>
        /// Short-circuits on identical references, returns false when exactly one side is null, and
        /// otherwise compares the wrapped strings ordinally, ignoring case.
        /// </summary>
        public static bool operator ==(ScopeFiveVoltsOutOutputTerminal source1, ScopeFiveVoltsOutOutputTerminal source2)
        {
            if (Object.ReferenceEquals(source1, source2))
                return true;
            if (Object.ReferenceEquals(source1, null))
                return false;
            if (Object.ReferenceEquals(source2, null))
                return false;
            
            if (source1._source == null && source2._source == null)
                return true;
            // For example, "VAL_PXI_STAR" and "val_pxi_star" compare equal here.
            if (source1._source != null)
                return source1._source.Equals(source2._source, StringComparison.OrdinalIgnoreCase);
            // Only source1 wraps null here while source2 wraps text, so they differ.
            return false;
        }

        public static bool operator !=(ScopeFiveVoltsOutOutputTerminal source1, ScopeFiveVoltsOutOutputTerminal source2)
        {
            return !(source1 == source2);
        }

        /// <summary>
        /// A null reference converts to a null string.
        /// </summary>
        public static implicit operator string(ScopeFiveVoltsOutOutputTerminal source)
        {
            // The cast selects this class's operator ==, which acts as a plain null-reference test
            // here.
            if (source == (ScopeFiveVoltsOutOutputTerminal)null)
                return null;
            return source._source;
        }

        /// <summary>
        /// Every conversion from a string allocates a new wrapper, even for text that matches a
        /// predefined value.
        /// </summary>
        public static implicit operator ScopeFiveVoltsOutOutputTerminal(string source)
        {
            return FromString(source);
        }

        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // A non-matching type, or null, becomes null and the result is false.
            ScopeFiveVoltsOutOutputTerminal source = obj as ScopeFiveVoltsOutOutputTerminal;
            return Equals(source);
        }

        public bool Equals(ScopeFiveVoltsOutOutputTerminal source)
        {
            if (source == (ScopeFiveVoltsOutOutputTerminal)null)
                return false;

            // Both wrapping null counts as equal.
            if (_source == null && source._source == null)
                return true;
            if (source._source != null)
                return source._source.Equals(_source, StringComparison.OrdinalIgnoreCase);
            return false;
        }

        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Uses the same comparer as equality so that equal values share a hash code.
            if (_source != null)
                return StringComparer.OrdinalIgnoreCase.GetHashCode(_source);
            // All null-wrapping instances share the hash 0.
            return 0;
        }

        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // May return null for a wrapper built from a null string.
            return _source;
        }
    }

    /// <summary>
    /// Specifies the source of the input clock.
    /// </summary>
    public sealed class ScopeInputClockSource
    {
        /// <summary>
        /// This class has 9 predefined sources, a smaller and different set from the
        /// output-terminal classes; only VAL_NO_SOURCE and the VAL_PFI_0 to VAL_PFI_2 values appear
        /// in both.
        /// </summary>
        static readonly ScopeInputClockSource _aux0ClkIn = new ScopeInputClockSource("VAL_AUX_0_CLK_IN");
        static readonly ScopeInputClockSource _clkIn = new ScopeInputClockSource("VAL_CLK_IN");
        static readonly ScopeInputClockSource _external = new ScopeInputClockSource("VAL_EXTERNAL");
        static readonly ScopeInputClockSource _noSource = new ScopeInputClockSource("VAL_NO_SOURCE");
        static readonly ScopeInputClockSource _pfi0 = new ScopeInputClockSource("VAL_PFI_0");
        static readonly ScopeInputClockSource _pfi1 = new ScopeInputClockSource("VAL_PFI_1");
        static readonly ScopeInputClockSource _pfi2 = new ScopeInputClockSource("VAL_PFI_2");
        static readonly ScopeInputClockSource _pxiClk = new ScopeInputClockSource("VAL_PXI_CLK");
        static readonly ScopeInputClockSource _rtsiClock = new ScopeInputClockSource("VAL_RTSI_CLOCK");
        /// <summary>
        /// The wrapped source text; it may be null and is never changed after construction.
        /// </summary>
        private readonly string _source;

        /// <summary>
        /// Construction is private, so instances come only from these fields and FromString.
        /// </summary>
        private ScopeInputClockSource(string source)
        {
            _source = source;
        }
        
        public static ScopeInputClockSource Aux0ClkIn { get { return _aux0ClkIn; } }
        public static ScopeInputClockSource ClockIn { get { return _clkIn; } }
        public static ScopeInputClockSource External { get { return _external; } }
        public static ScopeInputClockSource NoSource { get { return _noSource; } }
        public static ScopeInputClockSource Pfi0 { get { return _pfi0; } }
        public static ScopeInputClockSource Pfi1 { get { return _pfi1; } }
        public static ScopeInputClockSource Pfi2 { get { return _pfi2; } }
        public static ScopeInputClockSource PxiClock { get { return _pxiClk; } }
        public static ScopeInputClockSource RtsiClock { get { return _rtsiClock; } }

        /// <summary>
        /// No lookup is done against the predefined sources, so FromString("VAL_EXTERNAL") is a
        /// separate object that still equals External.
        /// </summary>
        public static ScopeInputClockSource FromString(string source)
        {
            return new ScopeInputClockSource(source);
        }

        /// <summary>
        /// Identical references return true, one null reference returns false, and otherwise the
        /// texts are compared ordinally, ignoring case.
        /// </summary>
        public static bool operator ==(ScopeInputClockSource source1, ScopeInputClockSource source2)
        {
            if (Object.ReferenceEquals(source1, source2))
                return true;
            if (Object.ReferenceEquals(source1, null))
                return false;
            if (Object.ReferenceEquals(source2, null))
                return false;
            
            // Two different wrappers of null are equal.
            if (source1._source == null && source2._source == null)
                return true;
            // Compares source1's text against source2's, which may be null and then gives false.
            if (source1._source != null)
                return source1._source.Equals(source2._source, StringComparison.OrdinalIgnoreCase);
            return false;
        }

        public static bool operator !=(ScopeInputClockSource source1, ScopeInputClockSource source2)
        {
            // Defined through operator == so the two results always agree.
            return !(source1 == source2);
        }

        public static implicit operator string(ScopeInputClockSource source)
        {
            // The cast binds to this class's operator ==, which for null tests only the reference.
            if (source == (ScopeInputClockSource)null)
                return null;
            return source._source;
        }

        public static implicit operator ScopeInputClockSource(string source)
        {
            // A null string becomes a wrapper holding null rather than a null reference.
            return FromString(source);
        }

        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // Anything that is not this class, including a string, becomes null, so the result is
            // false.
            ScopeInputClockSource source = obj as ScopeInputClockSource;
            return Equals(source);
        }

        public bool Equals(ScopeInputClockSource source)
        {
            // A null argument returns false before its field is read.
            if (source == (ScopeInputClockSource)null)
                return false;

            if (_source == null && source._source == null)
                return true;
            // The argument's text is compared with this instance's text, ignoring case.
            if (source._source != null)
                return source._source.Equals(_source, StringComparison.OrdinalIgnoreCase);
            return false;
        }

        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Hashes ignoring case, so "VAL_PXI_CLK" and "val_pxi_clk" fall into the same hash
            // bucket.
            if (_source != null)
                return StringComparer.OrdinalIgnoreCase.GetHashCode(_source);
            return 0;
        }

        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // Returns the text as supplied, in its original case, or null.
            return _source;
        }
    }
}
