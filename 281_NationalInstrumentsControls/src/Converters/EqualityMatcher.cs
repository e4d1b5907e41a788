using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// A simple matcher to use the <see cref="object.Equals(object, object)"/>
    /// operation to compare two objects to determine if they are a match.
    /// </summary>
    public sealed class EqualityMatcher : IValueMatcher
    {
        /// <summary>
        /// This is the default instance of equality matcher.   Since this class has no
        /// parameters this class has no need to have multiple instances of itself. This
        /// class can be thread safe since its stateless.
        /// </summary>
        public static readonly EqualityMatcher Default = new EqualityMatcher();

        /// <summary>
        /// Creates an instance of <see cref="EqualityMatcher"/>.
        /// </summary>
        public EqualityMatcher()
        {
        }

        /// <summary>
        /// Matches the provided value to the target.
        /// </summary>
        /// <param name="value">The value to match.</param>
        /// <param name="target">The target to match the value against.</param>
        public bool IsMatch(object value, object target)
        {
            // Static object.Equals treats two nulls as equal and otherwise defers to the value's
            // own Equals.
            return Equals(value, target);
        }

        /// <summary>
        /// Gets the string representation of this object.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
