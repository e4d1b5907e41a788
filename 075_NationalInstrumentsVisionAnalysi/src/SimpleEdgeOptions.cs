using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents options used to find simple edges
    /// </summary>
    [Serializable]
    public sealed class SimpleEdgeOptions
    {

        /// <summary>
        /// The defaults are an absolute level, threshold 128, hysteresis 0, process All and no
        /// subpixel.
        /// </summary>
        private LevelType _type;
        private Int32 _threshold;
        private Int32 _hysteresis;
        private EdgeProcess _process;
        private Boolean _subPixel;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SimpleEdgeOptions()
            : this(EdgeProcess.All)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="process">Specifies the edge polarity.</param>
        public SimpleEdgeOptions(EdgeProcess process)
            : this(process, false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="process">Specifies the edge polarity.</param>
        /// <param name="subPixel">Specifies whether to find subpixel edges.</param>
        public SimpleEdgeOptions(EdgeProcess process, Boolean subPixel)
        {
            _process = process;
            _subPixel = subPixel;
            //default
            _threshold = 128;
            _hysteresis = 0;
            _type = LevelType.Absolute;
        }

        #region Public Properties

        /// <summary>
        /// Specifies whether subpixel accuracy is performed on the detected edge positions.
        /// </summary>
        public Boolean SubPixel
        {
            get
            {
                return _subPixel;
            }
            set
            {
                _subPixel = value;
            }
        }

        /// <summary>
        /// Specifies the edge polarity.
        /// </summary>
        public EdgeProcess Process
        {
            get
            {
                return _process;
            }
            set
            {
                _process = value;
            }
        }

        /// <summary>
        /// Specifies the edge hysteresis.
        /// </summary>
        public Int32 Hysteresis
        {
            get
            {
                return _hysteresis;
            }
            set
            {
                // No range is checked; any Int32 is stored as given.
                _hysteresis = value;
            }
        }

        /// <summary>
        /// Specifies the edge threshold.
        /// </summary>
        public Int32 Threshold
        {
            get
            {
                return _threshold;
            }
            set
            {
                _threshold = value;
            }
        }

        /// <summary>
        /// Specifies the edge level.
        /// </summary>
        public LevelType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Indicates whether the current instance is equal to another SimpleEdgeOptions object.
        /// </summary>
        /// <param name="other">Specifies the SimpleEdgeOptions to compare.</param>
        /// <returns>Returns true if the parameters are equal, or false if they are not.</returns>
        public bool Equals(SimpleEdgeOptions other)
        {
            // All five fields take part in equality, and all five also feed GetHashCode.
            return other != null
                && _type == other._type
                && _threshold == other._threshold
                && _hysteresis == other._hysteresis
                && _subPixel == other._subPixel
                && _process == other._process;
        }

        /// <summary>
        /// Overrides the Equals method.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (obj.GetType() != GetType())
            {
                return false;
            }
            else
            {
                SimpleEdgeOptions other = (SimpleEdgeOptions)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Overrides for the ToString method.
        /// </summary>
        public override string ToString()
        {
            // Threshold, hysteresis and level type are not printed, so options that differ only in
            // those print the same.
            return "SimpleEdgeOptions: Process=" + _process.ToString() + ", SubPixel=" + _subPixel.ToString();
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this structure.</returns>
        public override int GetHashCode()
        {
            // XOR of the five fields: threshold and hysteresis with the same value cancel each
            // other, so for example 5 and 5 hash like 0 and 0.
            return _type.GetHashCode()
                ^ _threshold.GetHashCode()
                ^ _hysteresis.GetHashCode()
                ^ _process.GetHashCode()
                ^ _subPixel.GetHashCode();
        }
        #endregion
    }
}
