using System;
using System.Linq;

using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Specifies a terminal to route an exported signal to.
    /// </summary>
    public sealed class ScopeAdvanceTriggerExportedOutputTerminal
    {
        /// <summary>
        /// Holds the raw terminal name that is passed to the driver. It may be null when an
        /// instance is built from a null string, so equality, hashing and conversion all have to
        /// cope with a null value.
        /// </summary>
        private readonly string _source;

        /// <summary>
        /// The predefined terminals are shared singletons. Code can still build equal but distinct
        /// instances through FromString or the implicit string conversion, so callers must compare
        /// with == or Equals and never by reference.
        /// </summary>
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _aux0Pfi0 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_0");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _aux0Pfi1 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_1");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _aux0Pfi2 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_2");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _aux0Pfi3 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_3");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _aux0Pfi4 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_4");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _aux0Pfi5 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_5");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _aux0Pfi6 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_6");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _aux0Pfi7 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_AUX_0_PFI_7");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _clkOut = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_CLK_OUT");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _noSource = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_NO_SOURCE");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _pfi0 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_PFI_0");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _pfi1 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_PFI_1");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _pfi2 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_PFI_2");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _pxiStar = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_PXI_STAR");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _rtsi0 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_RTSI_0");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _rtsi1 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_RTSI_1");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _rtsi2 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_RTSI_2");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _rtsi3 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_RTSI_3");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _rtsi4 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_RTSI_4");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _rtsi5 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_RTSI_5");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _rtsi6 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_RTSI_6");
        private static readonly ScopeAdvanceTriggerExportedOutputTerminal _rtsi7 = new ScopeAdvanceTriggerExportedOutputTerminal("VAL_RTSI_7");

        /// <summary>
        /// Prevents nondefined values from being created.
        /// </summary>
        /// <param name="source">The value of the source to wrap.</param>
        private ScopeAdvanceTriggerExportedOutputTerminal(string source)
        {
            // No validation is done here, so any string, including null or an empty string,
            // becomes a valid instance.
            _source = source;
        }

        /// <summary>
        /// The terminal which is Aux0Pfi0.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Aux0Pfi0
        {
            get { return _aux0Pfi0; }
        }

        /// <summary>
        /// The terminal which is Auxiliary0Pfi1.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Aux0Pfi1
        {
            get { return _aux0Pfi1; }
        }

        /// <summary>
        /// The terminal which is Auxiliary0Pfi2.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Aux0Pfi2
        {
            get { return _aux0Pfi2; }
        }

        /// <summary>
        /// The terminal which is Auxiliary0Pfi3.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Aux0Pfi3
        {
            get { return _aux0Pfi3; }
        }

        /// <summary>
        /// The terminal which is Auxiliary0Pfi4.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Aux0Pfi4
        {
            get { return _aux0Pfi4; }
        }

        /// <summary>
        /// The terminal which is Auxiliary0Pfi5.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Aux0Pfi5
        {
            get { return _aux0Pfi5; }
        }

        /// <summary>
        /// The terminal which is Auxiliary0Pfi6.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Aux0Pfi6
        {
            get { return _aux0Pfi6; }
        }

        /// <summary>
        /// The terminal which is Auxiliary0Pfi7.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Aux0Pfi7
        {
            get { return _aux0Pfi7; }
        }

        /// <summary>
        /// The terminal which is ClockOut.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal ClockOut
        {
            get { return _clkOut; }
        }

        /// <summary>
        /// The terminal which is NoSource.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal NoSource
        {
            get { return _noSource; }
        }

        /// <summary>
        /// The terminal which is LocalPfi0.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Pfi0
        {
            get { return _pfi0; }
        }

        /// <summary>
        /// The terminal which is LocalPfi1.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Pfi1
        {
            get { return _pfi1; }
        }

        /// <summary>
        /// The terminal which is LocalPfi2.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Pfi2
        {
            get { return _pfi2; }
        }

        /// <summary>
        /// The terminal which is PxiStar.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal PxiStar
        {
            get { return _pxiStar; }
        }

        /// <summary>
        /// The terminal which is Rtsi0.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Rtsi0
        {
            get { return _rtsi0; }
        }

        /// <summary>
        /// The terminal which is Rtsi1.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Rtsi1
        {
            get { return _rtsi1; }
        }

        /// <summary>
        /// The terminal which is Rtsi2.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Rtsi2
        {
            get { return _rtsi2; }
        }

        /// <summary>
        /// The terminal which is Rtsi3.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Rtsi3
        {
            get { return _rtsi3; }
        }

        /// <summary>
        /// The terminal which is Rtsi4.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Rtsi4
        {
            get { return _rtsi4; }
        }

        /// <summary>
        /// The terminal which is Rtsi5.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Rtsi5
        {
            get { return _rtsi5; }
        }

        /// <summary>
        /// The terminal which is Rtsi6.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Rtsi6
        {
            get { return _rtsi6; }
        }

        /// <summary>
        /// The terminal which is Rtsi7.
        /// </summary>
        public static ScopeAdvanceTriggerExportedOutputTerminal Rtsi7
        {
            get { return _rtsi7; }
        }

        #region Properties

        /// <summary>
        /// From string.
        /// </summary>
        /// <param name="source">The value of the source to wrap.</param>
        /// <returns>A ScopeAdvanceTriggerExportedOutputTerminal instance.</returns>
        public static ScopeAdvanceTriggerExportedOutputTerminal FromString(string source)
        {
            // Every call returns a new instance, even for a name that matches a predefined
            // terminal. For example, FromString("VAL_PFI_0") == Pfi0 is true, but ReferenceEquals
            // on the two is false.
            return new ScopeAdvanceTriggerExportedOutputTerminal(source);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="source1">The first source.</param>
        /// <param name="source2">The second source.</param>
        /// <returns>Whether the instances are equal.</returns>
        public static bool operator ==(ScopeAdvanceTriggerExportedOutputTerminal source1, ScopeAdvanceTriggerExportedOutputTerminal source2)
        {
            // This also covers two null references, so null == null returns true without touching
            // _source.
            if (ReferenceEquals(source1, source2))
            {
                return true;
            }

            // Only one side can be null at this point, because the reference check above has
            // already handled both being null.
            if (ReferenceEquals(source1, null) || ReferenceEquals(source2, null))
            {
                return false;
            }

            // Two instances that both wrap a null string count as equal. Without this check the
            // null-conditional below would return false for them.
            if (source1._source == null && source2._source == null)
            {
                return true;
            }

            // The comparison ignores case, so "val_pfi_0" equals "VAL_PFI_0". It is false when
            // only this instance's string is null.
            return source1._source?.Equals(source2._source, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Not-equals.
        /// </summary>
        /// <param name="source1">The first source.</param>
        /// <param name="source2">The second source.</param>
        /// <returns>Whether the instances are unequal.</returns>
        public static bool operator !=(ScopeAdvanceTriggerExportedOutputTerminal source1, ScopeAdvanceTriggerExportedOutputTerminal source2)
        {
            // Defined through == so that the null handling and case rules stay the same for both
            // operators.
            return !(source1 == source2);
        }

        /// <summary>
        /// Converts from one type to another.
        /// </summary>
        /// <param name="source">The instance to convert.</param>
        /// <returns>The string value.</returns>
        public static implicit operator string(ScopeAdvanceTriggerExportedOutputTerminal source)
        {
            // A null instance converts to a null string rather than throwing, so a missing
            // terminal passes through as null.
            return source == null ? null : source._source;
        }

        /// <summary>
        /// Converts from one type to another.
        /// </summary>
        /// <param name="source">The instance to convert.</param>
        /// <returns>Created type from value.</returns>
        public static implicit operator ScopeAdvanceTriggerExportedOutputTerminal(string source)
        {
            // The conversion never returns null; a null string yields an instance that wraps null.
            return FromString(source);
        }

        /// <summary>
        /// Overrides Equal.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The equal check.</returns>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            var source = obj as ScopeAdvanceTriggerExportedOutputTerminal;
            // An obj of any other type becomes null here and so compares unequal.
            return Equals(source);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="source">The source to compare.</param>
        /// <returns>Whether the instances are equal.</returns>
        public bool Equals(ScopeAdvanceTriggerExportedOutputTerminal source)
        {
            // A null argument is never equal, even when this instance wraps a null string. The ==
            // operator gives the same result for that case.
            if (ReferenceEquals(source, null))
            {
                return false;
            }

            if (_source == null && source._source == null)
            {
                return true;
            }

            // This is symmetric with the operator: a case-insensitive ordinal match, and false
            // when only one side is null.
            return source._source?.Equals(_source, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Override for hash.
        /// </summary>
        /// <returns>The hash code.</returns>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // The hash must use the same case-insensitive comparer as Equals, so that "VAL_RTSI_0"
            // and "val_rtsi_0" fall in the same bucket in a dictionary or set. A null value hashes
            // to 0, which agrees with two null-wrapping instances being equal.
            return _source == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(_source);
        }

        /// <summary>
        /// Override for ToString method.
        /// </summary>
        /// <returns>String representation of object.</returns>
        [SecuritySafeCritical]
        public override string ToString()
        {
            // Returns the wrapped string unchanged, which may be null.
            return _source;
        }

        #endregion
    }
}
