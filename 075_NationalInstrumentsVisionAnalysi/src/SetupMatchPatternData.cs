namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a new pattern matching template. You can use the returned value with
    /// <see cref="PatternMatching.LearnPattern(VisionImage, SetupMatchPatternData, RectangleContour)"/>
    /// and
    /// <see cref="PatternMatching.LearnPattern(VisionImage, SetupMatchPatternData)"/>.
    /// </summary>
    /// <remarks>
    /// Contains optional characters taken from the image contained in the ROI.
    /// Contains the data of the new pattern matching template
    /// </remarks>
    [Serializable]
    public sealed class SetupMatchPatternData
    {
        /// <summary>
        /// The constructor accepts null, but the internal setter rejects it.
        /// </summary>
        private Collection<char> _matchPatternData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupMatchPatternData"/> class.
        /// </summary>
        public SetupMatchPatternData() : this(new Collection<char>()) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupMatchPatternData"/> class.
        /// </summary>
        /// <param name="matchPatternData">pattern matching data</param>
        public SetupMatchPatternData(Collection<char> matchPatternData)
        {
            // The collection is stored by reference, with no null check.
            _matchPatternData = matchPatternData;
        }

        /// <summary>
        /// Gets a <see cref="Collection{Char}"/> of
        /// optional characters taken from the image contained in the ROI.
        /// </summary>
        /// <value>A <see cref="Collection{Char}"/> of
        /// optional characters taken from the image contained in the ROI.</value>
        public Collection<char> MatchPatternData
        {
            get
            {
                return _matchPatternData;
            }

            // Only the assembly can replace the collection. Other callers edit it through the
            // getter.
            internal set
            {
                if (value == null) throw new ArgumentNullException("value");
                _matchPatternData = value;
            }
        }

        /// <summary>
        /// Determines whether the specified
        /// <see cref="SetupMatchPatternData"/> is equal to this 
        /// <see cref="SetupMatchPatternData"/>.
        /// </summary>
        /// <param name="other">
        /// The 
        /// <see cref="SetupMatchPatternData"/> to compare 
        /// with this 
        /// <see cref="SetupMatchPatternData"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified 
        /// <see cref="SetupMatchPatternData"/> is equal to 
        /// this <see cref="SetupMatchPatternData"/>; otherwise, 
        /// <see langword="false"/>.
        /// </returns>
        public bool Equals(SetupMatchPatternData other)
        {
            // The collections are compared with the == operator.
            return other != null
                && _matchPatternData == other._matchPatternData;
        }

        /// <summary>
        /// Determines whether the specified
        /// <see cref="System.Object"/> is equal to the current
        /// <see cref="SetupMatchPatternData"/>.
        /// </summary>
        /// <param name="obj">
        /// The structure to compare with the current 
        /// <see cref="SetupMatchPatternData"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified object is equal to the current 
        /// <see cref="SetupMatchPatternData"/>; 
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            SetupMatchPatternData other = (SetupMatchPatternData)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this 
        /// <see cref="SetupMatchPatternData"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // The collection is read without a null check, so a report built with null throws
            // here.
            return _matchPatternData.GetHashCode();
        }
    }
}
