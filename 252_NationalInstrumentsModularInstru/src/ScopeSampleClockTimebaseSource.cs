namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Specifies the behavior of ScopeSampleClockTimebaseSource normal constructor
    /// </summary>
    public sealed class ScopeSampleClockTimebaseSource
    {
        #region Fields
        #region Public Static Data Members
        /// <summary>
        /// Each well-known source is one shared instance created once, so it can be compared by
        /// reference or by value.
        /// </summary>
        private static readonly ScopeSampleClockTimebaseSource _clkIn = new ScopeSampleClockTimebaseSource("VAL_CLK_IN");
        private static readonly ScopeSampleClockTimebaseSource _noSource = new ScopeSampleClockTimebaseSource("VAL_NO_SOURCE");
        private static readonly ScopeSampleClockTimebaseSource _pfi0 = new ScopeSampleClockTimebaseSource("VAL_PFI_0");
        private static readonly ScopeSampleClockTimebaseSource _pfi1 = new ScopeSampleClockTimebaseSource("VAL_PFI_1");
        private static readonly ScopeSampleClockTimebaseSource _pfi2 = new ScopeSampleClockTimebaseSource("VAL_PFI_2");
        private static readonly ScopeSampleClockTimebaseSource _pxiStar = new ScopeSampleClockTimebaseSource("VAL_PXI_STAR");
        private static readonly ScopeSampleClockTimebaseSource _pxieDstarA = new ScopeSampleClockTimebaseSource("VAL_PXIE_DSTAR_A");
        #endregion
        #region private variables
        /// <summary>
        /// The driver string this value wraps. It can be null when built from a null string, and
        /// two null-wrapping values compare equal.
        /// </summary>
        private readonly string _source = null;
        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Private so that outside code can only get the shared instances or go through FromString
        /// and the string conversion.
        /// </summary>
        private ScopeSampleClockTimebaseSource(string source)
        {
            _source = source;
        }
        #endregion
        #region Public static members
        /// <summary>
        /// Use the CLK IN front panel connector as the signal source, and with automatic divisor calculation
        /// from the reference clock rate and input timebase rate.
        /// </summary>
        
        public static ScopeSampleClockTimebaseSource ClockIn
        {
            get { return _clkIn; }
        }
        /// <summary>
        /// Invalid Sample Clock Timebase Source
        /// </summary>
        
        public static ScopeSampleClockTimebaseSource NoSource
        {
            get { return _noSource; }
        }
        /// <summary>
        /// Use the PFI 0 front panel connector as the signal source, and with automatic divisor calculation
        /// from the reference clock rate and input timebase rate.
        /// </summary>
        
        public static ScopeSampleClockTimebaseSource Pfi0
        {
            get { return _pfi0; }
        }
        /// <summary>
        /// Use the PFI 1 front panel connector as the signal source, and with automatic divisor calculation
        /// from the reference clock rate and input timebase rate.
        /// </summary>
        
        public static ScopeSampleClockTimebaseSource Pfi1
        {
            get { return _pfi1; }
        }
        /// <summary>
        /// Use the PFI 2 front panel connector as the signal source, and with automatic divisor calculation
        /// from the reference clock rate and input timebase rate.
        /// </summary>
        
        public static ScopeSampleClockTimebaseSource Pfi2
        {
            get { return _pfi2; }
        }
        /// <summary>
        /// Use the PXI_STAR backplane line as the signal source, and with automatic divisor calculation
        /// from the reference clock rate and input timebase rate.
        /// </summary>
        
        public static ScopeSampleClockTimebaseSource PxiStar
        {
            get { return _pxiStar; }
        }
        /// <summary>
        /// Use the chassis DStar A line as the signal source. This is only valid on the M9037.
        /// </summary>
        
        public static ScopeSampleClockTimebaseSource PxieDStarA
        {
            get { return _pxieDstarA; }
        }
        #endregion
        #region Conversion methods and operators
        /// <summary>
        /// Converts a string to a ScopeSampleClockTimebaseSource.
        /// </summary>
        /// <param name="source">A source string.</param>
        /// <returns>A ScopeSampleClockTimebaseSource representing the source string.</returns>
        
        public static ScopeSampleClockTimebaseSource FromString(string source)
        {
            // Always builds a new instance and never returns a shared one. For example,
            // FromString("VAL_PFI_0") is a different object from Pfi0 but still equals it under ==
            // and Equals.
            return new ScopeSampleClockTimebaseSource(source);
        }

        /// <summary>
        /// Compares two ScopeSampleClockTimebaseSources objects for equality.
        /// </summary>
        /// <param name="source1">A ScopeSampleClockTimebaseSource object to compare.</param>
        /// <param name="source2">Another ScopeSampleClockTimebaseSource object to compare.</param>
        /// <returns>Returns true if the two objects are equal; otherwise, false.</returns>
        
        public static bool operator ==(ScopeSampleClockTimebaseSource source1, ScopeSampleClockTimebaseSource source2)
        {
            // Covers the same instance, and also both sides being null, before any field is read.
            if (ReferenceEquals(source1, source2))
            {
                return true;
            }
            // Exactly one side is null here. ReferenceEquals is used instead of == so this
            // operator does not call itself.
            if (ReferenceEquals(source1, null) || ReferenceEquals(source2, null))
            {
                return false;
            }
            // Two values that both wrap a null string count as equal.
            if (source1._source == null && source2._source == null)
            {
                return true;
            }
            // The match ignores case by ordinal rules, so "val_clk_in" equals ClockIn.
            return source1._source?.Equals(source2._source, System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Compares two ScopeSampleClockTimebaseSources objects for inequality.
        /// </summary>
        /// <param name="source1">A ScopeSampleClockTimebaseSource object to compare.</param>
        /// <param name="source2">Another ScopeSampleClockTimebaseSource object to compare.</param>
        /// <returns>Returns true if the two objects are different; otherwise, false.</returns>
        
        public static bool operator !=(ScopeSampleClockTimebaseSource source1, ScopeSampleClockTimebaseSource source2)
        {
            // Defined through == so that the two operators can never disagree.
            return !(source1 == source2);
        }

        /// <summary>
        /// Converts a ScopeSampleClockTimebaseSource to a string.
        /// </summary>
        /// <param name="source">The ScopeSampleClockTimebaseSource to convert.</param>
        /// <returns>A string representing the ScopeSampleClockTimebaseSource.</returns>
        
        public static implicit operator string(ScopeSampleClockTimebaseSource source)
        {
            // This calls the overloaded !=, which reaches ReferenceEquals and so does not loop. A
            // null object gives a null string.
            if (source != null)
            {
                return source._source;
            }
            return null;
        }

        /// <summary>
        /// Implicitly converts a String to a ScopeSampleClockTimebaseSource.
        /// </summary>
        /// <param name="source">A source string.</param>
        /// <returns>A ScopeSampleClockTimebaseSource representing the source string.</returns>
        
        public static implicit operator ScopeSampleClockTimebaseSource(string source)
        {
            // Lets a plain string be passed wherever this type is expected. Each conversion
            // creates a new instance.
            return FromString(source);
        }

        /// <summary>
        /// Compares two ScopeSampleClockTimebaseSources objects for equality.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>Returns true if the two objects are equal; otherwise, false.</returns>
        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // A null or a different type becomes null here, and the typed overload then returns
            // false.
            ScopeSampleClockTimebaseSource rhs = obj as ScopeSampleClockTimebaseSource;
            return Equals(rhs);
        }

        /// <summary>
        /// Compares two ScopeSampleClockTimebaseSources objects for equality.
        /// </summary>
        /// <param name="source">A ScopeSampleClockTimebaseSource object to compare.</param>
        /// <returns>Returns true if the two objects are equal; otherwise, false.</returns>
        
        public bool Equals(ScopeSampleClockTimebaseSource source)
        {
            // Casting to object makes this a reference null check and avoids the overloaded ==.
            if (source == (object)null)
            {
                return false;
            }

            if (_source == null && source._source == null)
            {
                return true;
            }

            // Ignores case the same way as the == operator.
            return source._source?.Equals(_source, System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            if (_source != null)
            {
                return System.StringComparer.OrdinalIgnoreCase.GetHashCode(_source);
            }

            // A value that wraps a null string hashes to zero.
            return 0;
        }

        /// <summary>
        /// Returns a string that represents the current ScopeSampleClockTimebaseSource.
        /// </summary>
        /// <returns>A string that represents the current ScopeSampleClockTimebaseSource.</returns>
        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // Returns the wrapped driver string unchanged, which may be null.
            return _source;
        }
        #endregion
    }
}
