using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex
{
	/// <summary>
	/// Represents a string that is different from an enum in that you can make instances for strings not defined in the enum
	/// </summary>
    public sealed class ScopeEndOfAcquisitionEventOutputTerminal
	{
		/// <summary>
		/// Holds the terminal name exactly as given, case kept; it may be null when built from a
		/// null string, and nothing here checks the text against the predefined values.
		/// </summary>
		private readonly string _source;

		/// <summary>
		/// Each predefined value is one shared instance; FromString gives new instances, so
		/// comparisons go by case-insensitive text and not by reference.
		/// </summary>
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _aux0Pfi0 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_AUX_0_PFI_0");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _aux0Pfi1 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_AUX_0_PFI_1");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _aux0Pfi2 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_AUX_0_PFI_2");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _aux0Pfi3 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_AUX_0_PFI_3");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _aux0Pfi4 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_AUX_0_PFI_4");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _aux0Pfi5 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_AUX_0_PFI_5");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _aux0Pfi6 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_AUX_0_PFI_6");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _aux0Pfi7 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_AUX_0_PFI_7");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _clkOut = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_CLK_OUT");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _noSource = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_NO_SOURCE");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _pfi0 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_PFI_0");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _pfi1 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_PFI_1");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _pfi2 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_PFI_2");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _pxiStar = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_PXI_STAR");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _rtsi0 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_RTSI_0");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _rtsi1 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_RTSI_1");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _rtsi2 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_RTSI_2");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _rtsi3 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_RTSI_3");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _rtsi4 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_RTSI_4");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _rtsi5 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_RTSI_5");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _rtsi6 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_RTSI_6");
		private static readonly ScopeEndOfAcquisitionEventOutputTerminal _rtsi7 = new ScopeEndOfAcquisitionEventOutputTerminal("VAL_RTSI_7");

        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Aux0 PFI_0'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Aux0Pfi0 
		{ 
			get 
			{
				return _aux0Pfi0;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Aux0 PFI_1'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Aux0Pfi1 
		{ 
			get 
			{
				return _aux0Pfi1;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Aux0 PFI_2'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Aux0Pfi2 
		{ 
			get 
			{
				return _aux0Pfi2;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Aux0 PFI_3'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Aux0Pfi3 
		{ 
			get 
			{
				return _aux0Pfi3;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Aux0 PFI_4'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Aux0Pfi4 
		{ 
			get 
			{
				return _aux0Pfi4;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Aux0 PFI_5'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Aux0Pfi5 
		{ 
			get 
			{
				return _aux0Pfi5;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Aux0 PFI_6'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Aux0Pfi6 
		{ 
			get 
			{
				return _aux0Pfi6;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Aux0 PFI_7'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Aux0Pfi7 
		{ 
			get 
			{
				return _aux0Pfi7;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Clock Out'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal ClockOut 
		{ 
			get 
			{
				return _clkOut;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'No Source'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal NoSource 
		{ 
			get 
			{
				return _noSource;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'PFI0'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Pfi0 
		{ 
			get 
			{
				return _pfi0;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'PFI1'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Pfi1 
		{ 
			get 
			{
				return _pfi1;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'PFI2'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Pfi2 
		{ 
			get 
			{
				return _pfi2;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'Pxi Star'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal PxiStar 
		{ 
			get 
			{
				return _pxiStar;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'RTSI0'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Rtsi0 
		{ 
			get 
			{
				return _rtsi0;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'RTSI1'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Rtsi1 
		{ 
			get 
			{
				return _rtsi1;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'RTSI2'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Rtsi2 
		{ 
			get 
			{
				return _rtsi2;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'RTSI3'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Rtsi3 
		{ 
			get 
			{
				return _rtsi3;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'RTSI4'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Rtsi4 
		{ 
			get 
			{
				return _rtsi4;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'RTSI5'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Rtsi5 
		{ 
			get 
			{
				return _rtsi5;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'RTSI6'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Rtsi6 
		{ 
			get 
			{
				return _rtsi6;
			} 
		}
        /// <summary>
        /// Gets the ScopeEndOfAcquisitionEventOutputTerminal instance representing 'RTSI7'
        /// </summary>
        public static ScopeEndOfAcquisitionEventOutputTerminal Rtsi7 
		{ 
			get 
			{
				return _rtsi7;
			} 
		}

		/// <summary>
		/// Private so that new values come only through FromString or the implicit string
		/// conversion.
		/// </summary>
		private ScopeEndOfAcquisitionEventOutputTerminal(string source)
        {
			_source = source;
		}

        /// <summary>Converts the string representation to an instance of ScopeEndOfAcquisitionEventOutputTerminal </summary>
		public static ScopeEndOfAcquisitionEventOutputTerminal FromString(System.String source)
        {
			// Always allocates a new instance, even for a predefined name, so
			// FromString("VAL_PFI_0") equals Pfi0 but is not the same reference; a null argument
			// gives an instance whose text is null.
			return new ScopeEndOfAcquisitionEventOutputTerminal(source);
		}

        /// <summary>Defines the == operator on two instances of ScopeEndOfAcquisitionEventOutputTerminal</summary>
        public static bool operator == (ScopeEndOfAcquisitionEventOutputTerminal source1, ScopeEndOfAcquisitionEventOutputTerminal source2) {

			// If both are null, or both are same instance, return true.
			if (Object.ReferenceEquals(source1, source2)) {
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)source1 == null) || ((object)source2 == null)) {
				return false;
			}

			// Two instances built from null strings are equal, while null text against real text
			// is unequal, because the null-conditional below yields false.
			if (source1._source == null && source2._source == null) {
				return true;
			}

			// OrdinalIgnoreCase makes "VAL_CLK_OUT" and "val_clk_out" equal, which matches
			// GetHashCode.
			return (source1._source?.Equals(source2._source, System.StringComparison.OrdinalIgnoreCase) ?? false);
		}

        /// <summary>Defines the != operator on two instances of ScopeEndOfAcquisitionEventOutputTerminal</summary>
        public static bool operator != (ScopeEndOfAcquisitionEventOutputTerminal source1, ScopeEndOfAcquisitionEventOutputTerminal source2) {
            return !(source1 == source2);
		}

        /// <summary>Defines an implicit conversion of an instance of ScopeEndOfAcquisitionEventOutputTerminal to a string</summary>
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "These are value types and FromString is the named alternative to the conversion operator")]
        public static implicit operator string (ScopeEndOfAcquisitionEventOutputTerminal source)
        {
			// Uses the overloaded ==, which is true only for a null reference here, so a null
			// instance gives a null string instead of throwing.
			if (source == ((ScopeEndOfAcquisitionEventOutputTerminal)null)) { 
				return null; 
			}

			return source._source;
		}

        /// <summary>Defines an implicit conversion of a string to an instance of ScopeEndOfAcquisitionEventOutputTerminal</summary>
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "These are value types and FromString is the named alternative to the conversion operator")]
        public static implicit operator ScopeEndOfAcquisitionEventOutputTerminal(System.String source)
        {
            // A null string becomes a non-null instance with null text, not a null reference.
            return ScopeEndOfAcquisitionEventOutputTerminal.FromString(source);
		}

        /// <summary>  Determines if this instance of ScopeEndOfAcquisitionEventOutputTerminal  is equal to another instance of ScopeEndOfAcquisitionEventOutputTerminal  </summary> 
        [SecuritySafeCritical]
        public override bool Equals(System.Object obj)
        {
            // Any other type, or null, becomes null through as, so Equals returns false.
            ScopeEndOfAcquisitionEventOutputTerminal temp = (obj as ScopeEndOfAcquisitionEventOutputTerminal);
            return this.Equals(temp);
        }

        /// <summary>  Determines if this instance of ScopeEndOfAcquisitionEventOutputTerminal  is equal to another instance of ScopeEndOfAcquisitionEventOutputTerminal  </summary> 
        public bool Equals(ScopeEndOfAcquisitionEventOutputTerminal source)
        {
			// Only a real null reference passes this test; an instance with null text goes on to
			// the text comparison.
			if (source == ((ScopeEndOfAcquisitionEventOutputTerminal)null)) { 
				return false; 
			}

			// Must match the null rule in ==, or Equals and == would disagree for instances built
			// from null strings.
			if (_source == null && source._source == null) {
				return true;
			}

			return (source._source?.Equals(_source, System.StringComparison.OrdinalIgnoreCase) ?? false);
		}

        /// <summary>  Computes the hash code of the current instance of ScopeEndOfAcquisitionEventOutputTerminal  </summary> 
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Uses the same case-insensitive comparer as Equals, so values that differ only in
            // case hash alike; null text hashes to 0.
            return (_source == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(_source));
        }

        /// <summary>  Returns the string value that this instance of ScopeEndOfAcquisitionEventOutputTerminal represents  </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
			// Returns the stored text unchanged, which may be null.
			return _source;
		}
	}
}
