namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Written new: whether two values of a property are the same value, asked of the property's serializer (the
    /// comparison's element wrappers ask it of every serializer a property symbol gives them).
    /// </summary>
    public static class ElementPropertySerializerExtensions
    {
        /// <summary>
        /// Gets whether two values of a property are the same value: as the serializer compares them
        /// (<see cref="BasePropertySerializer.AreEqual"/>), else when they are equal.
        /// </summary>
        /// <param name="serializer">The serializer of the property.</param>
        /// <param name="sourceValue">One value.</param>
        /// <param name="targetValue">The other value.</param>
        /// <returns>Whether they are the same.</returns>
        public static bool AreEqual(this IElementPropertySerializer serializer, object sourceValue, object targetValue)
        {
            var baseSerializer = serializer as BasePropertySerializer;
            return baseSerializer != null ? baseSerializer.AreEqual(sourceValue, targetValue) : Equals(sourceValue, targetValue);
        }
    }
}
