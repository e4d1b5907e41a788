namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class to buffer events.
    /// </summary>
    public class LatchedState
    {
        private bool _value;
        private bool _latched;

        /// <summary>
        /// Buffers the specified boolean value. 
        /// </summary>
        /// <param name="value">Any boolean</param>
        public LatchedState(bool value)
        {
            // Going through the setter means a false argument leaves the state unlatched and a
            // true one latches it.
            Value = value;
        }

        /// <summary>
        /// Gets or sets whether the object is latched.
        /// </summary>
        public bool Latched
        {
            // This property reads and writes the private latch flag that the value getter and
            // setter use.
            get { return _latched; }
            set { _latched = value; }
        }

        /// <summary>
        /// Used to buffer events.  
        /// A constructor sets the values to false and any value written after that and before the read, 
        /// will remain true.
        /// If reading a true value, the return value resets to false.
        /// </summary>
        public bool Value
        {
            get
            {
                // Reading clears the value and the latch, so each true is reported once; a second
                // read returns false until another true is written.
                bool returnValue = _value;
                _value = false;
                _latched = false;
                return returnValue;
            }
            set
            {
                // While latched, every write is ignored, including false, so a true stays buffered
                // until it is read.
                if (!_latched)
                {
                    // Writing false never clears a stored true; only a read does.
                    if (value)
                    {
                        _value = value;
                        _latched = true;
                    }
                }
            }
        }

        /// <summary>
        /// Implicitly converts a bool value to a Latched Object.
        /// </summary>
        /// <param name="value">Any boolean</param>
        /// <returns>A buffered Latched Boolean</returns>
        public static implicit operator LatchedState(bool value)
        {
            return new LatchedState(value);
        }

        /// <summary>
        /// Converts a bool value to a Latched Object.  This is specifically for LabVIEW users, since they do not always have
        /// an Implict Operator to use.
        /// </summary>
        /// <param name="value">Any boolean</param>
        /// <returns>A buffered Latched Boolean</returns>
        public static LatchedState FromBool(bool value)
        {
            return new LatchedState(value);
        }
        /// <summary>
        /// Implicitly converts a LatchState to a bool value.
        /// </summary>
        /// <param name="value">The LatchState where the value has been set to true.</param>
        /// <returns>The buffered boolean value.</returns>
        public static implicit operator bool(LatchedState value)
        {
            // A null reference converts to false; converting a non-null one consumes the buffered
            // value.
            return (value != null) ? value.Value : false;
        }
        /// <summary>
        /// Converts a LatchState value to a bool value.  This is specifically for LabVIEW users, since they do not always have
        /// an Implict Operator to use.
        /// </summary>
        /// <param name="value">The LatchState where the value has been set to true.</param>
        /// <returns>The buffered boolean value.</returns>
        public static bool Tobool(LatchedState value)
        {
            // Unlike the implicit conversion, this throws for null, and it also resets the latched
            // value.
            return (value.Value);
        }
    }
}
