using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex
{
	/// <summary>
	/// Represents a string that is different from an enum in that you can make instances for strings not defined in the enum
	/// </summary>
    public sealed class ScopeClockSynchronizationPulseSource
	{
		/// <summary>
		/// Holds the terminal name exactly as given, case kept; it may be null when built from a
		/// null string, and nothing here checks the text against the predefined values.
		/// </summary>
		private readonly string _source;

		/// <summary>
		/// Each predefined value is one shared instance, so comparing against a property like
		/// NoSource works by reference or by case-insensitive text, and FromString("val_no_source")
		/// equals it too.
		/// </summary>
		private static readonly ScopeClockSynchronizationPulseSource _noSource = new ScopeClockSynchronizationPulseSource("VAL_NO_SOURCE");
		private static readonly ScopeClockSynchronizationPulseSource _pfi0 = new ScopeClockSynchronizationPulseSource("VAL_PFI_0");
		private static readonly ScopeClockSynchronizationPulseSource _pfi1 = new ScopeClockSynchronizationPulseSource("VAL_PFI_1");
		private static readonly ScopeClockSynchronizationPulseSource _pfi2 = new ScopeClockSynchronizationPulseSource("VAL_PFI_2");
		private static readonly ScopeClockSynchronizationPulseSource _rtsi0 = new ScopeClockSynchronizationPulseSource("VAL_RTSI_0");
		private static readonly ScopeClockSynchronizationPulseSource _rtsi1 = new ScopeClockSynchronizationPulseSource("VAL_RTSI_1");
		private static readonly ScopeClockSynchronizationPulseSource _rtsi2 = new ScopeClockSynchronizationPulseSource("VAL_RTSI_2");
		private static readonly ScopeClockSynchronizationPulseSource _rtsi3 = new ScopeClockSynchronizationPulseSource("VAL_RTSI_3");
		private static readonly ScopeClockSynchronizationPulseSource _rtsi4 = new ScopeClockSynchronizationPulseSource("VAL_RTSI_4");
		private static readonly ScopeClockSynchronizationPulseSource _rtsi5 = new ScopeClockSynchronizationPulseSource("VAL_RTSI_5");
		private static readonly ScopeClockSynchronizationPulseSource _rtsi6 = new ScopeClockSynchronizationPulseSource("VAL_RTSI_6");
		private static readonly ScopeClockSynchronizationPulseSource _rtsi7 = new ScopeClockSynchronizationPulseSource("VAL_RTSI_7");

        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'No Source'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource NoSource 
		{ 
			get 
			{
				return _noSource;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'PFI0'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Pfi0 
		{ 
			get 
			{
				return _pfi0;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'PFI1'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Pfi1 
		{ 
			get 
			{
				return _pfi1;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'PFI2'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Pfi2 
		{ 
			get 
			{
				return _pfi2;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'RTSI0'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Rtsi0 
		{ 
			get 
			{
				return _rtsi0;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'RTSI1'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Rtsi1 
		{ 
			get 
			{
				return _rtsi1;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'RTSI2'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Rtsi2 
		{ 
			get 
			{
				return _rtsi2;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'RTSI3'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Rtsi3 
		{ 
			get 
			{
				return _rtsi3;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'RTSI4'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Rtsi4 
		{ 
			get 
			{
				return _rtsi4;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'RTSI5'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Rtsi5 
		{ 
			get 
			{
				return _rtsi5;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'RTSI6'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Rtsi6 
		{ 
			get 
			{
				return _rtsi6;
			} 
		}
        /// <summary>
        /// Gets the ScopeClockSynchronizationPulseSource instance representing 'RTSI7'
        /// </summary>
        public static ScopeClockSynchronizationPulseSource Rtsi7 
		{ 
			get 
			{
				return _rtsi7;
			} 
		}

		/// <summary>
		/// Private so that new values come only through FromString or the implicit string
		/// conversion, which also means every call creates a fresh instance.
		/// </summary>
		private ScopeClockSynchronizationPulseSource(string source)
        {
			_source = source;
		}

        /// <summary>Converts the string representation to an instance of ScopeClockSynchronizationPulseSource </summary>
		public static ScopeClockSynchronizationPulseSource FromString(System.String source)
        {
			// Always allocates a new instance instead of returning one of the predefined ones, so
			// equality must be done by text rather than by reference; a null argument gives an
			// instance whose text is null.
			return new ScopeClockSynchronizationPulseSource(source);
		}

        /// <summary>Defines the == operator on two instances of ScopeClockSynchronizationPulseSource</summary>
        public static bool operator == (ScopeClockSynchronizationPulseSource source1, ScopeClockSynchronizationPulseSource source2) {

			// If both are null, or both are same instance, return true.
			if (Object.ReferenceEquals(source1, source2)) {
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)source1 == null) || ((object)source2 == null)) {
				return false;
			}

			// Two instances built from null strings are equal here, while an instance with null
			// text never equals one with real text, because the null-conditional below yields
			// false.
			if (source1._source == null && source2._source == null) {
				return true;
			}

			// OrdinalIgnoreCase keeps "VAL_PFI_0" and "val_pfi_0" equal, which matches GetHashCode
			// so the type works as a dictionary key.
			return (source1._source?.Equals(source2._source, System.StringComparison.OrdinalIgnoreCase) ?? false);
		}

        /// <summary>Defines the != operator on two instances of ScopeClockSynchronizationPulseSource</summary>
        public static bool operator != (ScopeClockSynchronizationPulseSource source1, ScopeClockSynchronizationPulseSource source2) {
            return !(source1 == source2);
		}

        /// <summary>Defines an implicit conversion of an instance of ScopeClockSynchronizationPulseSource to a string</summary>
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "These are value types and FromString is the named alternative to the conversion operator")]
        public static implicit operator string (ScopeClockSynchronizationPulseSource source)
        {
			// This goes through the overloaded ==, which returns true right away for a null
			// reference, so a null instance converts to a null string instead of throwing.
			if (source == ((ScopeClockSynchronizationPulseSource)null)) { 
				return null; 
			}

			return source._source;
		}

        /// <summary>Defines an implicit conversion of a string to an instance of ScopeClockSynchronizationPulseSource</summary>
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "These are value types and FromString is the named alternative to the conversion operator")]
        public static implicit operator ScopeClockSynchronizationPulseSource(System.String source)
        {
            // A null string converts to a non-null instance with null text, not to a null
            // reference, so checking the result with == null gives false.
            return ScopeClockSynchronizationPulseSource.FromString(source);
		}

        /// <summary>  Determines if this instance of ScopeClockSynchronizationPulseSource  is equal to another instance of ScopeClockSynchronizationPulseSource  </summary> 
        [SecuritySafeCritical]
        public override bool Equals(System.Object obj)
        {
            // Any other type, or null, becomes null through as, and Equals then returns false.
            ScopeClockSynchronizationPulseSource temp = (obj as ScopeClockSynchronizationPulseSource);
            return this.Equals(temp);
        }

        /// <summary>  Determines if this instance of ScopeClockSynchronizationPulseSource  is equal to another instance of ScopeClockSynchronizationPulseSource  </summary> 
        public bool Equals(ScopeClockSynchronizationPulseSource source)
        {
			// Uses the overloaded ==, which returns true only for an actual null reference here,
			// because an instance with null text still differs from null.
			if (source == ((ScopeClockSynchronizationPulseSource)null)) { 
				return false; 
			}

			// Mirrors the rule in ==, where two null texts count as equal; if one side changes,
			// change the other too or Equals and == will disagree.
			if (_source == null && source._source == null) {
				return true;
			}

			return (source._source?.Equals(_source, System.StringComparison.OrdinalIgnoreCase) ?? false);
		}

        /// <summary>  Computes the hash code of the current instance of ScopeClockSynchronizationPulseSource  </summary> 
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Must use the same case-insensitive comparer as Equals, or values differing only in
            // case would land in different hash buckets; null text hashes to 0.
            return (_source == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(_source));
        }

        /// <summary>  Returns the string value that this instance of ScopeClockSynchronizationPulseSource represents  </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
			// Can return null when the instance was built from a null string.
			return _source;
		}
	}
}
