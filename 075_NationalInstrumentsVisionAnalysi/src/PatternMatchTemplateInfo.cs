using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the template information of a pattern match.
    /// </summary>
    [Serializable] 
    public sealed class PatternMatchTemplateInfo : IEquatable<PatternMatchTemplateInfo>
    {
        /// <summary>
        /// Both parts are never null: the constructor builds defaults and the setters reject null.
        /// </summary>
        PyramidInfo pyramidMatchInfo;
        MatchOffsetInfo matchOffsetInfo;

        /// <summary>
        /// Contains information about the ability of the match process to find optimal matches.
        /// </summary>
        public MatchOffsetInfo MatchOffsetInfo
        {
            get 
            {
                return matchOffsetInfo;
            }
            set 
            {
                // Rejecting null protects GetHashCode and ToString, which dereference this field.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                matchOffsetInfo = value;
            }
        }
       
        /// <summary>
        /// Provides information about the pyramid information about the match process.
        /// </summary>
        public PyramidInfo PyramidMatchInfo
        {
            get 
            {
                return pyramidMatchInfo;
            }
            set 
            {
                // Null is rejected for the same reason as MatchOffsetInfo.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                pyramidMatchInfo = value;
            }
        }

        //--------------------------------------------------------------------//
        #region Constructors & Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternMatchTemplateInfo"/> class.
        /// </summary>
        public PatternMatchTemplateInfo()
        { 
            // The defaults are a PyramidInfo with levels at -1 and a MatchOffsetInfo with zero
            // offsets.
            pyramidMatchInfo = new PyramidInfo();
            matchOffsetInfo = new MatchOffsetInfo();
        }
        #endregion

        //--------------------------------------------------------------------//
        #region Public Methods

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PatternMatchTemplateInfo"/>.
        /// </summary>
        /// <param name="other">The <see cref="PatternMatchTemplateInfo"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="PatternMatchTemplateInfo"/> is not
        /// equal to the current instance.
        /// </returns>
        public bool Equals(PatternMatchTemplateInfo other)
        { 
            // This mixes the field and the property of the other instance; both read the same
            // field. Object.Equals falls through to the value-based Equals of each part.
            return other != null && Object.Equals(pyramidMatchInfo, other.pyramidMatchInfo) 
                && Object.Equals(matchOffsetInfo, other.MatchOffsetInfo); 
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PatternMatchTemplateInfo"/>.
        /// </summary>
        /// <param name="obj">The object to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the object is not
        /// equal to the current instance.
        /// </returns>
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
            PatternMatchTemplateInfo value = (PatternMatchTemplateInfo)obj;
            return Equals(value);
        }

        /// <summary>
        /// Returns the hash code of the current instance.
        /// </summary>
        /// <returns>A hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            // The parts are never null, so the hash can call into them directly.
            return pyramidMatchInfo.GetHashCode() ^ matchOffsetInfo.GetHashCode();
        }
        #endregion // Equality and Inequality methods

        #region ToString method overload

        /// <summary>
        /// Returns the string representation of the current instance.
        /// </summary>
        /// <returns>The representation of the current instance in string format.</returns>
        public override string ToString()
        {
            // PyramidInfo and MatchOffsetInfo do not override ToString, so only their type names
            // are printed.
            return "PatternMatchTemplateInfo: PyramidMatchInfo=" + pyramidMatchInfo.ToString()
                + ", MatchOffsetInfo=" + matchOffsetInfo.ToString();
        }
        #endregion // ToString method overload 

        #endregion // Public Methods
    }
}
