namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Describes the range information for display segments that correspond to characters in an LcdReport.
    /// </summary>
    [System.Serializable]
    public sealed class LcdSegments
    {
        /// <summary>
        /// Seven flags, A through G, one per segment of a character. All start false because the
        /// constructor sets nothing.
        /// </summary>
        private bool _a;
        private bool _b;
        private bool _c;
        private bool _d;
        private bool _e;
        private bool _f;
        private bool _g;

        /// <summary>
        /// Gets a value indicating the outcome of the analysis for the corresponding segment.
        /// </summary>
        public bool A
        {
            get
            {
                return _a;
            }

            set
            {
                _a = value;
            }
        }

        /// <summary>
        /// Gets a value indicating the outcome of the analysis for the corresponding segment.
        /// </summary>
        public bool B
        {
            get
            {
                return _b;
            }

            set
            {
                _b = value;
            }
        }

        /// <summary>
        /// Gets a value indicating the outcome of the analysis for the corresponding segment.
        /// </summary>
        public bool C
        {
            get
            {
                return _c;
            }

            set
            {
                _c = value;
            }
        }

        /// <summary>
        /// Gets a value indicating the outcome of the analysis for the corresponding segment.
        /// </summary>
        public bool D
        {
            get
            {
                return _d;
            }

            set
            {
                _d = value;
            }
        }

        /// <summary>
        /// Gets a value indicating the outcome of the analysis for the corresponding segment.
        /// </summary>
        public bool E
        {
            get
            {
                return _e;
            }

            set
            {
                _e = value;
            }
        }

        /// <summary>
        /// Gets a value indicating the outcome of the analysis for the corresponding segment.
        /// </summary>
        public bool F
        {
            get
            {
                return _f;
            }

            set
            {
                _f = value;
            }
        }

        /// <summary>
        /// Gets a value indicating the outcome of the analysis for the corresponding segment.
        /// </summary>
        public bool G
        {
            get
            {
                return _g;
            }

            set
            {
                _g = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LcdSegments"/> class.
        /// </summary>
        public LcdSegments()
        {
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(LcdSegments other)
        {
            // Equal only when all seven segments match.
            return other != null
                && _a == other._a
                && _b == other._b
                && _c == other._c
                && _d == other._d
                && _e == other._e
                && _f == other._f
                && _g == other._g;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((LcdSegments)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // A bool hashes to 1 or 0, so this XOR is the parity of the set segments and can only
            // be 0 or 1. For example, A, B and C set give 1 ^ 1 ^ 1 = 1, the same as A alone.
            return _a.GetHashCode() ^ _b.GetHashCode() ^ _c.GetHashCode() ^ _d.GetHashCode() ^ _e.GetHashCode() ^ _f.GetHashCode() ^ _g.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Bool ToString gives "True" or "False" in every culture.
            return "LcdSegments: A=" + _a.ToString() + ", B=" + _b.ToString() + ", C=" + _c.ToString() + ", D=" + _d.ToString()
                 + ", E=" + _e.ToString() + ", F=" + _f.ToString() + ", G=" + _g.ToString();
        }
    }
}
