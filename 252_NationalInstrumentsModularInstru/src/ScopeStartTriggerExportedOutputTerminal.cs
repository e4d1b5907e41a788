namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Specifies the behavior of OutputTerminal normal constructor
    /// </summary>
    public sealed class ScopeStartTriggerExportedOutputTerminal
    {
        #region Fields
        #region Public Static Data Members
        /// <summary>
        /// Each well-known terminal is one shared instance created once.
        /// </summary>
        private static readonly ScopeStartTriggerExportedOutputTerminal _aux0Pfi0 = new ScopeStartTriggerExportedOutputTerminal("VAL_AUX_0_PFI_0");
        private static readonly ScopeStartTriggerExportedOutputTerminal _aux0Pfi1 = new ScopeStartTriggerExportedOutputTerminal("VAL_AUX_0_PFI_1");
        private static readonly ScopeStartTriggerExportedOutputTerminal _aux0Pfi2 = new ScopeStartTriggerExportedOutputTerminal("VAL_AUX_0_PFI_2");
        private static readonly ScopeStartTriggerExportedOutputTerminal _aux0Pfi3 = new ScopeStartTriggerExportedOutputTerminal("VAL_AUX_0_PFI_3");
        private static readonly ScopeStartTriggerExportedOutputTerminal _aux0Pfi4 = new ScopeStartTriggerExportedOutputTerminal("VAL_AUX_0_PFI_4");
        private static readonly ScopeStartTriggerExportedOutputTerminal _aux0Pfi5 = new ScopeStartTriggerExportedOutputTerminal("VAL_AUX_0_PFI_5");
        private static readonly ScopeStartTriggerExportedOutputTerminal _aux0Pfi6 = new ScopeStartTriggerExportedOutputTerminal("VAL_AUX_0_PFI_6");
        private static readonly ScopeStartTriggerExportedOutputTerminal _aux0Pfi7 = new ScopeStartTriggerExportedOutputTerminal("VAL_AUX_0_PFI_7");
        private static readonly ScopeStartTriggerExportedOutputTerminal _clkOut = new ScopeStartTriggerExportedOutputTerminal("VAL_CLK_OUT");
        private static readonly ScopeStartTriggerExportedOutputTerminal _noSource = new ScopeStartTriggerExportedOutputTerminal("VAL_NO_SOURCE");
        private static readonly ScopeStartTriggerExportedOutputTerminal _pfi0 = new ScopeStartTriggerExportedOutputTerminal("VAL_PFI_0");
        private static readonly ScopeStartTriggerExportedOutputTerminal _pfi1 = new ScopeStartTriggerExportedOutputTerminal("VAL_PFI_1");
        private static readonly ScopeStartTriggerExportedOutputTerminal _pfi2 = new ScopeStartTriggerExportedOutputTerminal("VAL_PFI_2");
        private static readonly ScopeStartTriggerExportedOutputTerminal _pxiStar = new ScopeStartTriggerExportedOutputTerminal("VAL_PXI_STAR");
        private static readonly ScopeStartTriggerExportedOutputTerminal _rtsi0 = new ScopeStartTriggerExportedOutputTerminal("VAL_RTSI_0");
        private static readonly ScopeStartTriggerExportedOutputTerminal _rtsi1 = new ScopeStartTriggerExportedOutputTerminal("VAL_RTSI_1");
        private static readonly ScopeStartTriggerExportedOutputTerminal _rtsi2 = new ScopeStartTriggerExportedOutputTerminal("VAL_RTSI_2");
        private static readonly ScopeStartTriggerExportedOutputTerminal _rtsi3 = new ScopeStartTriggerExportedOutputTerminal("VAL_RTSI_3");
        private static readonly ScopeStartTriggerExportedOutputTerminal _rtsi4 = new ScopeStartTriggerExportedOutputTerminal("VAL_RTSI_4");
        private static readonly ScopeStartTriggerExportedOutputTerminal _rtsi5 = new ScopeStartTriggerExportedOutputTerminal("VAL_RTSI_5");
        private static readonly ScopeStartTriggerExportedOutputTerminal _rtsi6 = new ScopeStartTriggerExportedOutputTerminal("VAL_RTSI_6");
        private static readonly ScopeStartTriggerExportedOutputTerminal _rtsi7 = new ScopeStartTriggerExportedOutputTerminal("VAL_RTSI_7");
        #endregion
        #region private variables
        /// <summary>
        /// The driver terminal string this value wraps. It can be null when built from a null
        /// string.
        /// </summary>
        private readonly string _source = null;
        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Private so that outside code can only get the shared instances or go through FromString
        /// and the string conversion.
        /// </summary>
        private ScopeStartTriggerExportedOutputTerminal(string source)
        {
            _source = source;
        }
        #endregion
        #region Public static members

        public static ScopeStartTriggerExportedOutputTerminal Aux0Pfi0
        {
            get { return _aux0Pfi0; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Aux0Pfi1
        {
            get { return _aux0Pfi1; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Aux0Pfi2
        {
            get { return _aux0Pfi2; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Aux0Pfi3
        {
            get { return _aux0Pfi3; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Aux0Pfi4
        {
            get { return _aux0Pfi4; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Aux0Pfi5
        {
            get { return _aux0Pfi5; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Aux0Pfi6
        {
            get { return _aux0Pfi6; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Aux0Pfi7
        {
            get { return _aux0Pfi7; }
        }

        public static ScopeStartTriggerExportedOutputTerminal ClockOut
        {
            get { return _clkOut; }
        }
        /// <summary>
        /// Invalid Start Trigger Output Terminal
        /// </summary>
        
        public static ScopeStartTriggerExportedOutputTerminal NoSource
        {
            get { return _noSource; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Pfi0
        {
            get { return _pfi0; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Pfi1
        {
            get { return _pfi1; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Pfi2
        {
            get { return _pfi2; }
        }
        /// <summary>
        /// Backplane output to the PXI_STAR backplane line.
        /// </summary>
        
        public static ScopeStartTriggerExportedOutputTerminal PxiStar
        {
            get { return _pxiStar; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Rtsi0
        {
            get { return _rtsi0; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Rtsi1
        {
            get { return _rtsi1; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Rtsi2
        {
            get { return _rtsi2; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Rtsi3
        {
            get { return _rtsi3; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Rtsi4
        {
            get { return _rtsi4; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Rtsi5
        {
            get { return _rtsi5; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Rtsi6
        {
            get { return _rtsi6; }
        }

        public static ScopeStartTriggerExportedOutputTerminal Rtsi7
        {
            get { return _rtsi7; }
        }
        #endregion
        #region Conversion methods and operators
        /// <summary>
        /// Converts a string to a ScopeStartTriggerExportedOutputTerminal.
        /// </summary>
        /// <param name="source">A source string.</param>
        /// <returns>A ScopeStartTriggerExportedOutputTerminal representing the source string.</returns>
        
        public static ScopeStartTriggerExportedOutputTerminal FromString(string source)
        {
            // Always builds a new instance. For example, FromString("VAL_RTSI_0") is a different
            // object from Rtsi0 but still equals it.
            return new ScopeStartTriggerExportedOutputTerminal(source);
        }

        /// <summary>
        /// Compares two ScopeStartTriggerExportedOutputTerminal objects for equality.
        /// </summary>
        /// <param name="source1">A ScopeStartTriggerExportedOutputTerminal object to compare.</param>
        /// <param name="source2">Another ScopeStartTriggerExportedOutputTerminal object to compare.</param>
        /// <returns>Returns true if the two objects are equal; otherwise, false.</returns>
        
        public static bool operator ==(ScopeStartTriggerExportedOutputTerminal source1, ScopeStartTriggerExportedOutputTerminal source2)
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
            // The match ignores case by ordinal rules, so "val_pfi_1" equals Pfi1.
            return source1._source?.Equals(source2._source, System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Compares two ScopeStartTriggerExportedOutputTerminal objects for inequality.
        /// </summary>
        /// <param name="source1">A ScopeStartTriggerExportedOutputTerminal object to compare.</param>
        /// <param name="source2">Another ScopeStartTriggerExportedOutputTerminal object to compare.</param>
        /// <returns>Returns true if the two objects are different; otherwise, false.</returns>
        
        public static bool operator !=(ScopeStartTriggerExportedOutputTerminal source1, ScopeStartTriggerExportedOutputTerminal source2)
        {
            // Defined through == so that the two operators can never disagree.
            return !(source1 == source2);
        }

        /// <summary>
        /// Converts a ScopeStartTriggerExportedOutputTerminal to a string.
        /// </summary>
        /// <param name="source">The ScopeStartTriggerExportedOutputTerminal to convert.</param>
        /// <returns>A string representing the ScopeStartTriggerExportedOutputTerminal.</returns>
        
        public static implicit operator string(ScopeStartTriggerExportedOutputTerminal source)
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
        /// Implicitly converts a String to a ScopeStartTriggerExportedOutputTerminal.
        /// </summary>
        /// <param name="source">A source string.</param>
        /// <returns>A ScopeStartTriggerExportedOutputTerminal representing the source string.</returns>
        
        public static implicit operator ScopeStartTriggerExportedOutputTerminal(string source)
        {
            // Lets a plain string be passed wherever a terminal is expected. Each conversion
            // creates a new instance.
            return FromString(source);
        }

        /// <summary>
        /// Compares two ScopeStartTriggerExportedOutputTerminal objects for equality.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>Returns true if the two objects are equal; otherwise, false.</returns>
        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // A null or a different type becomes null here, and the typed overload then returns
            // false.
            ScopeStartTriggerExportedOutputTerminal rhs = obj as ScopeStartTriggerExportedOutputTerminal;
            return Equals(rhs);
        }

        /// <summary>
        /// Compares two ScopeStartTriggerExportedOutputTerminal objects for equality.
        /// </summary>
        /// <param name="source">A ScopeStartTriggerExportedOutputTerminal object to compare.</param>
        /// <returns>Returns true if the two objects are equal; otherwise, false.</returns>
        
        public bool Equals(ScopeStartTriggerExportedOutputTerminal source)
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
        /// Returns a string that represents the current ScopeStartTriggerExportedOutputTerminal.
        /// </summary>
        /// <returns>A string that represents the current ScopeStartTriggerExportedOutputTerminal.</returns>
        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // Returns the wrapped driver string unchanged, which may be null.
            return _source;
        }
        #endregion
    }
}
