namespace NationalInstruments.Vision.Analysis
{
    using System;

    /// <summary>
    /// Represents a connection constraint. A connection constraint facilitates finding the connections between
    /// geometric features.
    /// </summary>
    [Serializable]
    public sealed class ConnectionConstraint
    {
        /// <summary>
        /// The type decides how the range is read, as an angle or as a gap, according to the
        /// constructor documentation.
        /// </summary>
        private ConnectionConstraintType _constraintType;
        /// <summary>
        /// Null can be stored, because neither the constructor nor the setter checks.
        /// </summary>
        private Range _range;

        /// <summary>
        /// Creates a new default instance of the <see cref="ConnectionConstraint"/>
        /// class.
        /// </summary>
        public ConnectionConstraint() : this(ConnectionConstraintType.Angle) { }

        /// <summary>
        /// Creates a new instance of the <see cref="ConnectionConstraint" /> class with the specified values.
        /// </summary>
        /// <param name="constraintType">
        /// The type of constraint you impose on the connections between features. You can specify for which geometric feature you configure the
        /// constraint.
        /// </param>
        public ConnectionConstraint(ConnectionConstraintType constraintType) : this(constraintType, new Range (0, 0)) { }

        /// <summary>
        /// Creates a new instance of the <see cref="ConnectionConstraint" /> class with the specified values.
        /// </summary>
        /// <param name="constraintType">
        /// The type of constraint you impose on the connections between features. You can specify for which geometric feature you configure the
        /// constraint.
        /// </param>
        /// <param name="range">
        /// A range that characterizes the constraint. constraintType determines the
        /// type of range.
        /// </param>
        public ConnectionConstraint(ConnectionConstraintType constraintType, Range range)
        {
            // The range is stored by reference.
            _constraintType = constraintType;
            _range = range;
        }

        /// <summary>
        /// Gets or sets the constraint type of the connections between features. You can specify by which geometric feature
        /// you configure the constraint.
        /// </summary>
        /// <value>The constraint type of the connections between features.</value>
        public ConnectionConstraintType ConstraintType
        {
            get
            {
                return _constraintType;
            }

            set
            {
                _constraintType = value;
            }
        }

        /// <summary>
        /// Gets or sets the range of maximum dimension gaps and angular range allowed between features.
        /// </summary>
        /// <value>A range of maximum dimension gaps and angular range allowed between features.</value>
        public Range Range
        {
            get
            {
                return _range;
            }

            set
            {
                _range = value;
            }
        }

        /// <summary>
        /// Determines whether the specified
        /// <see cref="ConnectionConstraint"/> is equal to this 
        /// <see cref="ConnectionConstraint"/>.
        /// </summary>
        /// <param name="other">
        /// The 
        /// <see cref="ConnectionConstraint"/> to compare 
        /// with this 
        /// <see cref="ConnectionConstraint"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified 
        /// <see cref="ConnectionConstraint"/> is equal to 
        /// this <see cref="ConnectionConstraint"/>; otherwise, 
        /// <see langword="false"/>.
        /// </returns>
        public bool Equals(ConnectionConstraint other)
        {
            // The ranges are compared with the == operator, so the result depends on whether Range
            // defines that operator.
            return other != null
                && _constraintType == other._constraintType
                && _range == other._range;
        }

        /// <summary>
        /// Determines whether the specified structure is equal to the current <see cref="ConnectionConstraint"/>.
        /// </summary>
        /// <param name="obj">
        /// The structure to compare with the current 
        /// <see cref="ConnectionConstraint"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified object is equal to the current 
        /// <see cref="ConnectionConstraint"/>; 
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            ConnectionConstraint other = (ConnectionConstraint)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this 
        /// <see cref="ConnectionConstraint"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // _range is read without a null check, so a null range throws here.
            return _constraintType.GetHashCode()
                ^ _range.GetHashCode();
        }

        /// <summary>
        /// Converts the 
        /// <see cref="ConnectionConstraint"/>
        /// to its equivalent representation as a string.
        /// </summary>
        /// <returns>A string that represents the current 
        /// <see cref="ConnectionConstraint"/>.
        /// </returns>
        public override string ToString()
        {
            return "ConnectionConstraint: ContraintType=" + _constraintType + ", Range=" + _range;
        }
    }
}
