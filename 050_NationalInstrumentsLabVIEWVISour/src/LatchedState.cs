using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Latches whether or not a bool has ever been true and maintains that state until the value is retrieved.
    /// </summary>
    /// <example>
    ///	LatchedState shouldPerformAction = new LatchedState(false);
    ///	// later in method
    ///	shouldPerformAction = true;
    ///	// still later
    ///	if(shouldPerformAction)
    ///	{
    ///	// now shoudlPerformAction.Value == false
    ///		PerformAction();
    ///	}
    ///	// sometime much later
    ///	if(shouldPerformAction)
    ///	{
    ///	// still false
    ///		PerformAction();
    ///	}
    ///	</example>
    public class LatchedState
    {
        /// <summary>
        /// Set the initial value for the LatchedState.
        /// </summary>
        public LatchedState(bool value)
        {
            Value = value;
        }

        /// <summary>
        /// Whether or not the current state value has never been retrieved.
        /// </summary>
        /// <example>
        ///	LatchedState bigRedFlag = new LatchedState(false);
        ///	// later in method
        ///	bigRedFlag = true;
        ///	// now bigRedFlag.Latched = true;
        ///	// still later
        ///	if(bigRedFlag)
        ///	{
        ///	// now bigRedFlag.Latched = false;
        ///	// do something
        ///	}
        ///	</example>
        public bool Latched
        {
            get { return _latched; }
            set { _latched = value; }
        }

        /// <summary>
        /// Get the current latched value.  Also sets the Latched property to false.
        /// True if the value has ever been set to true.
        /// </summary>
        public bool Value
        {
            get
            {
                // Reading Value is destructive: it returns the stored value and then clears both
                // flags, so the next read gives false unless true was set again.
                bool ret = _value;
                _value = false;
                _latched = false;
                return ret;
            }
            set
            {
                // Only the first true is stored; false, or a second true, is ignored until Value
                // is read.
                if (!_latched && value)
                {
                    _value = value;
                    _latched = true;
                }
            }
        }

        // implicit cast from bool
        /// <summary>
        /// Get the LatchedState for a given bool.
        /// </summary>
        public static implicit operator LatchedState(bool value)
        {
            // Assigning a bool to a LatchedState variable replaces the instance instead of calling
            // the Value setter, so an earlier latched true is discarded.
            return new LatchedState(value);
        }

        /// <summary>
        /// Explicit bool to LatchedState conversion.
        /// </summary>
        public static LatchedState FromBool(bool value)
        {
            return new LatchedState(value);
        }

        // implicit cast to bool
        /// <summary>
        /// LatchedState to bool conversion.
        /// </summary>
        /// <example>
        ///	if(bigRedFlag)
        /// { 
        ///   bigRedFlag = false;
        /// }
        /// </example>
        public static implicit operator bool(LatchedState value)
        {
            // Every implicit bool conversion, including an if test, reads Value and so consumes
            // the latch; a null instance converts to false.
            return value != null && value.Value;
        }

        /// <summary>
        /// Return the current value and reset the Latched flag.  This method
        /// makes code a bit clearer since people often mistakenly check LatchedState
        /// variables directly without retrieving the actual state value.
        /// </summary>
        /// <example>
        ///	if(bigRedFlag.Tobool())
        /// { 
        ///   bigRedFlag = false;
        /// }
        /// </example>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "Tobool",
            Justification = "Requireed for other CA issue")]
        public static bool Tobool(LatchedState value)
        {
            // A null value throws here, unlike the implicit conversion.
            return value.Value;
        }

        private bool _value;
        private bool _latched;
    }
}
