namespace NationalInstruments.ComponentModel
{
    // Written new (no part declares it; 238's actor models of computation name it in this namespace):
    // equality of two objects by the values of their properties rather than by reference.

    /// <summary>
    /// An object that can be compared with another of its kind property by property.
    /// </summary>
    /// <typeparam name="T">The kind of object compared.</typeparam>
    public interface IEquatableByProperty<in T>
    {
        /// <summary>
        /// Whether every property of <paramref name="other"/> equals this object's.
        /// </summary>
        bool EqualsByProperty(T other);
    }
}
