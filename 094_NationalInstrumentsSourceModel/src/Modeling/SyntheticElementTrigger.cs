using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Used to store an element and a string representing a property creation trigger,
    /// so that a property on an element can be created when another property is changed.
    /// </summary>
    public struct SyntheticElementTrigger : IEquatable<SyntheticElementTrigger>
    {
        /// <summary>
        /// The element that should have the synthetic property.
        /// </summary>
        public Element SyntheticElement { get; set; }

        /// <summary>
        /// The property on the synthetic element that will be set as synthetic.
        /// </summary>
        public string SyntheticProperty { get; set; }

        /// <summary>
        /// Computes the hash code for the <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/> object.
        /// </summary>
        /// <returns>The hash code for the <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/> object</returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException when either property is null, which is the state of
            // default(SyntheticElementTrigger).
            return SyntheticElement.GetHashCode() ^ SyntheticProperty.GetHashCode();
        }

        /// <summary>
        /// Tests whether another object is equal to this <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/> object.
        /// </summary>
        /// <param name="other">The <see cref="object"/> to be tested for equality.</param>
        /// <returns>true if the specified <see cref="object"/> is equal to the current <see cref="object"/>; otherwise, false.</returns>
        public bool Equals(SyntheticElementTrigger other)
        {
            // Element is compared with ==, which is reference identity unless Element overloads
            // the operator; the property name uses ordinal string equality.
            return SyntheticElement == other.SyntheticElement
                && this.SyntheticProperty == other.SyntheticProperty;
        }

        public override bool Equals(object obj)
        {
            if (obj is SyntheticElementTrigger)
            {
                return this.Equals((SyntheticElementTrigger)obj);
            }

            // Any non-trigger object reaches ValueType.Equals, which returns false for a different
            // type.
            return base.Equals(obj);
        }

        /// <summary>
        /// Indicates whether one <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/> value is equal to another.
        /// </summary>
        /// <param name="lhs">The <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/>  on the left-hand side of the equality operator.</param>
        /// <param name="rhs">The <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/>  on the right-hand side of the equality operator.</param>
        /// <returns>true if the two <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/> objects are equal; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(SyntheticElementTrigger lhs, SyntheticElementTrigger rhs)
        {
            // Equal triggers always hash alike because GetHashCode uses the same two members as
            // this comparison.
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Indicates whether one <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/> value is not equal to another.
        /// </summary>
        /// <param name="lhs">The <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/>  on the left-hand side of the inequality operator.</param>
        /// <param name="rhs">The <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/>  on the right-hand side of the inequality operator.</param>
        /// <returns>true if the two <see cref="NationalInstruments.SourceModel.Modeling.SyntheticElementTrigger"/> objects are not equal; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(SyntheticElementTrigger lhs, SyntheticElementTrigger rhs)
        {
            return !lhs.Equals(rhs);
        }
    }
}
