namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Describes information about an LCD segment.
    /// </summary>
    [System.Serializable]
    public sealed class LcdReport
    {
        /// <summary>
        /// SegmentInfo is never null: the constructor creates it and the setter rejects null. Text
        /// may be null.
        /// </summary>
        private string _text;
        private System.Collections.ObjectModel.Collection<LcdSegments> _segmentInfo;

        /// <summary>
        /// Gets a collection of <see cref="LcdSegments"/> that describe the segmented information.
        /// </summary>
        public System.Collections.ObjectModel.Collection<LcdSegments> SegmentInfo
        {
            get
            {
                return _segmentInfo;
            }

            internal set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _segmentInfo = value;
            }
        }

        /// <summary>
        /// Gets and sets the text value in the LCD segments.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LcdReport"/> class.
        /// </summary>
        public LcdReport()
        {
            _segmentInfo = new System.Collections.ObjectModel.Collection<LcdSegments>();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(LcdReport other)
        {
            // String == treats two nulls as equal, so reports with null text and equal segments
            // are equal.
            return other != null
                && _text == other._text
                && NationalInstruments.Vision.Internal.Utilities.CollectionsEqual(_segmentInfo, other._segmentInfo);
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

            return Equals((LcdReport)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Null text hashes as 0 and the segments hash by count, so null text with 4 segments
            // hashes to 4.
            return (_text == null ? 0 : _text.GetHashCode()) ^ _segmentInfo.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Concatenation turns a null Text into an empty string. Segments are not printed.
            return "LcdReport: Text=" + _text;
        }
    }
}
