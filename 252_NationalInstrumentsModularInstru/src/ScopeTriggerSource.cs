namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Specifies the behavior of ScopeTriggerSource normal constructor
    /// </summary>
    public sealed class ScopeTriggerSource
    {
        #region Fields
        #region Public Static Data Members
        /// <summary>
        /// Channel sources wrap the plain channel number as a string, for example "0" for Channel0.
        /// The other sources wrap named driver strings.
        /// </summary>
        private static readonly ScopeTriggerSource _channel0 = new ScopeTriggerSource("0");
        private static readonly ScopeTriggerSource _channel1 = new ScopeTriggerSource("1");
        private static readonly ScopeTriggerSource _channel2 = new ScopeTriggerSource("2");
        private static readonly ScopeTriggerSource _channel3 = new ScopeTriggerSource("3");
        private static readonly ScopeTriggerSource _channel4 = new ScopeTriggerSource("4");
        private static readonly ScopeTriggerSource _channel5 = new ScopeTriggerSource("5");
        private static readonly ScopeTriggerSource _channel6 = new ScopeTriggerSource("6");
        private static readonly ScopeTriggerSource _channel7 = new ScopeTriggerSource("7");
        private static readonly ScopeTriggerSource _aux0Pfi0 = new ScopeTriggerSource("VAL_AUX_0_PFI_0");
        private static readonly ScopeTriggerSource _aux0Pfi1 = new ScopeTriggerSource("VAL_AUX_0_PFI_1");
        private static readonly ScopeTriggerSource _aux0Pfi2 = new ScopeTriggerSource("VAL_AUX_0_PFI_2");
        private static readonly ScopeTriggerSource _aux0Pfi3 = new ScopeTriggerSource("VAL_AUX_0_PFI_3");
        private static readonly ScopeTriggerSource _aux0Pfi4 = new ScopeTriggerSource("VAL_AUX_0_PFI_4");
        private static readonly ScopeTriggerSource _aux0Pfi5 = new ScopeTriggerSource("VAL_AUX_0_PFI_5");
        private static readonly ScopeTriggerSource _aux0Pfi6 = new ScopeTriggerSource("VAL_AUX_0_PFI_6");
        private static readonly ScopeTriggerSource _aux0Pfi7 = new ScopeTriggerSource("VAL_AUX_0_PFI_7");
        private static readonly ScopeTriggerSource _external = new ScopeTriggerSource("VAL_EXTERNAL");
        private static readonly ScopeTriggerSource _immediate = new ScopeTriggerSource("VAL_IMMEDIATE");
        private static readonly ScopeTriggerSource _pfi0 = new ScopeTriggerSource("VAL_PFI_0");
        private static readonly ScopeTriggerSource _pfi1 = new ScopeTriggerSource("VAL_PFI_1");
        private static readonly ScopeTriggerSource _pfi2 = new ScopeTriggerSource("VAL_PFI_2");
        private static readonly ScopeTriggerSource _pxiStar = new ScopeTriggerSource("VAL_PXI_STAR");
        private static readonly ScopeTriggerSource _rtsi0 = new ScopeTriggerSource("VAL_RTSI_0");
        private static readonly ScopeTriggerSource _rtsi1 = new ScopeTriggerSource("VAL_RTSI_1");
        private static readonly ScopeTriggerSource _rtsi2 = new ScopeTriggerSource("VAL_RTSI_2");
        private static readonly ScopeTriggerSource _rtsi3 = new ScopeTriggerSource("VAL_RTSI_3");
        private static readonly ScopeTriggerSource _rtsi4 = new ScopeTriggerSource("VAL_RTSI_4");
        private static readonly ScopeTriggerSource _rtsi5 = new ScopeTriggerSource("VAL_RTSI_5");
        private static readonly ScopeTriggerSource _rtsi6 = new ScopeTriggerSource("VAL_RTSI_6");
        private static readonly ScopeTriggerSource _rtsi7 = new ScopeTriggerSource("VAL_RTSI_7");
        private static readonly ScopeTriggerSource _swTrigFunc = new ScopeTriggerSource("VAL_SW_TRIG_FUNC");
        #endregion
        #region private variables
        /// <summary>
        /// The driver source string this value wraps. It can be null when built from a null string.
        /// </summary>
        private readonly string _source = null;
        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Private so that outside code can only get the shared instances or go through FromString
        /// and the string conversion.
        /// </summary>
        private ScopeTriggerSource(string source)
        {
            _source = source;
        }
        #endregion
        #region Public static members

        public static ScopeTriggerSource Channel0
        {
            get { return _channel0; }
        }

        public static ScopeTriggerSource Channel1
        {
            get { return _channel1; }
        }

        public static ScopeTriggerSource Channel2
        {
            get { return _channel2; }
        }

        public static ScopeTriggerSource Channel3
        {
            get { return _channel3; }
        }

        public static ScopeTriggerSource Channel4
        {
            get { return _channel4; }
        }

        public static ScopeTriggerSource Channel5
        {
            get { return _channel5; }
        }

        public static ScopeTriggerSource Channel6
        {
            get { return _channel6; }
        }

        public static ScopeTriggerSource Channel7
        {
            get { return _channel7; }
        }

        public static ScopeTriggerSource Aux0Pfi0
        {
            get { return _aux0Pfi0; }
        }

        public static ScopeTriggerSource Aux0Pfi1
        {
            get { return _aux0Pfi1; }
        }

        public static ScopeTriggerSource Aux0Pfi2
        {
            get { return _aux0Pfi2; }
        }

        public static ScopeTriggerSource Aux0Pfi3
        {
            get { return _aux0Pfi3; }
        }

        public static ScopeTriggerSource Aux0Pfi4
        {
            get { return _aux0Pfi4; }
        }

        public static ScopeTriggerSource Aux0Pfi5
        {
            get { return _aux0Pfi5; }
        }

        public static ScopeTriggerSource Aux0Pfi6
        {
            get { return _aux0Pfi6; }
        }

        public static ScopeTriggerSource Aux0Pfi7
        {
            get { return _aux0Pfi7; }
        }
        /// <summary>
        /// External analog trigger (AI REQ).
        /// </summary>
        
        public static ScopeTriggerSource External
        {
            get { return _external; }
        }
        /// <summary>
        /// No trigger source.
        /// </summary>
        
        public static ScopeTriggerSource Immediate
        {
            get { return _immediate; }
        }

        public static ScopeTriggerSource Pfi0
        {
            get { return _pfi0; }
        }

        public static ScopeTriggerSource Pfi1
        {
            get { return _pfi1; }
        }

        public static ScopeTriggerSource Pfi2
        {
            get { return _pfi2; }
        }
        /// <summary>
        /// Backplane input from the PXI_STAR backplane line.
        /// </summary>
        
        public static ScopeTriggerSource PxiStar
        {
            get { return _pxiStar; }
        }

        public static ScopeTriggerSource Rtsi0
        {
            get { return _rtsi0; }
        }

        public static ScopeTriggerSource Rtsi1
        {
            get { return _rtsi1; }
        }

        public static ScopeTriggerSource Rtsi2
        {
            get { return _rtsi2; }
        }

        public static ScopeTriggerSource Rtsi3
        {
            get { return _rtsi3; }
        }

        public static ScopeTriggerSource Rtsi4
        {
            get { return _rtsi4; }
        }

        public static ScopeTriggerSource Rtsi5
        {
            get { return _rtsi5; }
        }

        public static ScopeTriggerSource Rtsi6
        {
            get { return _rtsi6; }
        }

        public static ScopeTriggerSource Rtsi7
        {
            get { return _rtsi7; }
        }
        /// <summary>
        /// The software trigger function.
        /// </summary>
        
        public static ScopeTriggerSource SoftwareTriggerFunction
        {
            get { return _swTrigFunc; }
        }
        #endregion
        #region Conversion methods and operators
        /// <summary>
        /// Converts a string to a ScopeTriggerSource.
        /// </summary>
        /// <param name="source">A source string.</param>
        /// <returns>A ScopeTriggerSource representing the source string.</returns>
        
        public static ScopeTriggerSource FromString(string source)
        {
            // Always builds a new instance. For example, FromString("3") is a different object
            // from Channel3 but still equals it.
            return new ScopeTriggerSource(source);
        }

        /// <summary>
        /// Compares two ScopeTriggerSources objects for equality.
        /// </summary>
        /// <param name="source1">A ScopeTriggerSource object to compare.</param>
        /// <param name="source2">Another ScopeTriggerSource object to compare.</param>
        /// <returns>Returns true if the two objects are equal; otherwise, false.</returns>
        
        public static bool operator ==(ScopeTriggerSource source1, ScopeTriggerSource source2)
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
            // The match ignores case by ordinal rules, so "val_external" equals External.
            return source1._source?.Equals(source2._source, System.StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Compares two ScopeTriggerSources objects for inequality.
        /// </summary>
        /// <param name="source1">A ScopeTriggerSource object to compare.</param>
        /// <param name="source2">Another ScopeTriggerSource object to compare.</param>
        /// <returns>Returns true if the two objects are different; otherwise, false.</returns>
        
        public static bool operator !=(ScopeTriggerSource source1, ScopeTriggerSource source2)
        {
            // Defined through == so that the two operators can never disagree.
            return !(source1 == source2);
        }

        /// <summary>
        /// Converts a ScopeTriggerSource to a string.
        /// </summary>
        /// <param name="source">The ScopeTriggerSource to convert.</param>
        /// <returns>A string representing the ScopeTriggerSource.</returns>
        
        public static implicit operator string(ScopeTriggerSource source)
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
        /// Implicitly converts a String to a ScopeTriggerSource.
        /// </summary>
        /// <param name="source">A source string.</param>
        /// <returns>A ScopeTriggerSource representing the source string.</returns>
        
        public static implicit operator ScopeTriggerSource(string source)
        {
            // Lets a plain string such as "0" be passed wherever a trigger source is expected.
            // Each conversion creates a new instance.
            return FromString(source);
        }

        /// <summary>
        /// Compares two ScopeTriggerSources objects for equality.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>Returns true if the two objects are equal; otherwise, false.</returns>
        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // A null or a different type becomes null here, and the typed overload then returns
            // false.
            ScopeTriggerSource rhs = obj as ScopeTriggerSource;
            return Equals(rhs);
        }

        /// <summary>
        /// Compares two ScopeTriggerSources objects for equality.
        /// </summary>
        /// <param name="source">A ScopeTriggerSource object to compare.</param>
        /// <returns>Returns true if the two objects are equal; otherwise, false.</returns>
        
        public bool Equals(ScopeTriggerSource source)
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
        /// Returns a string that represents the current ScopeTriggerSource.
        /// </summary>
        /// <returns>A string that represents the current ScopeTriggerSource.</returns>
        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // Returns the wrapped driver string unchanged, which may be null.
            return _source;
        }
        #endregion
    }
}
