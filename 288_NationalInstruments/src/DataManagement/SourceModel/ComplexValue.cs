using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// This struct contains a complex number with generic values
    /// </summary>
    /// <typeparam name="T">The type of the real and imaginary elements</typeparam>
    public struct ComplexValue<T>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ComplexValue(T real, T imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        /// <summary>
        /// The real part of the complex pair
        /// </summary>
        public T Real { get; }

        /// <summary>
        /// The imaginary part of the complex pair
        /// </summary>
        public T Imaginary { get; }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Compares parts with T.Equals. For floating-point types this treats NaN as equal to
            // NaN, unlike ==.
            return (obj is ComplexValue<T> complexValue &&
                Real.Equals(complexValue.Real) &&
                Imaginary.Equals(complexValue.Imaginary));
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            var realHashCode = Real.GetHashCode();
            var imaginaryHashCode = Imaginary.GetHashCode();
            // Equal values give equal hashes, since both parts feed the hash in the same order.
            return HashCodeHelper.CombineHashCodes(realHashCode, imaginaryHashCode);
        }

        /// <summary>
        /// Overloads the == operator
        /// </summary>
        /// <param name="left">Left Operand</param>
        /// <param name="right">Right Operand</param>
        /// <returns>True if both <see cref="ComplexValue{T}"/> objects are in the same state</returns>
        public static bool operator ==(ComplexValue<T> left, ComplexValue<T> right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Overloads the != operator
        /// </summary>
        /// <param name="left">Left Operand</param>
        /// <param name="right">Right Operand</param>
        /// <returns>True if the two <see cref="ComplexValue{T}"/> objects are in different states</returns>
        public static bool operator !=(ComplexValue<T> left, ComplexValue<T> right)
        {
            // Defined through == so the two operators can never disagree.
            return !(left == right);
        }
    }
}
